using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "guild kick member", id 812212 (Protos_Chat.ReqGuildKickMember).
    /// Payload from tag 4: playerId.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGuildKickMemberMessage")]
    public class ReqGuildKickMemberMessage : IExtensible
    {
        /// <summary>
        /// Has to equal the DefaultValue on msgID. A member equal to its DefaultValue is not
        /// serialized, so the receiver relies on this initializer for the id.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqGuildKickMember;
        private long _sendFrom;
        private long _sendTo;
        private long _playerId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildKickMember)]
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
        /// Payload begins at tag 4 after the shared header. A playerId of zero is the default and
        /// is not sent, so a reader cannot tell zero from absent.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="playerId", DataFormat=DataFormat.TwosComplement)]
        public long playerId
        {
            get
            {
                return this._playerId;
            }
            set
            {
                this._playerId = value;
            }
        }

        /// <summary>
        /// Storage for unknown fields, created only when asked with createIfMissing.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
