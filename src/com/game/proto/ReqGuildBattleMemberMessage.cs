using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "guild battle member", id 812229 (Protos_Chat.ReqGuildBattleMember).
    /// Payload from tag 4: guildID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGuildBattleMemberMessage")]
    public class ReqGuildBattleMemberMessage : IExtensible
    {
        /// <summary>
        /// Must match msgID's DefaultValue. A member at its default is not written, so the reader
        /// depends on this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqGuildBattleMember;
        private long _sendFrom;
        private long _sendTo;
        private long _guildID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildBattleMember)]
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

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// A guildID of 0 is never sent, and an absent field reads back as 0. Varint size grows
        /// with magnitude: 127 fits in 1 byte, while 128 needs 2.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="guildID", DataFormat=DataFormat.TwosComplement)]
        public long guildID
        {
            get
            {
                return this._guildID;
            }
            set
            {
                this._guildID = value;
            }
        }

        /// <summary>
        /// Keeps unknown fields so they survive a deserialize and reserialize.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
