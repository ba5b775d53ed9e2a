using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Fight push: a skill could not begin.
    /// </summary>
    [Serializable, ProtoContract(Name="ResBeginSkillFailMessage")]
    public class ResBeginSkillFailMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. The ID is not written while it holds that value,
        /// so this initializer restores it on read.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ResBeginSkillFail;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// A plain varint: a negative ID costs ten bytes.
        /// </summary>
        private long _CasterID;
        private int _CasterType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ResBeginSkillFail)]
        public Protos_Fight msgID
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

        [ProtoMember(4, IsRequired=false, Name="CasterID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long CasterID
        {
            get
            {
                return this._CasterID;
            }
            set
            {
                this._CasterID = value;
            }
        }

        /// <summary>
        /// A type of 0 is not written and reads back as 0. Absent and zero cannot be told apart.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="CasterType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int CasterType
        {
            get
            {
                return this._CasterType;
            }
            set
            {
                this._CasterType = value;
            }
        }
    }
}
