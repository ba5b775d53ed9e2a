using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One lot on the auction house.
    /// </summary>
    [Serializable, ProtoContract(Name="AuctionEntry")]
    public class AuctionEntry : IExtensible
    {
        /// <summary>
        /// Holds unknown fields for round-tripping.
        /// </summary>
        private IExtension extensionObject;
        private long _id;
        /// <summary>
        /// Null until set. With DefaultValue(null) a null item is not written and stays null after
        /// reading, so readers must check it.
        /// </summary>
        private ItemAttribute _itemEntry;
        private int _itemCount;
        /// <summary>
        /// Per piece, so a lot's total is itemCount times itemPrice, e.g. 5 pieces at 20 give 100.
        /// Multiply in long, since the int product can exceed int.MaxValue.
        /// </summary>
        private int _itemPrice;
        private long _expireTime;
        private long _owner;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        /// <summary>
        /// A nested message, written length-prefixed. Its own tag numbers are independent of this
        /// class's.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="itemEntry", DataFormat=DataFormat.Default), DefaultValue(null)]
        public ItemAttribute itemEntry
        {
            get
            {
                return this._itemEntry;
            }
            set
            {
                this._itemEntry = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="itemCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int itemCount
        {
            get
            {
                return this._itemCount;
            }
            set
            {
                this._itemCount = value;
            }
        }

        /// <summary>
        /// Price of one piece.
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
        /// expireTime is a long. 0 is not written, so an unset expiry reads back as 0.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="expireTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long expireTime
        {
            get
            {
                return this._expireTime;
            }
            set
            {
                this._expireTime = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="owner", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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
