using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.game.proto
{
	/// <summary>
	/// Adds a player by name to one of the main player's relation lists (friend, blacklist, enemy: E_NRELATION_TYPE / Protos_RelationType).
	/// </summary>
	[Serializable, ProtoContract(Name = @"ReqAddRelationMessage")]
	public partial class ReqAddRelationMessage : IExtensible
	{
		/// <summary>
		/// protobuf-net builds instances through this constructor. The field initializers below
		/// therefore give msgID its id before any data is read.
		/// </summary>
		public ReqAddRelationMessage() {}

		/// <summary>
		/// The initializer matches the DefaultValue attribute, so an unchanged msgID is omitted.
		/// </summary>
		private Protos_Chat _msgID = Protos_Chat.ReqAddRelation;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ReqAddRelation)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private long _sendFrom = default(long);
		[ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}

		private long _sendTo = default(long);
		[ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}

		/// <summary>
		/// List to add to.
		/// </summary>
		private int _relationType;
		/// <summary>
		/// IsRequired is true and there is no DefaultValue, so relationType is always written, even
		/// when it is 0.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"relationType", DataFormat = DataFormat.TwosComplement)]
		public int relationType
		{
			get { return _relationType; }
			set { _relationType = value; }
		}

		/// <summary>
		/// Name of the player to add.
		/// </summary>
		private string _playerName = "";
		/// <summary>
		/// playerName is also required and always written. Its "" start means an unset name goes
		/// out as an empty string.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name=@"playerName", DataFormat = DataFormat.Default)]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
