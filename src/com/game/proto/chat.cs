/*
 * Defines five protobuf-net message contracts for the chat channel, each opening with the msgID,
 * sendFrom and sendTo header at fields 1 to 3. Each msgID is initialized to the class's own
 * Protos_Chat member and marked with that same default. An unchanged id is therefore left off the
 * wire and rebuilt from the initializer on read. Repeated fields are exposed as readonly,
 * pre-created lists that the serializer fills in place, and each class keeps an IExtension slot
 * for unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace com.game.proto
{
    /// <summary>
    /// Request that carries only the header fields. With every default in place, a serialized
    /// instance is empty, because msgID, sendFrom and sendTo are each skipped when they equal their
    /// defaults.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="ReqWelfareTsLevelMessage")]
	[Serializable]
    public class ReqWelfareTsLevelMessage : IExtensible
	{
		
		/// <summary>
		/// Same id pattern as the other contracts. Change the initializer and the
		/// DefaultValueAttribute together, or an unchanged message will decode with a different id.
		/// </summary>
		private Protos_Chat _msgID = Protos_Chat.ReqWelfareTsLevel;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ReqWelfareTsLevel)]
		public Protos_Chat msgID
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
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Response with two required ints, one optional int and a repeated list of GuildRawardGoods
	/// records at fields 4 to 7.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ResWelfareTsLevelMessage")]
	[Serializable]
    public class ResWelfareTsLevelMessage : IExtensible
	{
		
		private Protos_Chat _msgID = Protos_Chat.ResWelfareTsLevel;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ResWelfareTsLevel)]
		public Protos_Chat msgID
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
		/// Required, so this field and toplevel at field 5 are written even when 0. Neither has a
		/// DefaultValueAttribute or an initializer.
		/// </summary>
		private int _level;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _toplevel;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="toplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int toplevel
		{
			get { return _toplevel; }
			set { _toplevel = value; }
		}
		/// <summary>
		/// Optional with a default of 0. A value of 0 is not sent, and a reader that gets no field
		/// 6 also sees 0, so 0 and absent look the same.
		/// </summary>
		private int _index = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		/// <summary>
		/// Readonly list that is never null. Decoded GuildRawardGoods entries are appended to this
		/// instance, one field 7 entry per element, in list order.
		/// </summary>
		private readonly List<GuildRawardGoods> _goodss = new List<GuildRawardGoods>();
		[global::ProtoBuf.ProtoMember(7, Name="goodss", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GuildRawardGoods> goodss
		{
			get { return _goodss; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Response with required butType and alertType, an optional index, a content string and two
	/// repeated string lists.
	/// </summary>
	[Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResAlertMessage")]
    public class ResAlertMessage : IExtensible
    {
        private Protos_Chat _msgID = Protos_Chat.ResAlert;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ResAlert)]
        public Protos_Chat msgID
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
        private int _butType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="butType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int butType
        {
            get { return _butType; }
            set { _butType = value; }
        }
        private int _alertType;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="alertType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int alertType
        {
            get { return _alertType; }
            set { _alertType = value; }
        }
        private int _index = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// Each string in the list is written as its own field 7 entry and read back in the same
        /// order, so entry positions are kept across the wire.
        /// </summary>
        private readonly List<string> _values = new List<string>();
        [global::ProtoBuf.ProtoMember(7, Name="values", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> values
        {
            get { return _values; }
        }
    
        /// <summary>
        /// Starts as an empty string rather than null. The matching DefaultValueAttribute means an
        /// empty content is not written, and a reader that gets no field 8 keeps the empty
        /// initializer.
        /// </summary>
        private string _content = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        /// <summary>
        /// A second string list at field 9, kept apart from values on the wire by its field number.
        /// </summary>
        private readonly List<string> _reqvalues = new List<string>();
        [global::ProtoBuf.ProtoMember(9, Name="reqvalues", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> reqvalues
        {
            get { return _reqvalues; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	/// <summary>
	/// Request with a required bool, a required int and a repeated string list at fields 4 to 6.
	/// </summary>
	[Serializable]
    [global::ProtoBuf.ProtoContract(Name="ReqAlertMessage")]
    public class ReqAlertMessage : IExtensible
    {
        private Protos_Chat _msgID = Protos_Chat.ReqAlert;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ReqAlert)]
        public Protos_Chat msgID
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
        /// Required, so ret is written even when it is false. DataFormat.Default encodes the bool
        /// as a varint of 0 or 1.
        /// </summary>
        private bool _ret;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _retType;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="retType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int retType
        {
            get { return _retType; }
            set { _retType = value; }
        }
        /// <summary>
        /// Same readonly-list rule as in ResAlertMessage: never null, filled in place, and one
        /// field 6 entry per string.
        /// </summary>
        private readonly List<string> _values = new List<string>();
        [global::ProtoBuf.ProtoMember(6, Name="values", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> values
        {
            get { return _values; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	/// <summary>
	/// Header-only request like ReqWelfareTsLevelMessage. With all defaults in place, it serializes
	/// to no fields at all.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ReqGuildBattleAskTipsMessage")]
	[Serializable]
    public class ReqGuildBattleAskTipsMessage : IExtensible
	{
		
		private Protos_Chat _msgID = Protos_Chat.ReqGuildBattleAskTips;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ReqGuildBattleAskTips)]
		public Protos_Chat msgID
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
		/// Unknown fields read into this message are held here and written back out if the instance
		/// is serialized again, as in every other contract in this namespace.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
