using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "transfe to zone", id 128275 (Protos_Zone.ReqTransfeToZone).
    /// Payload from tag 4: ZoneModelID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqTransfeToZoneMessage")]
    public class ReqTransfeToZoneMessage : IExtensible
    {
        /// <summary>
        /// Keep this initializer and the msgID DefaultValue identical. The serializer skips the
        /// default value and the reader falls back on this initializer.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ReqTransfeToZone;
        private long _sendFrom;
        private long _sendTo;
        private int _ZoneModelID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ReqTransfeToZone)]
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
        /// ZoneModelID at tag 4 is the whole payload. Its default of 0 is omitted, so a body with
        /// no tag 4 means 0. A negative id encodes as a ten-byte varint.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="ZoneModelID", DataFormat=DataFormat.TwosComplement)]
        public int ZoneModelID
        {
            get
            {
                return this._ZoneModelID;
            }
            set
            {
                this._ZoneModelID = value;
            }
        }

        /// <summary>
        /// Stores unrecognised fields so re-serializing keeps them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
