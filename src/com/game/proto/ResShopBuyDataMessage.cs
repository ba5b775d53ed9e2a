using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Shop response after buying with the changed items (id ResShopBuy).
    /// </summary>
    [Serializable, ProtoContract(Name="ResShopBuyDataMessage")]
    public class ResShopBuyDataMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// The id is Protos_Shop.ResShopBuy, not named after this class. It must still equal the
        /// DefaultValue on msgID, or a value equal to the attribute would be dropped on write and
        /// read back as this initializer.
        /// </summary>
        private Protos_Shop _msgID = Protos_Shop.ResShopBuy;
        private long _sendFrom;
        private long _sendTo;
        private int _shopType;
        /// <summary>
        /// Never null. Entries are appended on read in wire order, and the list stays empty when no
        /// goods are sent.
        /// </summary>
        private readonly List<ShopGoodsData> _goodsList = new List<ShopGoodsData>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Shop.ResShopBuy)]
        public Protos_Shop msgID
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
        /// A shopType of 0 is not written and reads back as 0, the same as an absent field.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="shopType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int shopType
        {
            get
            {
                return this._shopType;
            }
            set
            {
                this._shopType = value;
            }
        }

        [ProtoMember(5, Name="goodsList", DataFormat=DataFormat.Default)]
        public List<ShopGoodsData> goodsList
        {
            get
            {
                return this._goodsList;
            }
        }
    }
}
