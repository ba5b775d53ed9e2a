/*
 * Holds a nested protobuf-net record with two required values, a long goodsModelId and an int
 * goodsNum. Messages such as ResShowZoneRewardMessage, ResZoneLotteryMessage and
 * ResZoneLotteryCloseMessage embed it, either singly or in lists. It has no msgID or routing
 * fields, so it is never sent on its own.
 */
using System;
using ProtoBuf;
using com.game.proto;
namespace com.game.proto
{
    [Serializable, ProtoContract(Name = @"RewardGoods")]
    public class RewardGoods : IExtensible
    {

        public RewardGoods() {}
        
        private long _goodsModelId;
        
        /// <summary>
        /// Both tags are required, so each is written even at 0; goodsModelId 1001 with goodsNum 2
        /// encodes as 0x08 0xE9 0x07 0x10 0x02.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"goodsModelId", DataFormat = DataFormat.TwosComplement)]
        public long goodsModelId
        {
            get { return _goodsModelId; }
            set { _goodsModelId = value; }
        }
        private int _goodsNum;
        
        [ProtoMember(2, IsRequired = true, Name = @"goodsNum", DataFormat = DataFormat.TwosComplement)]
        public int goodsNum
        {
            get { return _goodsNum; }
            set { _goodsNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
