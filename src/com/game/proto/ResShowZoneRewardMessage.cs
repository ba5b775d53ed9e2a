/*
 * Holds a response for protobuf-net: msgID preset to Protos_Zone.ResShowZoneReward, optional
 * sendFrom and sendTo, then required fields ZoneID, ZoneModelID, throughZoneTime, throughStar,
 * indexNum and index. It also carries a repeated list of RewardGoods under tag 8 and a single
 * RewardGoods indexConsume under tag 11. The serializer walks the tags and writes nested
 * RewardGoods as length-prefixed sub-messages. Before sending, the caller fills the list through
 * its getter and assigns indexConsume. Unknown tags met while reading are kept in the extension
 * object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using com.game.proto;
namespace com.game.proto
{
    [Serializable, ProtoContract(Name = @"ResShowZoneRewardMessage")]
    public class ResShowZoneRewardMessage : IExtensible
    {

        public ResShowZoneRewardMessage() {}
        
        private Protos_Zone _msgID = Protos_Zone.ResShowZoneReward;
        
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Zone.ResShowZoneReward)]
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
        
        [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long sendTo
        {
            get { return _sendTo; }
            set { _sendTo = value; }
        }
        private long _ZoneID;
        
        /// <summary>
        /// ZoneID is a long, while ZoneModelID below is an int; both are required, so each is
        /// written even when it is 0.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"ZoneID", DataFormat = DataFormat.TwosComplement)]
        public long ZoneID
        {
            get { return _ZoneID; }
            set { _ZoneID = value; }
        }
        private int _ZoneModelID;
        
        [ProtoMember(5, IsRequired = true, Name = @"ZoneModelID", DataFormat = DataFormat.TwosComplement)]
        public int ZoneModelID
        {
            get { return _ZoneModelID; }
            set { _ZoneModelID = value; }
        }
        private int _throughZoneTime;
        
        [ProtoMember(6, IsRequired = true, Name = @"throughZoneTime", DataFormat = DataFormat.TwosComplement)]
        public int throughZoneTime
        {
            get { return _throughZoneTime; }
            set { _throughZoneTime = value; }
        }
        private int _throughStar;
        
        [ProtoMember(7, IsRequired = true, Name = @"throughStar", DataFormat = DataFormat.TwosComplement)]
        public int throughStar
        {
            get { return _throughStar; }
            set { _throughStar = value; }
        }
        /// <summary>
        /// Readonly and created up front, so the list is never null and cannot be replaced; callers
        /// add to it, and protobuf-net appends decoded items to it.
        /// </summary>
        private readonly List<RewardGoods> _rewards = new List<RewardGoods>();
        
        /// <summary>
        /// Each RewardGoods is written as its own field with key 0x42 and a length prefix, one per
        /// item; an empty list writes nothing for tag 8.
        /// </summary>
        [ProtoMember(8, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<RewardGoods> rewards
        {
            get { return _rewards; }
        }
        private int _indexNum;
        
        [ProtoMember(9, IsRequired = true, Name = @"indexNum", DataFormat = DataFormat.TwosComplement)]
        public int indexNum
        {
            get { return _indexNum; }
            set { _indexNum = value; }
        }
        private int _index;
        
        /// <summary>
        /// index is one of the required ints, so it is always sent; with key 0x50 the value 0 still
        /// takes two bytes.
        /// </summary>
        [ProtoMember(10, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// Starts as null, because the constructor creates no RewardGoods, so a caller must assign
        /// one before serializing.
        /// </summary>
        private RewardGoods _indexConsume;
        
        /// <summary>
        /// Written with key 0x5A followed by the nested message's byte length; a RewardGoods with
        /// goodsModelId 1 and goodsNum 2 encodes as 0x08 0x01 0x10 0x02, so the field is 0x5A 0x04
        /// plus those four bytes.
        /// </summary>
        [ProtoMember(11, IsRequired = true, Name = @"indexConsume", DataFormat = DataFormat.Default)]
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
