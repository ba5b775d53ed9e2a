using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "split goods item", id 255229 (Protos_Data.ReqSplitGoodsItem).
    /// Payload from tag 4: goodsId, splitNum.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqSplitGoodsItemMessage")]
    public class ReqSplitGoodsItemMessage : IExtensible
    {
        /// <summary>
        /// Must equal the DefaultValue on msgID. An equal value is omitted when writing and comes
        /// back from this initializer when reading.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ReqSplitGoodsItem;
        private long _sendFrom;
        private long _sendTo;
        private long _goodsId;
        private int _splitNum;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ReqSplitGoodsItem)]
        public Protos_Data msgID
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
        /// Tags 1 to 3 form the shared header, and the payload starts at 4. Changing a tag number
        /// breaks decoding on the other side.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="goodsId", DataFormat=DataFormat.TwosComplement)]
        public long goodsId
        {
            get
            {
                return this._goodsId;
            }
            set
            {
                this._goodsId = value;
            }
        }

        /// <summary>
        /// Zero is omitted, so a split of 0 reads the same as no splitNum. A negative count is sent
        /// as a ten-byte varint.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="splitNum", DataFormat=DataFormat.TwosComplement)]
        public int splitNum
        {
            get
            {
                return this._splitNum;
            }
            set
            {
                this._splitNum = value;
            }
        }

        /// <summary>
        /// Preserves unrecognised fields on a round trip. The store is created lazily.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
