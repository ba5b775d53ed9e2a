using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Goods asked as payment for a shop item.
    /// </summary>
    [Serializable, ProtoContract(Name="ShopPayGoods")]
    public class ShopPayGoods : IExtensible
    {
        private IExtension extensionObject;
        private int _goodsModelID;
        private int _count;

        /// <summary>
        /// protobuf-net keeps fields with tags this class does not declare here, so they survive a
        /// read and a write back; the store is made only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tags 1 and 2 identify the fields on the wire, not the names: renaming keeps old data
        /// readable, renumbering does not. A count of 0 is not written.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="goodsModelID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int goodsModelID
        {
            get
            {
                return this._goodsModelID;
            }
            set
            {
                this._goodsModelID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
    }
}
