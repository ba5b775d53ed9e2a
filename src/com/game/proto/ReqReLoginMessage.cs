using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "re login", id 200209 (Protos_Login.ReqReLogin).
    /// Payload from tag 4: playerid, uuid.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqReLoginMessage")]
    public class ReqReLoginMessage : IExtensible
    {
        /// <summary>
        /// Must equal the DefaultValue on msgID, which is what lets the serializer omit it.
        /// </summary>
        private Protos_Login _msgID = Protos_Login.ReqReLogin;
        private long _sendFrom;
        private long _sendTo;
        private long _playerid;
        /// <summary>
        /// Starts empty to match DefaultValue(""). An empty uuid is not written and decodes as
        /// empty. A null uuid is skipped too, so the receiver also sees it as empty.
        /// </summary>
        private string _uuid = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Login.ReqReLogin)]
        public Protos_Login msgID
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
        /// A zero playerid is the default and is omitted from the payload.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="playerid", DataFormat=DataFormat.TwosComplement)]
        public long playerid
        {
            get
            {
                return this._playerid;
            }
            set
            {
                this._playerid = value;
            }
        }

        /// <summary>
        /// Written as length-prefixed UTF-8 under tag 5.
        /// </summary>
        [DefaultValue(""), ProtoMember(5, IsRequired=false, Name="uuid", DataFormat=DataFormat.Default)]
        public string uuid
        {
            get
            {
                return this._uuid;
            }
            set
            {
                this._uuid = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
