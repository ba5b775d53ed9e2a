using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One line of the player's auction history.
    /// </summary>
    [Serializable, ProtoContract(Name="AuctionLog")]
    public class AuctionLog : IExtensible
    {
        /// <summary>
        /// Keeps fields unknown to this contract so they survive a round trip.
        /// </summary>
        private IExtension extensionObject;
        private int _itemModelId;
        /// <summary>
        /// itemCount1 minus itemCount2 is the count sold, e.g. 10 put up with 3 left means 7 sold.
        /// </summary>
        private int _itemCount1;
        private int _itemCount2;
        private int _itemPrice;
        private long _owner;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="itemModelId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int itemModelId
        {
            get
            {
                return this._itemModelId;
            }
            set
            {
                this._itemModelId = value;
            }
        }

        /// <summary>
        /// Count put up.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="itemCount1", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int itemCount1
        {
            get
            {
                return this._itemCount1;
            }
            set
            {
                this._itemCount1 = value;
            }
        }

        /// <summary>
        /// Count left unsold.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="itemCount2", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int itemCount2
        {
            get
            {
                return this._itemCount2;
            }
            set
            {
                this._itemCount2 = value;
            }
        }

        /// <summary>
        /// A price of 0 is not written and reads back as 0, the same as an absent field.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="itemPrice", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int itemPrice
        {
            get
            {
                return this._itemPrice;
            }
            set
            {
                this._itemPrice = value;
            }
        }

        /// <summary>
        /// owner is a long id, like AuctionEntry.owner. 0 is omitted on the wire.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="owner", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long owner
        {
            get
            {
                return this._owner;
            }
            set
            {
                this._owner = value;
            }
        }
    }
}
