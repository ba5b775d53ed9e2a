using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One item of a shop or the mall.
    /// </summary>
    [Serializable, ProtoContract(Name="ShopGoodsData")]
    public class ShopGoodsData : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Tags 1 to 15 take one byte on the wire. A new field numbered 16 or more costs two.
        /// </summary>
        private int _shopID;
        private int _shopIndex;
        private int _showIndex;
        private int _type;
        private int _hotflag;
        /// <summary>
        /// payment and goods are get-only and filled in place. Decoding into a reused instance
        /// appends to the entries already there. Empty lists write nothing and read back empty,
        /// never null.
        /// </summary>
        private readonly List<ShopPayment> _payment = new List<ShopPayment>();
        private readonly List<ShopPayGoods> _goods = new List<ShopPayGoods>();
        /// <summary>
        /// 0 is the default and is not written, so a costNumber of 0 and a missing field read the
        /// same.
        /// </summary>
        private int _costNumber;
        private int _buyLevel;
        private int _buyVipLevel;
        private int _goodsTimer;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Every scalar here is a plain varint. 0 is skipped, and a negative value takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="shopID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int shopID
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

        [ProtoMember(2, IsRequired=false, Name="shopIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int shopIndex
        {
            get
            {
                return this._shopIndex;
            }
            set
            {
                this._shopIndex = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="showIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int showIndex
        {
            get
            {
                return this._showIndex;
            }
            set
            {
                this._showIndex = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="hotflag", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int hotflag
        {
            get
            {
                return this._hotflag;
            }
            set
            {
                this._hotflag = value;
            }
        }

        /// <summary>
        /// Tags 6 and 7 sit between scalar tags. The tag numbers, not member order, fix the layout,
        /// so renumbering breaks the peer.
        /// </summary>
        [ProtoMember(6, Name="payment", DataFormat=DataFormat.Default)]
        public List<ShopPayment> payment
        {
            get
            {
                return this._payment;
            }
        }

        [ProtoMember(7, Name="goods", DataFormat=DataFormat.Default)]
        public List<ShopPayGoods> goods
        {
            get
            {
                return this._goods;
            }
        }

        /// <summary>
        /// How many the player may still buy, or bought.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="costNumber", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int costNumber
        {
            get
            {
                return this._costNumber;
            }
            set
            {
                this._costNumber = value;
            }
        }

        /// <summary>
        /// buyLevel and buyVipLevel of 0 are not sent and arrive as 0 from the field defaults.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="buyLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int buyLevel
        {
            get
            {
                return this._buyLevel;
            }
            set
            {
                this._buyLevel = value;
            }
        }

        [ProtoMember(10, IsRequired=false, Name="buyVipLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int buyVipLevel
        {
            get
            {
                return this._buyVipLevel;
            }
            set
            {
                this._buyVipLevel = value;
            }
        }

        /// <summary>
        /// goodsTimer 0 is skipped on send, so zero and absence decode alike.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="goodsTimer", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int goodsTimer
        {
            get
            {
                return this._goodsTimer;
            }
            set
            {
                this._goodsTimer = value;
            }
        }
    }
}
