/*
 * Defines ReqQuitPlayerTeamMessage for protobuf-net with the shared Protos_Chat tag, optional
 * sendFrom and sendTo, and one required long, playerID, on field 4.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ReqQuitPlayerTeamMessage")]
	public partial class ReqQuitPlayerTeamMessage : IExtensible
	{
		public ReqQuitPlayerTeamMessage() {}
		
		private Protos_Chat _msgID = Protos_Chat.ReqQuitPlayerTeam;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ReqQuitPlayerTeam)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// sendFrom is optional with a DefaultValue of 0, so it is written only when nonzero; a
		/// reader that finds it absent keeps the 0 from the initializer.
		/// </summary>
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
		/// TwosComplement writes playerID as a plain varint: an id of 300 takes two bytes, and a
		/// negative id takes ten.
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
