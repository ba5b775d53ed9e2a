/*
 * Wraps one ServerInfo record for the login channel. It uses the same msgID, sendFrom and sendTo
 * header as the other messages and carries the server details as a nested message at tag 4.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="GLUpdateServerInfoMessage")]
    public class GLUpdateServerInfoMessage : IExtensible
    {
        private IExtension extensionObject;
        private long _sendFrom;
        private long _sendTo;
        private ServerInfo _serverInfo;
        /// <summary>
        /// Matches the DefaultValue on msgID. The usual ID is left off the wire, and this
        /// initializer restores it when the message is read back.
        /// </summary>
        private Protos_Login _msgID = Protos_Login.GLUpdateServerInfo;
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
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
        /// The default DataFormat writes the ServerInfo as a length-prefixed nested message, and
        /// its tags are separate from the tags in this class. The field is null until a caller
        /// assigns an instance.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="serverInfo", DataFormat=DataFormat.Default)]
        public ServerInfo serverInfo
        {
            get
            {
                return this._serverInfo;
            }
            set
            {
                this._serverInfo = value;
            }
        }
        
        [DefaultValue(Protos_Login.GLUpdateServerInfo), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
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
    }
}
