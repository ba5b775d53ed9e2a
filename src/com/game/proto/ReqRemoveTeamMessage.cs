/*
 * Defines ReqRemoveTeamMessage for protobuf-net with no body beyond a Protos_Chat tag on field 1
 * and sendFrom and sendTo on fields 2 and 3.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ReqRemoveTeamMessage")]
	public partial class ReqRemoveTeamMessage : IExtensible
	{
		public ReqRemoveTeamMessage() {}
		
		/// <summary>
		/// Left at ReqRemoveTeam, msgID is skipped on write, and a receiver still sees
		/// ReqRemoveTeam because its own initializer supplies it.
		/// </summary>
		private Protos_Chat _msgID = Protos_Chat.ReqRemoveTeam;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ReqRemoveTeam)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// A sendFrom of 0 is omitted; any other value goes out as a varint, taking ten bytes when
		/// negative.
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
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
