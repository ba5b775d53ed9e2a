using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "enter guild zone", id 128123 (Protos_Zone.ReqEnterGuildZone).
    /// Payload from tag 4: zoneModelId.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqEnterGuildZoneMessage")]
    public class ReqEnterGuildZoneMessage : IExtensible
    {
        /// <summary>
        /// Kept equal to the DefaultValue on msgID, because a missing tag 1 decodes to this value.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ReqEnterGuildZone;
        private long _sendFrom;
        private long _sendTo;
        private int _zoneModelId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ReqEnterGuildZone)]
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
        /// The only payload field. At 0 it is not written, so an absent tag 4 also reads as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="zoneModelId", DataFormat=DataFormat.TwosComplement)]
        public int zoneModelId
        {
            get
            {
                return this._zoneModelId;
            }
            set
            {
                this._zoneModelId = value;
            }
        }

        /// <summary>
        /// Unknown tags are preserved here through decode and re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
