/*
 * Defines protobuf-net message contracts for business data. One response message carries three
 * repeated lists of record types plus one optional nested object. Three record classes are the
 * element types of those lists, and a request message carries a single required id. Each class
 * maps its properties to numbered protobuf fields through ProtoMember attributes, and the
 * serializer reads and writes them through the public getters and setters. Both messages start
 * with the same msgID, sendFrom and sendTo header at fields 1 to 3, and every class keeps an
 * IExtension slot so undeclared fields survive a read and rewrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace com.game.proto
{
    /// <summary>
    /// Response contract whose fields 4 to 6 are repeated records and whose field 7 is an optional
    /// nested object. The peer matches fields by their numbers, not by the property names, so
    /// renumbering any ProtoMember breaks compatibility with the other side.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="ResGetOriginalBusinessInfosMessage")]
    [Serializable]
    public class ResGetOriginalBusinessInfosMessage : IExtensible
    {
        
        /// <summary>
        /// The initializer and the DefaultValueAttribute name the same enum member, so protobuf-net
        /// treats it as the default and leaves field 1 out when it is unchanged. A reader that
        /// finds no field 1 keeps this initializer, so the id still arrives as
        /// ResGetOriginalBusiness. Changing only one of the two would make an untouched message
        /// either carry the field or decode to a different id.
        /// </summary>
        private Protos_Business _msgID = Protos_Business.ResGetOriginalBusiness;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Business.ResGetOriginalBusiness)]
        public Protos_Business msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Optional with a default of 0, so a sendFrom of 0 is not written and can't be told apart
        /// from an absent field. TwosComplement encodes the value as a plain varint, so a negative
        /// value costs ten bytes on the wire.
        /// </summary>
        private long _sendFrom = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long sendFrom
        {
            get { return _sendFrom; }
            set { _sendFrom = value; }
        }
        private long _sendTo = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long sendTo
        {
            get { return _sendTo; }
            set { _sendTo = value; }
        }
        /// <summary>
        /// Readonly and created up front, so the list is never null. With no setter, the serializer
        /// appends decoded elements to this same instance, and callers fill it with Add rather than
        /// by assignment. An empty list writes nothing for field 4.
        /// </summary>
        private readonly List<OriginalBusinessInfos> _mlist = new List<OriginalBusinessInfos>();
        [global::ProtoBuf.ProtoMember(4, Name="mlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<OriginalBusinessInfos> mlist
        {
            get { return _mlist; }
        }
        /// <summary>
        /// Same pattern as mlist: each element is written as its own field 5 entry, in list order,
        /// and read back in that order.
        /// </summary>
        private readonly List<OriginalGpurchaseInfos> _nlist = new List<OriginalGpurchaseInfos>();
        [global::ProtoBuf.ProtoMember(5, Name="nlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<OriginalGpurchaseInfos> nlist
        {
            get { return _nlist; }
        }
        private readonly List<FestivalInfos> _flist = new List<FestivalInfos>();
        [global::ProtoBuf.ProtoMember(6, Name="flist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FestivalInfos> flist
        {
            get { return _flist; }
        }
        /// <summary>
        /// Starts null, and DefaultValueAttribute(null) keeps a null value from being written.
        /// After decoding a message that has no field 7, the property is still null, so readers
        /// must check it before use.
        /// </summary>
        private LuckturnTableInfo _LuckturnInfo = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="LuckturnInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public LuckturnTableInfo LuckturnInfo
        {
            get { return _LuckturnInfo; }
            set { _LuckturnInfo = value; }
        }
        /// <summary>
        /// Holder for unknown fields. Extensible.GetExtensionObject allocates it only when
        /// createIfMissing is true, so a message with no unknown fields never allocates one.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
	/// <summary>
	/// Record type held in mlist. All 24 fields are marked IsRequired, so protobuf-net writes every
	/// one of them, zeros included, and none carries a DefaultValueAttribute. Ints start at 0 and
	/// strings start null, since no constructor or initializer gives them other values.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="OriginalBusinessInfos")]
	public class OriginalBusinessInfos : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Has no initializer, unlike the later int fields, but an int field starts at 0 either
		/// way, so this one behaves the same as its neighbours.
		/// </summary>
		private int _q_agents;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="q_agents", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_agents
		{
			get { return _q_agents; }
			set { _q_agents = value; }
		}
		private int _q_zones = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="q_zones", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_zones
		{
			get { return _q_zones; }
			set { _q_zones = value; }
		}
		private int _q_ditch = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="q_ditch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_ditch
		{
			get { return _q_ditch; }
			set { _q_ditch = value; }
		}
		private int _q_holeid = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="q_holeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_holeid
		{
			get { return _q_holeid; }
			set { _q_holeid = value; }
		}
		private int _q_type = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="q_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_type
		{
			get { return _q_type; }
			set { _q_type = value; }
		}
		private int _q_xhxianzhicishu = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="q_xhxianzhicishu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_xhxianzhicishu
		{
			get { return _q_xhxianzhicishu; }
			set { _q_xhxianzhicishu = value; }
		}
		/// <summary>
		/// First string field in the record. It has no initializer, so it is null until set or
		/// decoded, and the same holds for every string property in this class.
		/// </summary>
		private string _q_appcommodity;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="q_appcommodity", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string q_appcommodity
		{
			get { return _q_appcommodity; }
			set { _q_appcommodity = value; }
		}
		private int _q_appid = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="q_appid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_appid
		{
			get { return _q_appid; }
			set { _q_appid = value; }
		}
		
		private string _q_name;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="q_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string q_name
		{
			get { return _q_name; }
			set { _q_name = value; }
		}
		private string _q_icon;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="q_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string q_icon
		{
			get { return _q_icon; }
			set { _q_icon = value; }
		}
		private int _q_Lv = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="q_Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_Lv
		{
			get { return _q_Lv; }
			set { _q_Lv = value; }
		}
		private int _q_reset = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="q_reset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_reset
		{
			get { return _q_reset; }
			set { _q_reset = value; }
		}
		private int _q_money = default(int);
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name="q_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_money
		{
			get { return _q_money; }
			set { _q_money = value; }
		}
		private int _q_gold = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name="q_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_gold
		{
			get { return _q_gold; }
			set { _q_gold = value; }
		}
		/// <summary>
		/// This field, q_time1 and q_guoqitime are carried as strings, while q_timeend at field 18
		/// is an int. The class does no parsing of them, so they hold whatever text the sender
		/// wrote.
		/// </summary>
		private string _q_time;
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name="q_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string q_time
		{
			get { return _q_time; }
			set { _q_time = value; }
		}
		private string _q_time1;
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name="q_time1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string q_time1
		{
			get { return _q_time1; }
			set { _q_time1 = value; }
		}
		private string _q_guoqitime;
		[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name="q_guoqitime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string q_guoqitime
		{
			get { return _q_guoqitime; }
			set { _q_guoqitime = value; }
		}
		private int _q_timeend = default(int);
		[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name="q_timeend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_timeend
		{
			get { return _q_timeend; }
			set { _q_timeend = value; }
		}
		private int _q_rebate = default(int);
		[global::ProtoBuf.ProtoMember(19, IsRequired = true, Name="q_rebate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_rebate
		{
			get { return _q_rebate; }
			set { _q_rebate = value; }
		}
		private int _q_diamond = default(int);
		[global::ProtoBuf.ProtoMember(20, IsRequired = true, Name="q_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_diamond
		{
			get { return _q_diamond; }
			set { _q_diamond = value; }
		}
		private int _q_describe = default(int);
		[global::ProtoBuf.ProtoMember(21, IsRequired = true, Name="q_describe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_describe
		{
			get { return _q_describe; }
			set { _q_describe = value; }
		}
		private string _q_showaward;
		[global::ProtoBuf.ProtoMember(22, IsRequired = true, Name="q_showaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string q_showaward
		{
			get { return _q_showaward; }
			set { _q_showaward = value; }
		}
		private string _q_award;
		[global::ProtoBuf.ProtoMember(23, IsRequired = true, Name="q_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string q_award
		{
			get { return _q_award; }
			set { _q_award = value; }
		}
		private int _q_tishi = default(int);
		[global::ProtoBuf.ProtoMember(24, IsRequired = true, Name="q_tishi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_tishi
		{
			get { return _q_tishi; }
			set { _q_tishi = value; }
		}
		/// <summary>
		/// Per-instance store for unknown fields, the same as in the response message. Unrecognised
		/// fields read into this record are kept here rather than dropped.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Record type held in nlist. It has nine required fields numbered 1 to 9, of which q_price and
	/// q_headcount are strings and the rest ints, and each is written even when it is 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="OriginalGpurchaseInfos")]
	public class OriginalGpurchaseInfos : global::ProtoBuf.IExtensible
	{
		
		private int _q_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="q_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_id
		{
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="q_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_type
		{
			get { return _q_type; }
			set { _q_type = value; }
		}
		private int _q_goods = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="q_goods", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_goods
		{
			get { return _q_goods; }
			set { _q_goods = value; }
		}
		private int _q_goodsnumber = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="q_goodsnumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_goodsnumber
		{
			get { return _q_goodsnumber; }
			set { _q_goodsnumber = value; }
		}
		private int _q_rmb = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="q_rmb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_rmb
		{
			get { return _q_rmb; }
			set { _q_rmb = value; }
		}
		private int _q_pricenumber = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="q_pricenumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_pricenumber
		{
			get { return _q_pricenumber; }
			set { _q_pricenumber = value; }
		}
		/// <summary>
		/// Declared as a string even though the neighbouring fields 5 and 6 are ints. It has no
		/// initializer, so it is null until set or decoded.
		/// </summary>
		private string _q_price;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="q_price", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string q_price
		{
			get { return _q_price; }
			set { _q_price = value; }
		}
		private int _q_number = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="q_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_number
		{
			get { return _q_number; }
			set { _q_number = value; }
		}
		private string _q_headcount;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="q_headcount", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string q_headcount
		{
			get { return _q_headcount; }
			set { _q_headcount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Record type held in flist, with two required int fields and two required string fields
	/// numbered 1 to 4.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FestivalInfos")]
	public class FestivalInfos : global::ProtoBuf.IExtensible
	{
		
		private int _q_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="q_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_id
		{
			get { return _q_id; }
			set { _q_id = value; }
		}
		private int _q_type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="q_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_type
		{
			get { return _q_type; }
			set { _q_type = value; }
		}
		/// <summary>
		/// Both string fields start null. They are carried as opaque text, and this class does not
		/// split or parse them.
		/// </summary>
		private string _q_goodsDemand;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="q_goodsDemand", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string q_goodsDemand
		{
			get { return _q_goodsDemand; }
			set { _q_goodsDemand = value; }
		}
		private string _q_goodsAfter;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="q_goodsAfter", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string q_goodsAfter
		{
			get { return _q_goodsAfter; }
			set { _q_goodsAfter = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Request contract with the same three-field header as the response above but its own default
	/// id, ReqFestival, plus one required int at field 4.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ReqFestivalMessage")]
	[Serializable]
	public class ReqFestivalMessage : IExtensible
	{
		
		/// <summary>
		/// As in the response, the initializer and the DefaultValueAttribute agree. An unchanged id
		/// is therefore omitted on the wire and restored from this initializer when read.
		/// </summary>
		private Protos_Business _msgID = Protos_Business.ReqFestival;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Business.ReqFestival)]
		public Protos_Business msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _sendFrom = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		private long _sendTo = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// Required and without a DefaultValueAttribute, so a q_id of 0 is still written as field 4
		/// instead of being skipped like the header fields.
		/// </summary>
		private int _q_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="q_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int q_id
		{
			get { return _q_id; }
			set { _q_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
