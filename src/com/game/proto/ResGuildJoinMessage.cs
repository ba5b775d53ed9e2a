using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild response: an application was made.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildJoinMessage")]
    public class ResGuildJoinMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must agree with the DefaultValue on msgID. The default is skipped on write and restored
        /// only by this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResGuildJoin;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// A guildId of 0 is not written and reads back as 0, so 0 cannot be told apart from an
        /// absent id.
        /// </summary>
        private long _guildId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildJoin)]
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

        /// <summary>
        /// Field numbers 1 to 3 carry the same header in every message here. Renumbering any of
        /// them breaks readers built against the current numbers.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="guildId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long guildId
        {
            get
            {
                return this._guildId;
            }
            set
            {
                this._guildId = value;
            }
        }
    }
}
