using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "shop buy", id 801202 (Protos_Shop.ReqShopBuy).
    /// Payload from tag 4: shopType, npcID, shopID, shopCount, cost.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqShopBuyMessage")]
    public class ReqShopBuyMessage : IExtensible
    {
        private Protos_Shop _msgID = Protos_Shop.ReqShopBuy;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// shopType here is a plain int, while ReqShopDataMessage uses the ShopType enum at the
        /// same tag 4. Both encode as varints, so the same number reaches the wire.
        /// </summary>
        private int _shopType;
        private long _npcID;
        private int _shopID;
        private int _shopCount;
        /// <summary>
        /// _cost starts as MoneyType.Diamonds to match DefaultValue(MoneyType.Diamonds). A purchase
        /// with Diamonds omits tag 8, and the reader restores Diamonds from this initializer. If
        /// the two ever differ, an absent tag 8 reads as a different currency.
        /// </summary>
        private MoneyType _cost = MoneyType.Diamonds;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Shop.ReqShopBuy)]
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

        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="npcID", DataFormat=DataFormat.TwosComplement)]
        public long npcID
        {
            get
            {
                return this._npcID;
            }
            set
            {
                this._npcID = value;
            }
        }

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="shopID", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// A shopCount of 0 is not sent. A count of 300 takes 2 bytes after key byte 56.
        /// </summary>
        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="shopCount", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(MoneyType.Diamonds), ProtoMember(8, IsRequired=false, Name="cost", DataFormat=DataFormat.TwosComplement)]
        public MoneyType cost
        {
            get
            {
                return this._cost;
            }
            set
            {
                this._cost = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
