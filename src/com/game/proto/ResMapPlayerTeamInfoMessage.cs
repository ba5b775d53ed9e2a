/*
 * Defines ResMapPlayerTeamInfoMessage for protobuf-net. The shared tag, sendFrom and sendTo header
 * is followed by a required playerID on field 4 and the required float coordinates x and y on
 * fields 5 and 6.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ResMapPlayerTeamInfoMessage")]
	public partial class ResMapPlayerTeamInfoMessage : IExtensible
	{
		public ResMapPlayerTeamInfoMessage() {}
		
		private Protos_Chat _msgID = Protos_Chat.ResMapPlayerTeamInfo;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ResMapPlayerTeamInfo)]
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

		private float _x;
		/// <summary>
		/// FixedSize stores the float as four raw bytes whatever its value, so x costs one tag byte
		/// plus four. Because it is required, it is written even at 0.0.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name=@"x", DataFormat = DataFormat.FixedSize)]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}

		private float _y;
		/// <summary>
		/// y uses the same layout under tag 6. Because both x and y are always present, a zero
		/// position is written rather than inferred.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name=@"y", DataFormat = DataFormat.FixedSize)]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
