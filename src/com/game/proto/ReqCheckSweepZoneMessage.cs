using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "check sweep zone", id 128161 (Protos_Zone.ReqCheckSweepZone).
    /// Payload from tag 4: zoneModelID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqCheckSweepZoneMessage")]
    public class ReqCheckSweepZoneMessage : IExtensible
    {
        /// <summary>
        /// Equal to DefaultValue(Protos_Zone.ReqCheckSweepZone). The id is left off the wire and
        /// taken from the reader's own initializer.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ReqCheckSweepZone;
        private long _sendFrom;
        private long _sendTo;
        private int _zoneModelID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ReqCheckSweepZone)]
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
        /// First payload tag after the 1-3 header. A zoneModelID of 0 equals the default and is not
        /// serialized, so 0 and unset are indistinguishable on arrival.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="zoneModelID", DataFormat=DataFormat.TwosComplement)]
        public int zoneModelID
        {
            get
            {
                return this._zoneModelID;
            }
            set
            {
                this._zoneModelID = value;
            }
        }

        /// <summary>
        /// Keeps undeclared tags so they are written back on re-serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
