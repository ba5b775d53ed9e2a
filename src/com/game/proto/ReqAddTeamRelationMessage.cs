/*
 * Defines the wire shape of ReqAddTeamRelationMessage for protobuf-net. It carries a Protos_Chat
 * tag, optional sendFrom and sendTo ids and a required playerID, each bound to the field number in
 * its ProtoMember attribute.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ReqAddTeamRelationMessage")]
	public partial class ReqAddTeamRelationMessage : IExtensible
	{
		public ReqAddTeamRelationMessage() {}
		
		/// <summary>
		/// The initializer and DefaultValue agree, so an unchanged msgID is skipped when
		/// serializing, and a reader gets it back from this same initializer.
		/// </summary>
		private Protos_Chat _msgID = Protos_Chat.ReqAddTeamRelation;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ReqAddTeamRelation)]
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
		/// <summary>
		/// Because playerID is required, it is written even when it is 0, whereas sendFrom and
		/// sendTo are dropped at 0.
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
