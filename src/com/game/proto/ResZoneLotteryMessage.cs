/*
 * Holds a response for protobuf-net: msgID preset to Protos_Zone.ResZoneLottery, optional sendFrom
 * and sendTo, a required RewardGoods reward, a required int index, and a required RewardGoods
 * indexConsume. Both RewardGoods members are nested sub-messages written with a length prefix.
 * They start as null, so the caller assigns both before serializing. Header fields at default are
 * left out, and the remaining tags are always written.
 */
using System;
using ProtoBuf;
using com.game.proto;
namespace com.game.proto
{
    [Serializable, ProtoContract(Name = @"ResZoneLotteryMessage")]
    public class ResZoneLotteryMessage : IExtensible
    {

        public ResZoneLotteryMessage() {}
        
        private Protos_Zone _msgID = Protos_Zone.ResZoneLottery;
        
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Zone.ResZoneLottery)]
        public Protos_Zone msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _sendFrom = default(long);
        
        [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long sendFrom
        {
            get { return _sendFrom; }
            set { _sendFrom = value; }
        }
        private long _sendTo = default(long);
        
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement)]
        public long sendTo
        {
            get { return _sendTo; }
            set { _sendTo = value; }
        }
        /// <summary>
        /// The constructor creates no RewardGoods, so reward stays null until a caller or the
        /// deserializer sets it.
        /// </summary>
        private RewardGoods _reward;
        
        /// <summary>
        /// Written with key 0x22; for a RewardGoods with goodsModelId 5 and goodsNum 1, the bytes
        /// are 0x22 0x04 0x08 0x05 0x10 0x01.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"reward", DataFormat = DataFormat.Default)]
        public RewardGoods reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private int _index;
        
        /// <summary>
        /// index is required, so it is always written under key 0x28, even as 0.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private RewardGoods _indexConsume;
        
        /// <summary>
        /// Tag 6 is a second nested RewardGoods, kept separate from reward and also null until set.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"indexConsume", DataFormat = DataFormat.Default)]
        public RewardGoods indexConsume
        {
            get { return _indexConsume; }
            set { _indexConsume = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
