using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Zone response: the zone may be swept.
    /// </summary>
    [Serializable, ProtoContract(Name="ResCheckSweepZoneMessage")]
    public class ResCheckSweepZoneMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields from a newer schema so that they survive a read and write.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID, or a skipped field 1 reads back as another ID.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ResCheckSweepZone;
        private long _sendFrom;
        private long _sendTo;
        private int _zoneModelID;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ResCheckSweepZone)]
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

        /// <summary>
        /// A zoneModelID of 0 is left off the wire and reads back as 0. Field numbers 1 to 4 must
        /// not be renumbered.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="zoneModelID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
    }
}
