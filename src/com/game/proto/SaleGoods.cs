using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One bag item offered to a shop (ReqShopSaleMessage.goodsList): the goods id and how many.
    /// </summary>
    [Serializable, ProtoContract(Name="SaleGoods")]
    public class SaleGoods : IExtensible
    {
        private long _shopID;
        private int _shopCount;
        /// <summary>
        /// Member order in the class does not matter, since tags 1 and 2 fix the wire layout.
        /// </summary>
        private IExtension extensionObject;

        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="shopID", DataFormat=DataFormat.TwosComplement)]
        public long shopID
        {
            get
            {
                return this._shopID;
            }
            set
            {
                this._shopID = value;
            }
        }

        /// <summary>
        /// A shopCount of 0 is skipped on send and reads back as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="shopCount", DataFormat=DataFormat.TwosComplement)]
        public int shopCount
        {
            get
            {
                return this._shopCount;
            }
            set
            {
                this._shopCount = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
