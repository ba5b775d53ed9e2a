/*
 * Holds a guild's summary as a protobuf-net message. Six required scalars and strings identify the
 * guild, and the rest are optional counters and flags. Three optional sub-messages plus a repeated
 * list embed the trade features: money tree, draw card, pray and buildings. Reading fills each
 * member from its tag, leaves optional ones at their defaults and leaves sub-messages null when
 * absent. Writing emits required members every time and optional ones only when they differ from
 * their DefaultValue. Unknown tags are preserved in the extension object for round-tripping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
namespace com.game.proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBaseInfoData")]
    public class GuildBaseInfoData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// _guildID has no initializer, but as a long it starts at 0. Because it is required, it is
        /// written even then.
        /// </summary>
        private long _guildID;
        /// <summary>
        /// _guildName, _leaderName and _guildNotice have no initializer. They are null until
        /// assigned or read from the wire, even though the contract marks them required.
        /// </summary>
        private string _guildName;
        private int _level;
        private int _rank;
        private string _leaderName;
        private string _guildNotice;
        private int _playerCount = default(int);
        private long _Contribute = default(long);
        private long _exp = default(long);
        private bool _isApplay = default(bool);
        private long _fight = default(long);
        /// <summary>
        /// The three sub-message fields start null. A null one is omitted when writing, and an
        /// absent one stays null after reading, so each reader has to check it before
        /// dereferencing.
        /// </summary>
        private com.game.proto.TradeMoneyTree _Moneytree = null;
        private com.game.proto.TradeDrawCard _DrawCard = null;
        private com.game.proto.TradePray _Pray = null;
        /// <summary>
        /// The list is created once and never replaced. Reading appends into it, so merging a
        /// second payload into the same instance adds buildings rather than overwriting them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<com.game.proto.TradeBuilding> _Building = new global::System.Collections.Generic.List<com.game.proto.TradeBuilding>();
        private string _buff = string.Empty;
        private bool _isBuff = default(bool);
        private int _moneyCount = default(int);
        private int _goldCount = default(int);
        private long _moneyValue = default(long);
        private long _goldValue = default(long);
        private long _battleIntegral = default(long);
        private int _joinTradeWar = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        public GuildBaseInfoData()
        {
        }

        /// <summary>
        /// Tags 1 to 15 take a one-byte key. guildID, with tag 1 and the varint wire type, gets key
        /// byte 8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long guildID
        {
            get { return _guildID; }
            set { _guildID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]

        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]

        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]

        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string leaderName
        {
            get { return _leaderName; }
            set { _leaderName = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"guildNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]

        public string guildNotice
        {
            get { return _guildNotice; }
            set { _guildNotice = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"playerCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerCount
        {
            get { return _playerCount; }
            set { _playerCount = value; }
        }
        /// <summary>
        /// Optional numeric members equal to 0 are not written, so a receiver cannot tell an
        /// explicit 0 from an absent value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long Contribute
        {
            get { return _Contribute; }
            set { _Contribute = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// isApplay is written only when true. False matches the default and is dropped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"isApplay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isApplay
        {
            get { return _isApplay; }
            set { _isApplay = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        /// <summary>
        /// Embedded messages are length-prefixed. The key byte is (12 &lt;&lt; 3) | 2 = 98,
        /// followed by the byte length of the serialized TradeMoneyTree, then its fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Moneytree", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.game.proto.TradeMoneyTree Moneytree
        {
            get { return _Moneytree; }
            set { _Moneytree = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"DrawCard", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.game.proto.TradeDrawCard DrawCard
        {
            get { return _DrawCard; }
            set { _DrawCard = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"Pray", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.game.proto.TradePray Pray
        {
            get { return _Pray; }
            set { _Pray = value; }
        }
        /// <summary>
        /// Each TradeBuilding is written as its own tag-15 entry with key byte 122, in list order,
        /// and an empty list writes nothing. There is no setter, so callers change the contents
        /// through the list itself.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name=@"Building", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<com.game.proto.TradeBuilding> Building
        {
            get { return _Building; }
        }

        /// <summary>
        /// From tag 16 on, keys need two bytes: buff's key, (16 &lt;&lt; 3) | 2 = 130, does not fit
        /// in seven bits. An empty string equals the default and is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string buff
        {
            get { return _buff; }
            set { _buff = value; }
        }
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"isBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isBuff
        {
            get { return _isBuff; }
            set { _isBuff = value; }
        }
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"moneyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int moneyCount
        {
            get { return _moneyCount; }
            set { _moneyCount = value; }
        }
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"goldCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int goldCount
        {
            get { return _goldCount; }
            set { _goldCount = value; }
        }
        /// <summary>
        /// moneyValue, goldValue and battleIntegral accept the full long range, and a negative
        /// value always takes ten bytes as a TwosComplement varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"moneyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long moneyValue
        {
            get { return _moneyValue; }
            set { _moneyValue = value; }
        }
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"goldValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long goldValue
        {
            get { return _goldValue; }
            set { _goldValue = value; }
        }
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"battleIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long battleIntegral
        {
            get { return _battleIntegral; }
            set { _battleIntegral = value; }
        }
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"joinTradeWar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int joinTradeWar
        {
            get { return _joinTradeWar; }
            set { _joinTradeWar = value; }
        }
        /// <summary>
        /// Returns the lazily created store of unknown fields. protobuf-net asks for it with
        /// createIfMissing true when it meets an unrecognized tag while reading.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
