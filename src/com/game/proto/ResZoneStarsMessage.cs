using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Zone response with the stars won per zone.
    /// </summary>
    [Serializable, ProtoContract(Name="ResZoneStarsMessage")]
    public class ResZoneStarsMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Same as the DefaultValue on msgID, since an id equal to its default never goes on the
        /// wire.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ResZoneStars;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Get-only and filled in place by protobuf-net. Decoding into a used instance adds to the
        /// entries already there. An empty list reads back empty, not null.
        /// </summary>
        private readonly List<ZoneStarInfo> _zoneStars = new List<ZoneStarInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ResZoneStars)]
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

        [ProtoMember(4, Name="zoneStars", DataFormat=DataFormat.Default)]
        public List<ZoneStarInfo> zoneStars
        {
            get
            {
                return this._zoneStars;
            }
        }
    }
}
