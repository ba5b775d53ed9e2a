using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Zone response to signing up for a zone.
    /// </summary>
    [Serializable, ProtoContract(Name="ResZoneSignupMessage")]
    public class ResZoneSignupMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Equal to the DefaultValue on msgID. A default-valued id is not sent, and the reader
        /// takes it from this initializer.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ResZoneSignup;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Both ids are plain varints, so a nonnegative value that fits an int reads the same
        /// whether the peer declares the field as int or long.
        /// </summary>
        private long _zoneApplyId;
        private int _zoneModelid;
        private int _status;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ResZoneSignup)]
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

        [ProtoMember(4, IsRequired=false, Name="zoneApplyId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long zoneApplyId
        {
            get
            {
                return this._zoneApplyId;
            }
            set
            {
                this._zoneApplyId = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="zoneModelid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
        /// status 0 is not written and arrives as the field default 0.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }
    }
}
