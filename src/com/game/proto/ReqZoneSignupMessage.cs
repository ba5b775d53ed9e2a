using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "zone signup", id 128102 (Protos_Zone.ReqZoneSignup).
    /// Payload from tag 4: zoneModelid.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqZoneSignupMessage")]
    public class ReqZoneSignupMessage : IExtensible
    {
        /// <summary>
        /// Must match the msgID DefaultValue. The default is skipped on write and comes back from
        /// this initializer on read.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ReqZoneSignup;
        private long _sendFrom;
        private long _sendTo;
        private int _zoneModelid;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ReqZoneSignup)]
        public Protos_Zone msgID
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
        /// zoneModelid is an int at tag 4, the whole payload. A value of 0 equals its default and
        /// is not sent, so a missing tag reads as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="zoneModelid", DataFormat=DataFormat.TwosComplement)]
        public int zoneModelid
        {
            get
            {
                return this._zoneModelid;
            }
            set
            {
                this._zoneModelid = value;
            }
        }

        /// <summary>
        /// Holds unknown tags so they survive a read and re-write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
