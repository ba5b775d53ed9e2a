/*
 * Defines ReqTeamLeaderSwitchMessage for protobuf-net. The shared Protos_Chat tag, sendFrom and
 * sendTo header takes fields 1 to 3, plus a required long playerID on field 4.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ReqTeamLeaderSwitchMessage")]
	public partial class ReqTeamLeaderSwitchMessage : IExtensible
	{
		public ReqTeamLeaderSwitchMessage() {}
		
		private Protos_Chat _msgID = Protos_Chat.ReqTeamLeaderSwitch;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ReqTeamLeaderSwitch)]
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
		/// sendTo is optional with DefaultValue 0, so an unset target adds no bytes, and a reader
		/// cannot tell an explicit 0 from an absent field.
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
		/// Because playerID is required, it is emitted on every write, 0 included, under tag 4 as a
		/// varint.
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
