/*
 * Defines ResQuitTeamRelationMessage for protobuf-net with the shared Protos_Chat tag, optional
 * sendFrom and sendTo, and one required long playerID under field 4.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ResQuitTeamRelationMessage")]
	public partial class ResQuitTeamRelationMessage : IExtensible
	{
		public ResQuitTeamRelationMessage() {}
		
		private Protos_Chat _msgID = Protos_Chat.ResQuitTeamRelation;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ResQuitTeamRelation)]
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
		/// <summary>
		/// Like sendFrom, sendTo is omitted when 0, so a decoded message shows 0 both for an
		/// explicit zero and for a missing field.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}

		private long _playerID;
		/// <summary>
		/// Because playerID is required, it is always serialized; for example, an id of 1 encodes
		/// as the tag byte followed by a single varint byte.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"playerID", DataFormat = DataFormat.TwosComplement)]
		public long playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
