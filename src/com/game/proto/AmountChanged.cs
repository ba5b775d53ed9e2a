using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// A new amount for one goods id in the bag or store (ResAddBackpackMessage.countChange).
    /// </summary>
    [Serializable, ProtoContract(Name="AmountChanged")]
    public class AmountChanged : IExtensible
    {
        private long _GoodID;
        private int _Amount;
        private IExtension extensionObject;

        /// <summary>
        /// GoodID is a long sent as a varint. Tags 1 and 2 must match the sender's.
        /// </summary>
        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="GoodID", DataFormat=DataFormat.TwosComplement)]
        public long GoodID
        {
            get
            {
                return this._GoodID;
            }
            set
            {
                this._GoodID = value;
            }
        }

        /// <summary>
        /// TwosComplement writes a negative int as a ten-byte varint. An Amount of 0 is omitted and
        /// reads back as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="Amount", DataFormat=DataFormat.TwosComplement)]
        public int Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                this._Amount = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
