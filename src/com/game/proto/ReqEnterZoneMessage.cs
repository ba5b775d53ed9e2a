using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "enter zone", id 128105 (Protos_Zone.ReqEnterZone).
    /// Payload from tag 4: zoneModelid, zoneId, enterType.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqEnterZoneMessage")]
    public class ReqEnterZoneMessage : IExtensible
    {
        /// <summary>
        /// Must equal the msgID DefaultValue, because decoding leaves an omitted tag 1 at this
        /// value.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ReqEnterZone;
        private long _sendFrom;
        private long _sendTo;
        private int _zoneModelid;
        /// <summary>
        /// zoneId is a long while zoneModelid is an int. The wire type stays varint either way, but
        /// the peer must read it as 64-bit.
        /// </summary>
        private long _zoneId;
        private int _enterType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ReqEnterZone)]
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

        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="zoneId", DataFormat=DataFormat.TwosComplement)]
        public long zoneId
        {
            get
            {
                return this._zoneId;
            }
            set
            {
                this._zoneId = value;
            }
        }

        /// <summary>
        /// Tags 4 to 6 all default to 0 and are skipped at 0, so an enterType of 0 is
        /// indistinguishable from an absent one.
        /// </summary>
        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="enterType", DataFormat=DataFormat.TwosComplement)]
        public int enterType
        {
            get
            {
                return this._enterType;
            }
            set
            {
                this._enterType = value;
            }
        }

        /// <summary>
        /// Holds unknown tags so they are re-encoded unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
