using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Business response with what the player drew on the lucky wheel.
    /// </summary>
    [Serializable, ProtoContract(Name="ResLuckturnTableMessage")]
    public class ResLuckturnTableMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must stay equal to the DefaultValue on msgID. A msgID equal to DefaultValue is not
        /// written, so the receiver falls back to this initializer.
        /// </summary>
        private Protos_Business _msgID = Protos_Business.ResLuckturnTable;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Sent as a plain varint: a count of 10 takes one byte and a negative count takes ten.
        /// </summary>
        private int _count;
        private readonly List<LuckturnGoodsInfo> _goodsInfos1 = new List<LuckturnGoodsInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Business.ResLuckturnTable)]
        public Protos_Business msgID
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
        /// Draws made at once.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int count
        {
            get
            {
                return this._count;
            }
            set
            {
                this._count = value;
            }
        }

        /// <summary>
        /// Getter only, so the decoder adds to this list. Decoding into an already used instance
        /// appends to the old entries.
        /// </summary>
        [ProtoMember(5, Name="goodsInfos1", DataFormat=DataFormat.Default)]
        public List<LuckturnGoodsInfo> goodsInfos1
        {
            get
            {
                return this._goodsInfos1;
            }
        }
    }
}
