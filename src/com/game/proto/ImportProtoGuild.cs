/*
 * Defines protobuf-net message contracts for guild features. Each class maps its properties to
 * numbered protobuf fields through ProtoMember attributes, and the serializer reads and writes by
 * those tags, not by property order. The message classes share a header: an enum msgID at tag 1
 * whose initializer names the class's own id, then sendFrom and sendTo at tags 2 and 3, followed
 * by their own payload. GuildRawardGoods has no header and appears as the list element type in
 * ResGuildMoneyTreeMessage and ResGuildPrayMessage. Each class keeps an extension slot, so fields
 * with unknown tags survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace com.game.proto {
	/// <summary>
	/// Carries an int type in required tag 4 after the shared header. Because the member is
	/// required rather than default-elided, a zero type still goes on the wire.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ReqGuildMoneyTreeMessage")]
	public class ReqGuildMoneyTreeMessage : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// sendFrom and sendTo stay 0 until set, and their DefaultValue is also 0, so an unset pair
		/// costs no bytes when serialized.
		/// </summary>
		private long _sendFrom;
		private long _sendTo;
		private int _type;
		/// <summary>
		/// The initializer and the DefaultValue on msgID name the same enum value. protobuf-net
		/// skips writing a member equal to its DefaultValue, and the constructor restores it on
		/// read. Keeping the two identical is what lets an omitted tag 1 still decode to this id.
		/// </summary>
		private Protos_Chat _msgID = Protos_Chat.ReqGuildMoneyTree;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildMoneyTree)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// TwosComplement encodes the long as a plain varint. Small positive ids take a few bytes,
		/// but a negative value such as -1 takes ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// Required, so serialization writes tag 4 even for 0. For example, type = 3 becomes key
		/// byte 0x20 ((4 &lt;&lt; 3) | 0) followed by 0x03.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Holds unknown fields kept by protobuf-net. It stays null until GetExtensionObject is
		/// called with createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so callers reach it only through an IExtensible
		/// reference. It delegates to Extensible.GetExtensionObject, which can create the slot and
		/// store it back through the ref.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds a required nested TradeMoneyTree at tag 4, an optional int type at tag 5 and a
	/// repeated list of GuildRawardGoods at tag 6.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ResGuildMoneyTreeMessage")]
	public class ResGuildMoneyTreeMessage : global::ProtoBuf.IExtensible
	{
		private long _sendFrom;
		private long _sendTo;
		/// <summary>
		/// Reference field with no initializer, so MoneyTree is null until it is assigned or read
		/// from tag 4.
		/// </summary>
		private TradeMoneyTree _MoneyTree;
		/// <summary>
		/// readonly and created up front, so GetRewardByBuilding never returns null. There is no
		/// setter, so on read protobuf-net appends each decoded element to this existing list
		/// through the getter.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GuildRawardGoods> _GetRewardByBuilding = new global::System.Collections.Generic.List<GuildRawardGoods>();
		private int _type;
		private Protos_Chat _msgID = Protos_Chat.ResGuildMoneyTree;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildMoneyTree)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// DataFormat.Default on a class-typed member writes it as a length-prefixed nested message
		/// under tag 4.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"MoneyTree", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public TradeMoneyTree MoneyTree
		{
			get { return _MoneyTree; }
			set { _MoneyTree = value; }
		}
		/// <summary>
		/// Unlike the required type in ReqGuildMoneyTreeMessage, type here is optional with
		/// DefaultValue 0. A 0 is left off the wire and decodes back to 0, so an explicit 0 and an
		/// unset value look the same to the reader.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(0)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Each list element is written as its own tag-6 entry, and an empty list writes nothing.
		/// On read, several tag-6 entries accumulate in the order they arrive.
		/// </summary>
		[ProtoMember(6, Name = @"GetRewardByBuilding", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GuildRawardGoods> GetRewardByBuilding
		{
			get { return _GetRewardByBuilding; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Sends a required int pos in tag 4 after the header.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ReqGuildDrawCardMessage")]
	public class ReqGuildDrawCardMessage : global::ProtoBuf.IExtensible
	{
		private long _sendFrom;
		private long _sendTo;
		private int _pos;
		private Protos_Chat _msgID = Protos_Chat.ReqGuildDrawCard;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildDrawCard)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// Required, so pos = 0 is still serialized, as the two bytes 0x20 0x00.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Echoes pos at tag 4 and adds goodindex, goodsnumber and cooltime at tags 5 to 7. All four
	/// are required, so each is written even when it is 0.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ResGuildDrawCardMessage")]
	public class ResGuildDrawCardMessage : global::ProtoBuf.IExtensible
	{
		private long _sendFrom;
		private long _sendTo;
		private int _pos;
		private int _goodindex;
		private int _goodsnumber;
		/// <summary>
		/// cooltime is a long encoded as a varint at tag 7, unlike the int fields beside it. It can
		/// therefore hold values beyond the int range without changing the wire type.
		/// </summary>
		private long _cooltime;
		private Protos_Chat _msgID = Protos_Chat.ResGuildDrawCard;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildDrawCard)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		[ProtoMember(4, IsRequired = true, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		/// <summary>
		/// goodindex and goodsnumber reuse the names and order of the fields in GuildRawardGoods.
		/// Here they sit at tags 5 and 6 instead of 1 and 2, so the bytes of one type do not decode
		/// as the other.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = @"goodindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int goodindex
		{
			get { return _goodindex; }
			set { _goodindex = value; }
		}
		[ProtoMember(6, IsRequired = true, Name = @"goodsnumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int goodsnumber
		{
			get { return _goodsnumber; }
			set { _goodsnumber = value; }
		}
		[ProtoMember(7, IsRequired = true, Name = @"cooltime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long cooltime
		{
			get { return _cooltime; }
			set { _cooltime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A header-less pair of required ints, goodindex at tag 1 and goodsnumber at tag 2. It is the
	/// element type of the reward lists in this document.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"GuildRawardGoods")]
	public class GuildRawardGoods : global::ProtoBuf.IExtensible
	{
		private int _goodindex;
		private int _goodsnumber;
		/// <summary>
		/// Inside a list entry this member is encoded within the element's own length-prefixed
		/// block. Tag 1 here therefore never collides with the msgID tag 1 of the enclosing
		/// message.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"goodindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int goodindex
		{
			get { return _goodindex; }
			set { _goodindex = value; }
		}
		[ProtoMember(2, IsRequired = true, Name = @"goodsnumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int goodsnumber
		{
			get { return _goodsnumber; }
			set { _goodsnumber = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// After the header, carries a required type at tag 4 and two optional ints, Praytype at tag 5
	/// and Rewardtype at tag 6.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ReqGuildPrayMessage")]
	public class ReqGuildPrayMessage : global::ProtoBuf.IExtensible
	{
		private long _sendFrom;
		private long _sendTo;
		private int _type;
		private int _Praytype;
		private int _Rewardtype;
		private Protos_Chat _msgID = Protos_Chat.ReqGuildPray;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildPray)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		[ProtoMember(4, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// DefaultValue 0 means Praytype and Rewardtype are omitted when they are 0. A reader
		/// cannot tell an explicit 0 from an unset field; both come back as 0.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = @"Praytype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(0)]
		public int Praytype
		{
			get { return _Praytype; }
			set { _Praytype = value; }
		}
		[ProtoMember(6, IsRequired = false, Name = @"Rewardtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(0)]
		public int Rewardtype
		{
			get { return _Rewardtype; }
			set { _Rewardtype = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries a required prayTime at tag 4, two repeated int lists at tags 5 and 6, and two
	/// repeated GuildRawardGoods lists at tags 7 and 8.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ResGuildPrayMessage")]
	public class ResGuildPrayMessage : global::ProtoBuf.IExtensible
	{
		private long _sendFrom;
		private long _sendTo;
		private int _prayTime;
		/// <summary>
		/// All four lists are readonly and allocated at construction, so their getters never return
		/// null and deserialization adds to them. Merging a second payload into the same instance
		/// appends to the old contents instead of replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _canPrayIndex = new global::System.Collections.Generic.List<int>();
		private readonly global::System.Collections.Generic.List<int> _canRewardIndex = new global::System.Collections.Generic.List<int>();
		private readonly global::System.Collections.Generic.List<GuildRawardGoods> _GetReward = new global::System.Collections.Generic.List<GuildRawardGoods>();
		private readonly global::System.Collections.Generic.List<GuildRawardGoods> _GetRewardByBuilding = new global::System.Collections.Generic.List<GuildRawardGoods>();
		private Protos_Chat _msgID = Protos_Chat.ResGuildPray;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildPray)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		[ProtoMember(4, IsRequired = true, Name = @"prayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int prayTime
		{
			get { return _prayTime; }
			set { _prayTime = value; }
		}
		/// <summary>
		/// No IsPacked is set, so each int is written as a separate tag-5 key plus varint. For
		/// example, [2, 7] becomes 0x28 0x02 0x28 0x07.
		/// </summary>
		[ProtoMember(5, Name = @"canPrayIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> canPrayIndex
		{
			get { return _canPrayIndex; }
		}

		/// <summary>
		/// canRewardIndex uses the same unpacked encoding on tag 6, so each of its entries carries
		/// the key byte 0x30.
		/// </summary>
		[ProtoMember(6, Name = @"canRewardIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> canRewardIndex
		{
			get { return _canRewardIndex; }
		}

		/// <summary>
		/// GetReward and GetRewardByBuilding hold the same element type under different tags, 7 and
		/// 8. Which list a decoded item lands in depends only on its tag.
		/// </summary>
		[ProtoMember(7, Name = @"GetReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GuildRawardGoods> GetReward
		{
			get { return _GetReward; }
		}

		/// <summary>
		/// This member shares its name with the tag-6 list in ResGuildMoneyTreeMessage, but here it
		/// is tag 8. The tag must match whatever each message's peer uses, not the name.
		/// </summary>
		[ProtoMember(8, Name = @"GetRewardByBuilding", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GuildRawardGoods> GetRewardByBuilding
		{
			get { return _GetRewardByBuilding; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries no payload beyond the header. With all three fields at their defaults it serializes
	/// to zero bytes, and its meaning rests on the msgID restored from the initializer.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ReqGuildBuffMessage")]
	public class ReqGuildBuffMessage : global::ProtoBuf.IExtensible
	{
		private long _sendFrom;
		private long _sendTo;
		private Protos_Chat _msgID = Protos_Chat.ReqGuildBuff;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildBuff)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same header-only layout as ReqGuildBuffMessage; only the msgID default differs.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ResGuildBuffMessage")]
	public class ResGuildBuffMessage : global::ProtoBuf.IExtensible
	{
		private long _sendFrom;
		private long _sendTo;
		private Protos_Chat _msgID = Protos_Chat.ResGuildBuff;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildBuff)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries a required string notice at tag 4 after the header.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ReqGuildNoticeMessage")]
	public class ReqGuildNoticeMessage : global::ProtoBuf.IExtensible
	{
		private long _sendFrom;
		private long _sendTo;
		private string _notice;
		private Protos_Chat _msgID = Protos_Chat.ReqGuildNotice;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildNotice)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// A string with DataFormat.Default is written length-delimited in UTF-8. For example, "hi"
		/// becomes key 0x22 ((4 &lt;&lt; 3) | 2), length 0x02, then the two character bytes.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Mirrors ReqGuildNoticeMessage field for field, with only the msgID default different. A
	/// notice string read from one can be copied straight into the other.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ResGuildNoticeMessage")]
	public class ResGuildNoticeMessage : global::ProtoBuf.IExtensible
	{
		private long _sendFrom;
		private long _sendTo;
		private string _notice;
		private Protos_Chat _msgID = Protos_Chat.ResGuildNotice;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildNotice)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		[ProtoMember(4, IsRequired = true, Name = @"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Header-only, like ReqGuildBuffMessage; a default instance encodes to an empty byte sequence.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ReqAskJoinGuildCountMessage")]
	public class ReqAskJoinGuildCountMessage : global::ProtoBuf.IExtensible
	{
		private long _sendFrom;
		private long _sendTo;
		private Protos_Chat _msgID = Protos_Chat.ReqAskJoinGuildCount;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqAskJoinGuildCount)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Adds a required int number at tag 4 to the header.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ResAskJoinGuildCountMessage")]
	public class ResAskJoinGuildCountMessage : global::ProtoBuf.IExtensible
	{
		private long _sendFrom;
		private long _sendTo;
		private int _number;
		private Protos_Chat _msgID = Protos_Chat.ResAskJoinGuildCount;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResAskJoinGuildCount)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// Required, so number is written even when it is 0 (bytes 0x20 0x00).
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int number
		{
			get { return _number; }
			set { _number = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Header-only; it serializes to nothing when all three fields hold their defaults.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ReqGuildCharacterHouseCountMessage")]
	public class ReqGuildCharacterHouseCountMessage : global::ProtoBuf.IExtensible
	{
		private long _sendFrom;
		private long _sendTo;
		private Protos_Chat _msgID = Protos_Chat.ReqGuildCharacterHouseCount;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildCharacterHouseCount)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Adds a required int type at tag 4 to the header, laid out like ReqGuildMoneyTreeMessage
	/// apart from the msgID default.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name = @"ReqGuildCharacterHouseMessage")]
	public class ReqGuildCharacterHouseMessage : global::ProtoBuf.IExtensible
	{
		private long _sendFrom;
		private long _sendTo;
		private int _type;
		private Protos_Chat _msgID = Protos_Chat.ReqGuildCharacterHouse;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildCharacterHouse)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		[ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		[ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((long)0)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// With TwosComplement, a negative type costs ten bytes, because the int is sign-extended
		/// to 64 bits before varint encoding; non-negative values below 128 take one byte.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
