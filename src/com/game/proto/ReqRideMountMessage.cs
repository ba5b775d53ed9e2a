using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "ride mount", id 666204 (Protos_Equipment.ReqRideMount).
    /// Payload from tag 4: UsedType.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqRideMountMessage")]
    public class ReqRideMountMessage : IExtensible
    {
        /// <summary>
        /// Setting msgID to anything but ReqRideMount makes protobuf-net write tag 1. The default
        /// value itself is never sent.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ReqRideMount;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Renaming the C# property does not change the wire, which carries only tag 4. The Name in
        /// ProtoMember is metadata.
        /// </summary>
        private int _UsedType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ReqRideMount)]
        public Protos_Equipment msgID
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
        /// Defaults to 0 in both places, so a UsedType of 0 is omitted. Values 1 to 127 take one
        /// byte after the key byte 32.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="UsedType", DataFormat=DataFormat.TwosComplement)]
        public int UsedType
        {
            get
            {
                return this._UsedType;
            }
            set
            {
                this._UsedType = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
