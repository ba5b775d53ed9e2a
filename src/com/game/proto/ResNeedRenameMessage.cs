using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Login push: the role must be renamed.
    /// </summary>
    [Serializable, ProtoContract(Name="ResNeedRenameMessage")]
    public class ResNeedRenameMessage : IExtensible
    {
        /// <summary>
        /// Unknown fields are stored here for re-encoding. Nothing is allocated while
        /// createIfMissing is false.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on msgID, because an id equal to that value is left off the
        /// wire and decoded from this initializer.
        /// </summary>
        private Protos_Login _msgID = Protos_Login.ResNeedRename;
        private long _sendFrom;
        private long _sendTo;
        private long _playerid;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Login.ResNeedRename)]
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
        /// A playerid of 0 equals the default and is not sent, so it decodes the same as a missing
        /// id.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="playerid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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
    }
}
