using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One dropped item the client asks to pick up (ReqPickUpMessage.pickuplist): the drop id and where it lies.
    /// </summary>
    [Serializable, ProtoContract(Name="PickUpObject")]
    public class PickUpObject : IExtensible
    {
        private long _gID;
        private float _x;
        private float _z;
        private int _count;
        /// <summary>
        /// Where a field sits in the class has no effect on the wire; only the member numbers
        /// matter.
        /// </summary>
        private IExtension extensionObject;

        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="gID", DataFormat=DataFormat.TwosComplement)]
        public long gID
        {
            get
            {
                return this._gID;
            }
            set
            {
                this._gID = value;
            }
        }

        /// <summary>
        /// x and z are fixed 4-byte floats, not varints, so each costs 4 bytes plus a tag when
        /// nonzero. 0f is the default and is omitted.
        /// </summary>
        [DefaultValue(0f), ProtoMember(2, IsRequired=false, Name="x", DataFormat=DataFormat.FixedSize)]
        public float x
        {
            get
            {
                return this._x;
            }
            set
            {
                this._x = value;
            }
        }

        [DefaultValue(0f), ProtoMember(3, IsRequired=false, Name="z", DataFormat=DataFormat.FixedSize)]
        public float z
        {
            get
            {
                return this._z;
            }
            set
            {
                this._z = value;
            }
        }

        /// <summary>
        /// count defaults to 0 and is not sent when 0, so a receiver reading an absent count gets
        /// 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
        public int count
        {
            get
            {
                return this._count;
            }
            set
            {
                this._count = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
