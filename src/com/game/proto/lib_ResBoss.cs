/*
 * Declares the Protos_OutSideBoss contracts. ResOutSideBossAllRefushMessage carries a list of
 * OutSideBossInfo, and ResOutSideBossKilledMessage carries a playerName and one OutSideBossInfo.
 * ResOutSideBossRefushMessage carries a single RefushBossID. OutSideBossInfo has no msgID or
 * header fields; in this file it appears only nested inside the other messages, pairing an int
 * bossID with a long bossRelive. The three message classes share the optional header at tags 1 to
 * 3, with their payloads starting at tag 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.game.proto
{
	#region Messages
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResOutSideBossAllRefushMessage")]
	public class ResOutSideBossAllRefushMessage : global::ProtoBuf.IExtensible
	{
		public ResOutSideBossAllRefushMessage() {}
		
		/// <summary>
		/// Defaults to ResOutSideBossAllRefush. Like the other msgIDs, it is left out of the bytes
		/// while equal to this DefaultValue.
		/// </summary>
		private Protos_OutSideBoss _msgID = Protos_OutSideBoss.ResOutSideBossAllRefush;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_OutSideBoss.ResOutSideBossAllRefush)]
		public Protos_OutSideBoss msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _sendFrom;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		private long _sendTo;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// The field is readonly and the property has no setter, so the list is never null.
		/// protobuf-net adds decoded items into this same list. Each element is written as its own
		/// length-prefixed tag-4 entry. An empty list writes nothing, so a reader sees an empty
		/// list, never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<OutSideBossInfo> _bossInfo = new global::System.Collections.Generic.List<OutSideBossInfo>();
		[global::ProtoBuf.ProtoMember(4, Name="bossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<OutSideBossInfo> bossInfo
		{
			get { return _bossInfo; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A nested record with no msgID or sender fields. Its tags 1 and 2 are numbered inside the
	/// enclosing entry, so they do not clash with the outer message's tags 1 and 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="OutSideBossInfo")]
	public class OutSideBossInfo : global::ProtoBuf.IExtensible
	{
		public OutSideBossInfo() {}
		
		/// <summary>
		/// Required 32-bit varint. A negative bossID still costs ten bytes because varints
		/// sign-extend to 64 bits.
		/// </summary>
		private int _bossID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="bossID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bossID
		{
			get { return _bossID; }
			set { _bossID = value; }
		}
		/// <summary>
		/// Required long at tag 2, written even when 0.
		/// </summary>
		private long _bossRelive;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="bossRelive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long bossRelive
		{
			get { return _bossRelive; }
			set { _bossRelive = value; }
		}

		/// <summary>
		/// Unknown tags inside one nested entry are kept on that entry's own store.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResOutSideBossKilledMessage")]
	public class ResOutSideBossKilledMessage : global::ProtoBuf.IExtensible
	{
		public ResOutSideBossKilledMessage() {}
		
		/// <summary>
		/// Defaults to ResOutSideBossKilled. The value shares the Protos_OutSideBoss enum with the
		/// other two messages.
		/// </summary>
		private Protos_OutSideBoss _msgID = Protos_OutSideBoss.ResOutSideBossKilled;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_OutSideBoss.ResOutSideBossKilled)]
		public Protos_OutSideBoss msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _sendFrom;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		/// <summary>
		/// Optional varint header field. A value of 0 is not written.
		/// </summary>
		private long _sendTo;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// Required string at tag 4, encoded as UTF-8 bytes after a length prefix.
		/// </summary>
		private string _playerName;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		/// <summary>
		/// A single nested OutSideBossInfo at tag 5, written as a length-delimited sub-message
		/// holding its own tags 1 and 2.
		/// </summary>
		private OutSideBossInfo _boss;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public OutSideBossInfo boss
		{
			get { return _boss; }
			set { _boss = value; }
		}

		/// <summary>
		/// Unknown-field store for the message. Nested unknown tags go to the boss object's own
		/// store instead.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResOutSideBossRefushMessage")]
	public class ResOutSideBossRefushMessage : global::ProtoBuf.IExtensible
	{
		public ResOutSideBossRefushMessage() {}
		
		/// <summary>
		/// Defaults to ResOutSideBossRefush. It is omitted on the wire until another value is
		/// assigned.
		/// </summary>
		private Protos_OutSideBoss _msgID = Protos_OutSideBoss.ResOutSideBossRefush;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_OutSideBoss.ResOutSideBossRefush)]
		public Protos_OutSideBoss msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _sendFrom;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		private long _sendTo;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// Required int at tag 4. Unlike the other two messages, this one sends a bare id rather
		/// than an OutSideBossInfo.
		/// </summary>
		private int _RefushBossID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="RefushBossID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RefushBossID
		{
			get { return _RefushBossID; }
			set { _RefushBossID = value; }
		}

		/// <summary>
		/// Created on demand by GetExtensionObject when createIfMissing is true. Until then it
		/// stays null.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion
	
}
