using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One goods entry of the lucky wheel: goods model id and amount.
    /// </summary>
    [Serializable, ProtoContract(Name="LuckturnGoodsInfo")]
    public class LuckturnGoodsInfo : IExtensible
    {
        /// <summary>
        /// Fields are declared before the extension object here, unlike the other messages.
        /// Serialization follows tag numbers, so declaration order has no effect.
        /// </summary>
        private int _goodsmodelid;
        private int _goodscount;
        private IExtension extensionObject;

        /// <summary>
        /// Attribute order has no effect. DefaultValue(0) still means a zero id or count is left
        /// off the wire.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="goodsmodelid", DataFormat=DataFormat.TwosComplement)]
        public int goodsmodelid
        {
            get
            {
                return this._goodsmodelid;
            }
            set
            {
                this._goodsmodelid = value;
            }
        }

        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="goodscount", DataFormat=DataFormat.TwosComplement)]
        public int goodscount
        {
            get
            {
                return this._goodscount;
            }
            set
            {
                this._goodscount = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
