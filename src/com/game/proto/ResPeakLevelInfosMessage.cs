using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Peak-level response with level, points and their use.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPeakLevelInfosMessage")]
    public class ResPeakLevelInfosMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to the DefaultValue on msgID, because a default value is omitted on write and
        /// an absent field keeps this initializer.
        /// </summary>
        private Protos_PeakLevel _msgID = Protos_PeakLevel.ResPeakLevelInfos;
        private long _sendFrom;
        private long _sendTo;
        private int _userType;
        private int _pLevel;
        private int _pCount;
        /// <summary>
        /// pExp is 64-bit while pLevel and pCount are 32-bit. An int holds at most 2,147,483,647.
        /// </summary>
        private long _pExp;
        private readonly List<PropertyInfo> _propertyInfos = new List<PropertyInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_PeakLevel.ResPeakLevelInfos)]
        public Protos_PeakLevel msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        /// <summary>
        /// Zero is the default, so sendFrom 0 puts no bytes on the wire. A reader cannot tell 0
        /// from absent.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendFrom
        {
            get
            {
                return this._sendFrom;
            }
            set
            {
                this._sendFrom = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendTo
        {
            get
            {
                return this._sendTo;
            }
            set
            {
                this._sendTo = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="userType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int userType
        {
            get
            {
                return this._userType;
            }
            set
            {
                this._userType = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="pLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int pLevel
        {
            get
            {
                return this._pLevel;
            }
            set
            {
                this._pLevel = value;
            }
        }

        /// <summary>
        /// Points left.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="pCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int pCount
        {
            // Under TwosComplement a negative int is sign-extended to 10 bytes on the wire. For
            // example -1 takes 10 bytes while 1 takes 1.
            get
            {
                return this._pCount;
            }
            set
            {
                this._pCount = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="pExp", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long pExp
        {
            get
            {
                return this._pExp;
            }
            set
            {
                this._pExp = value;
            }
        }

        /// <summary>
        /// No setter, so the reader appends into this list. It is empty, never null, when the field
        /// is absent, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(8, Name="propertyInfos", DataFormat=DataFormat.Default)]
        public List<PropertyInfo> propertyInfos
        {
            get
            {
                return this._propertyInfos;
            }
        }
    }
}
