/*
 * Carries money-tree state as a protobuf-net message of int and long members nested in
 * GuildBaseInfoData.Moneytree. Five members are required and always written. CoolingTime,
 * RewardGold and RewardStone are optional and left off the wire when 0. Unknown tags are preserved
 * through the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
namespace com.game.proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradeMoneyTree")]
    public class TradeMoneyTree : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required fields have no initializers and start at 0. Tags do not follow field order, so
        /// IsGetReward and StoneNum sit at tags 7 and 8, after the optional members.
        /// </summary>
        private int _WaterVaule;
        private int _WaterNum;
        private int _MaxWaterNum;
        private long _CoolingTime = default(long);
        private int _RewardGold = default(int);
        private int _RewardStone = default(int);
        private int _IsGetReward;
        private int _StoneNum;
        private global::ProtoBuf.IExtension extensionObject;
        public TradeMoneyTree()
        {
        }

        /// <summary>
        /// The Name string only affects schema output. The wire uses tag 1, so renaming this
        /// property leaves the format unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"WaterVaule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int WaterVaule
        {
            get { return _WaterVaule; }
            set { _WaterVaule = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"WaterNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int WaterNum
        {
            get { return _WaterNum; }
            set { _WaterNum = value; }
        }
        /// <summary>
        /// WaterNum and MaxWaterNum are independent ints, and nothing here keeps WaterNum at or
        /// below MaxWaterNum.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"MaxWaterNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MaxWaterNum
        {
            get { return _MaxWaterNum; }
            set { _MaxWaterNum = value; }
        }
        /// <summary>
        /// CoolingTime is the only long member, and a value of 0 is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"CoolingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long CoolingTime
        {
            get { return _CoolingTime; }
            set { _CoolingTime = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"RewardGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int RewardGold
        {
            get { return _RewardGold; }
            set { _RewardGold = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"RewardStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int RewardStone
        {
            get { return _RewardStone; }
            set { _RewardStone = value; }
        }
        /// <summary>
        /// IsGetReward is a required int, so even 0 is written, under key byte 56.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"IsGetReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IsGetReward
        {
            get { return _IsGetReward; }
            set { _IsGetReward = value; }
        }
        /// <summary>
        /// StoneNum here is required, unlike the optional StoneNum in TradeDrawCard, so 0 is sent
        /// in this message but not in that one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"StoneNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StoneNum
        {
            get { return _StoneNum; }
            set { _StoneNum = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
