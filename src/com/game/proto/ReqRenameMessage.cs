using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "rename", id 200207 (Protos_Login.ReqRename).
    /// Payload from tag 4: playerid, newname.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqRenameMessage")]
    public class ReqRenameMessage : IExtensible
    {
        /// <summary>
        /// Must equal the DefaultValue on msgID, because that value is what the serializer leaves
        /// off the wire.
        /// </summary>
        private Protos_Login _msgID = Protos_Login.ReqRename;
        private long _sendFrom;
        private long _sendTo;
        private long _playerid;
        /// <summary>
        /// Starts as "" to match DefaultValue(""). An empty or null name is not written, so the
        /// receiver sees an empty string either way.
        /// </summary>
        private string _newname = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Login.ReqRename)]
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
        /// A zero playerid is omitted and decodes as zero.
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
        /// newname is length-prefixed UTF-8 under tag 5. Changing the tag or the type breaks
        /// existing peers.
        /// </summary>
        [DefaultValue(""), ProtoMember(5, IsRequired=false, Name="newname", DataFormat=DataFormat.Default)]
        public string newname
        {
            get
            {
                return this._newname;
            }
            set
            {
                this._newname = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
