using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "shop sale", id 801203 (Protos_Shop.ReqShopSale).
    /// Payload from tag 4: shopType, goodsList.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqShopSaleMessage")]
    public class ReqShopSaleMessage : IExtensible
    {
        /// <summary>
        /// Must stay equal to the DefaultValue on msgID. protobuf-net omits a value equal to its
        /// default, and the reader then falls back to this initializer.
        /// </summary>
        private Protos_Shop _msgID = Protos_Shop.ReqShopSale;
        private long _sendFrom;
        private long _sendTo;
        private int _shopType;
        /// <summary>
        /// Readonly and never null. An empty list writes nothing, and the reader still sees an
        /// empty list.
        /// </summary>
        private readonly List<SaleGoods> _goodsList = new List<SaleGoods>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Shop.ReqShopSale)]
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

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="shopType", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Each SaleGoods is written as its own length-prefixed tag-5 entry. Deserialising appends
        /// to this list rather than replacing it.
        /// </summary>
        [ProtoMember(5, Name="goodsList", DataFormat=DataFormat.Default)]
        public List<SaleGoods> goodsList
        {
            get
            {
                return this._goodsList;
            }
        }

        /// <summary>
        /// Keeps fields this class does not declare, so they survive a read and rewrite. The store
        /// is created only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
