/*
 * Defines ResRemoveTeamMessage for protobuf-net as a contract with only the Protos_Chat tag on
 * field 1 and the optional sendFrom and sendTo longs on fields 2 and 3.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ResRemoveTeamMessage")]
	public partial class ResRemoveTeamMessage : IExtensible
	{
		public ResRemoveTeamMessage() {}
		
		/// <summary>
		/// With the initializer equal to DefaultValue, msgID is not written in the common case, and
		/// a reader that deserializes into this class still sees ResRemoveTeam.
		/// </summary>
		private Protos_Chat _msgID = Protos_Chat.ResRemoveTeam;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ResRemoveTeam)]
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
		private IExtension extensionObject;

		/// <summary>
		/// Unknown field numbers land in extensionObject, which is created lazily, so they pass
		/// through a read and a write unchanged.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
