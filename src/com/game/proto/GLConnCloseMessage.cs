/*
 * Tells the login side that the connection for one user has closed; the user is named by userid
 * and username. It uses the common message layout: msgID at tag 1, optional sendFrom and sendTo at
 * tags 2 and 3, then payload fields from tag 4.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="GLConnCloseMessage")]
    public class GLConnCloseMessage : IExtensible
    {
        private IExtension extensionObject;
        private long _sendFrom;
        private long _sendTo;
        private long _userid;
        private string _username;
        /// <summary>
        /// Set to GLConnClose to match the DefaultValue on msgID. An unchanged ID is left off the
        /// wire, and a reader that finds no tag 1 still reports GLConnClose from this initializer.
        /// </summary>
        private Protos_Login _msgID = Protos_Login.GLConnClose;
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// sendFrom and sendTo default to 0L, so zero values are not written.
        /// </summary>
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
        
        [DefaultValue(Protos_Login.GLConnClose), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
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
        
        /// <summary>
        /// userid and username are required, so both are written on every send, even when userid is
        /// 0.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="userid", DataFormat=DataFormat.TwosComplement)]
        public long userid
        {
            get
            {
                return this._userid;
            }
            set
            {
                this._userid = value;
            }
        }
        
        [ProtoMember(5, IsRequired=true, Name="username", DataFormat=DataFormat.Default)]
        public string username
        {
            get
            {
                return this._username;
            }
            set
            {
                this._username = value;
            }
        }
    }
}
