using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "guild reply join", id 812209 (Protos_Chat.ReqReplyJoinGuild).
    /// Payload from tag 4: playerId, Agreed.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGuildReplyJoinMessage")]
    public class ReqGuildReplyJoinMessage : IExtensible
    {
        /// <summary>
        /// Equal to the DefaultValue on msgID, so the id is normally not sent and the reader
        /// rebuilds it from this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqReplyJoinGuild;
        private long _sendFrom;
        private long _sendTo;
        private long _playerId;
        private bool _Agreed;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqReplyJoinGuild)]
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
        /// Payload starts at tag 4. Tag numbers, not names, are the wire contract.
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
        /// Encoded as varint 0 or 1. False is the default and is never written, so false and an
        /// absent field read back the same.
        /// </summary>
        [DefaultValue(false), ProtoMember(5, IsRequired=false, Name="Agreed", DataFormat=DataFormat.TwosComplement)]
        public bool Agreed
        {
            get
            {
                return this._Agreed;
            }
            set
            {
                this._Agreed = value;
            }
        }

        /// <summary>
        /// Keeps fields with undeclared tags for round trips.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
