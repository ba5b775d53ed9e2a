using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "guild invite", id 812210 (Protos_Chat.ReqGuildInvite).
    /// Payload from tag 4: playerName.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGuildInviteMessage")]
    public class ReqGuildInviteMessage : IExtensible
    {
        /// <summary>
        /// Must equal msgID's DefaultValue. A member at its default is not written, so the reader
        /// relies on this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqGuildInvite;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// The "" initializer keeps playerName non-null when the field is absent.
        /// </summary>
        private string _playerName = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildInvite)]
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
        /// An empty playerName is not written. Other values go as length-prefixed UTF-8, so the
        /// prefix counts bytes, not characters.
        /// </summary>
        [DefaultValue(""), ProtoMember(4, IsRequired=false, Name="playerName", DataFormat=DataFormat.Default)]
        public string playerName
        {
            get
            {
                return this._playerName;
            }
            set
            {
                this._playerName = value;
            }
        }

        /// <summary>
        /// Keeps unknown fields so they survive a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
