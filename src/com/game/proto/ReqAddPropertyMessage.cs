using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "add property", id 883203 (Protos_PeakLevel.ReqAddProperty).
    /// Payload from tag 4: pType.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqAddPropertyMessage")]
    public class ReqAddPropertyMessage : IExtensible
    {
        /// <summary>
        /// The msgID type is a Protos_PeakLevel value rather than Protos_Zone. Only its integer
        /// travels, and the initializer matching DefaultValue keeps it off the wire when unchanged.
        /// </summary>
        private Protos_PeakLevel _msgID = Protos_PeakLevel.ReqAddProperty;
        /// <summary>
        /// A zero sender or target is omitted.
        /// </summary>
        private long _sendFrom;
        private long _sendTo;
        private int _pType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_PeakLevel.ReqAddProperty)]
        public Protos_PeakLevel msgID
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
        /// Tag 4 is the first payload tag after the shared header. A zero pType equals the default
        /// and is not written.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="pType", DataFormat=DataFormat.TwosComplement)]
        public int pType
        {
            get
            {
                return this._pType;
            }
            set
            {
                this._pType = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
