using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "pick up", id 255208 (Protos_Data.ReqPickUp).
    /// Payload from tag 4: pickuplist.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqPickUpMessage")]
    public class ReqPickUpMessage : IExtensible
    {
        private Protos_Data _msgID = Protos_Data.ReqPickUp;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// The list is readonly and has no setter, so it is never null. protobuf-net appends
        /// decoded items into it, so decoding into an existing instance adds to what it already
        /// holds.
        /// </summary>
        private readonly List<PickUpObject> _pickuplist = new List<PickUpObject>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ReqPickUp)]
        public Protos_Data msgID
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
        /// Repeated sub-messages, each written under tag 4 in list order. An empty list writes
        /// nothing, and duplicates are kept.
        /// </summary>
        [ProtoMember(4, Name="pickuplist", DataFormat=DataFormat.Default)]
        public List<PickUpObject> pickuplist
        {
            get
            {
                return this._pickuplist;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
