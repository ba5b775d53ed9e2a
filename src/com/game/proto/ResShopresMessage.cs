using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Shop response: a buy or sale went through.
    /// </summary>
    [Serializable, ProtoContract(Name="ResShopresMessage")]
    public class ResShopresMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields so they survive a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Equal to the DefaultValue on msgID, so an omitted msgID decodes to this same value.
        /// </summary>
        private Protos_Shop _msgID = Protos_Shop.ResShopres;
        private long _sendFrom;
        private long _sendTo;
        private int _buyOrSale;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Shop.ResShopres)]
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
        /// 1 buy, otherwise sale.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="buyOrSale", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int buyOrSale
        {
            get
            {
                // A value of 0 equals the default and is not written, so a missing field reads as
                // a sale.
                return this._buyOrSale;
            }
            set
            {
                this._buyOrSale = value;
            }
        }
    }
}
