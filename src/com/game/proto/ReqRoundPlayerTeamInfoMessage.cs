/*
 * Defines ReqRoundPlayerTeamInfoMessage for protobuf-net. It carries nothing beyond the
 * Protos_Chat tag and the optional sendFrom and sendTo longs.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ReqRoundPlayerTeamInfoMessage")]
	public partial class ReqRoundPlayerTeamInfoMessage : IExtensible
	{
		public ReqRoundPlayerTeamInfoMessage() {}
		
		/// <summary>
		/// msgID equals its DefaultValue, so serialization skips it, and deserializing into a fresh
		/// instance restores ReqRoundPlayerTeamInfo from this initializer.
		/// </summary>
		private Protos_Chat _msgID = Protos_Chat.ReqRoundPlayerTeamInfo;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ReqRoundPlayerTeamInfo)]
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
		/// Returns the extension store that protobuf-net uses for unrecognised field numbers,
		/// creating it on demand through the ref field above.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
