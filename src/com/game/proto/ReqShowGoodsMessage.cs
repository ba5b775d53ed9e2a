using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "show goods", id 255224 (Protos_Data.ReqShowGoods).
    /// Payload from tag 4: playerID, goodsID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqShowGoodsMessage")]
    public class ReqShowGoodsMessage : IExtensible
    {
        /// <summary>
        /// Must match the DefaultValue on msgID. The id is skipped on the wire when equal, and the
        /// reader restores it from this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ReqShowGoods;
        private long _sendFrom;
        private long _sendTo;
        private long _playerID;
        private long _goodsID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ReqShowGoods)]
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
        /// Tags 1 to 3 are the shared header, and the payload starts at 4. Renumbering breaks any
        /// peer that decodes by tag.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="playerID", DataFormat=DataFormat.TwosComplement)]
        public long playerID
        {
            get
            {
                return this._playerID;
            }
            set
            {
                this._playerID = value;
            }
        }

        /// <summary>
        /// Zero is the default and is omitted, so the receiver cannot tell an unset goodsID from an
        /// explicit 0.
        /// </summary>
        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="goodsID", DataFormat=DataFormat.TwosComplement)]
        public long goodsID
        {
            get
            {
                return this._goodsID;
            }
            set
            {
                this._goodsID = value;
            }
        }

        /// <summary>
        /// Keeps unknown fields across a round trip. The store is created only on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
