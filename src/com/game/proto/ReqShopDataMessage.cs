using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "shop data", id 801201 (Protos_Shop.ReqShopData).
    /// Payload from tag 4: shopType.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqShopDataMessage")]
    public class ReqShopDataMessage : IExtensible
    {
        private Protos_Shop _msgID = Protos_Shop.ReqShopData;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Initialized to ShopType.NpcShop to match the DefaultValue. Requesting NpcShop sends no
        /// tag 4 at all, and the reader restores NpcShop from this initializer.
        /// </summary>
        private ShopType _shopType = ShopType.NpcShop;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Shop.ReqShopData)]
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

        /// <summary>
        /// Typed as the ShopType enum, unlike the int in ReqShopBuyMessage. A number with no
        /// matching ShopType member can still be stored here through a cast.
        /// </summary>
        [DefaultValue(ShopType.NpcShop), ProtoMember(4, IsRequired=false, Name="shopType", DataFormat=DataFormat.TwosComplement)]
        public ShopType shopType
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
