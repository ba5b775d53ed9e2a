using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One way to pay for a shop item.
    /// </summary>
    [Serializable, ProtoContract(Name="ShopPayment")]
    public class ShopPayment : IExtensible
    {
        private IExtension extensionObject;
        private MoneyType _cost;
        private int _costValue;
        /// <summary>
        /// Zero is the default and is not sent, so a reader cannot tell "no old price" from an old
        /// price of 0.
        /// </summary>
        private int _oldCostValue;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="cost", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// TwosComplement writes a plain varint: a price of 100 takes one byte after the key, but
        /// any negative value takes ten.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="costValue", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int costValue
        {
            get
            {
                return this._costValue;
            }
            set
            {
                this._costValue = value;
            }
        }

        /// <summary>
        /// Price before discount, shown struck out in the mall.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="oldCostValue", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int oldCostValue
        {
            get
            {
                return this._oldCostValue;
            }
            set
            {
                this._oldCostValue = value;
            }
        }
    }
}
