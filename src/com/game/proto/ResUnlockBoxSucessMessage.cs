using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Response: a bag or store slot was opened.
    /// </summary>
    [Serializable, ProtoContract(Name="ResUnlockBoxSucessMessage")]
    public class ResUnlockBoxSucessMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to the DefaultValue on msgID, since an equal value is not written and
        /// decoding relies on this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResUnlockBoxSucess;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Fields 4 and 5 have the same numbers and types as bagType and PosIndex in
        /// ResUnlockBoxMessage.
        /// </summary>
        private int _bagType;
        private int _PosIndex;

        /// <summary>
        /// Returns the store of unknown fields, creating it only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResUnlockBoxSucess)]
        public Protos_Data msgID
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

        [ProtoMember(4, IsRequired=false, Name="bagType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int bagType
        {
            get
            {
                return this._bagType;
            }
            set
            {
                this._bagType = value;
            }
        }

        /// <summary>
        /// Zero is the default and is omitted, so a receiver cannot tell slot 0 from a missing
        /// PosIndex.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="PosIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int PosIndex
        {
            get
            {
                return this._PosIndex;
            }
            set
            {
                this._PosIndex = value;
            }
        }
    }
}
