/*
 * Defines ResAddTeamRelationMessage for protobuf-net. After the shared tag, sendFrom and sendTo
 * header come a required long playerID and a required string playerName on fields 4 and 5.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ResAddTeamRelationMessage")]
	public partial class ResAddTeamRelationMessage : IExtensible
	{
		public ResAddTeamRelationMessage() {}
		
		/// <summary>
		/// The initializer and DefaultValue match, so msgID stays off the wire while it equals
		/// ResAddTeamRelation.
		/// </summary>
		private Protos_Chat _msgID = Protos_Chat.ResAddTeamRelation;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ResAddTeamRelation)]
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

		private long _playerID;
		[ProtoMember(4, IsRequired = true, Name=@"playerID", DataFormat = DataFormat.TwosComplement)]
		public long playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		string _playerName;
		/// <summary>
		/// DataFormat.Default writes the string length-delimited as UTF-8, so a three-letter ASCII
		/// name takes one tag byte, one length byte and three data bytes. With no initializer,
		/// playerName is null until assigned.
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
