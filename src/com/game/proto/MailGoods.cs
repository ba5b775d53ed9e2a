using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One attachment of a mail: goods model and amount.
    /// </summary>
    [Serializable, ProtoContract(Name="MailGoods")]
    public class MailGoods : IExtensible
    {
        /// <summary>
        /// Keeps fields with tag numbers this class does not declare, so they survive if the object
        /// is read and written again.
        /// </summary>
        private IExtension extensionObject;
        private int _goodsmodelid;
        private int _goodsnum;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A zero model id or amount is the default and is not written, so either reads back as 0
        /// when absent.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="goodsmodelid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [ProtoMember(2, IsRequired=false, Name="goodsnum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int goodsnum
        {
            get
            {
                return this._goodsnum;
            }
            set
            {
                this._goodsnum = value;
            }
        }
    }
}
