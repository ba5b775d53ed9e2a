using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "signup", id 847204 (Protos_CityWar.ReqSignup).
    /// Payload from tag 4: playerid, tradeid.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqSignupMessage")]
    public class ReqSignupMessage : IExtensible
    {
        /// <summary>
        /// Same value as the DefaultValue on msgID. Because of that the id is never written and is
        /// restored by this initializer on read.
        /// </summary>
        private Protos_CityWar _msgID = Protos_CityWar.ReqSignup;
        private long _sendFrom;
        private long _sendTo;
        private long _playerid;
        private long _tradeid;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_CityWar.ReqSignup)]
        public Protos_CityWar msgID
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
        /// Payload begins at tag 4 after the shared header. Both payload fields are optional, and 0
        /// is not sent.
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
        /// A negative tradeid under TwosComplement is a ten-byte varint. For example, -1 takes 10
        /// bytes while 1 takes 1.
        /// </summary>
        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="tradeid", DataFormat=DataFormat.TwosComplement)]
        public long tradeid
        {
            get
            {
                return this._tradeid;
            }
            set
            {
                this._tradeid = value;
            }
        }

        /// <summary>
        /// Unknown fields are stored here and written back out. The store is created only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
