using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild push: the guild rose a level.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildLevelUpMessage")]
    public class ResGuildLevelUpMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on msgID, since that value is never sent and comes only from
        /// this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResGuildLevelUp;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// A level of 0 is the unwritten default, so a reader sees 0 both when it was sent as 0 and
        /// when it was left unset.
        /// </summary>
        private int _level;
        /// <summary>
        /// gold is 64-bit and zero is skipped on write. As a varint, a negative amount would take
        /// ten bytes.
        /// </summary>
        private long _gold;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildLevelUp)]
        public Protos_Chat msgID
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

        [ProtoMember(4, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="gold", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long gold
        {
            get
            {
                return this._gold;
            }
            set
            {
                this._gold = value;
            }
        }
    }
}
