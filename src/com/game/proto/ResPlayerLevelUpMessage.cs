using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.game.proto
{
	/// <summary>
	/// A player's level changed.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResPlayerLevelUpMessage")]
	public partial class ResPlayerLevelUpMessage : IExtensible
	{
		public ResPlayerLevelUpMessage() {}

		/// <summary>
		/// Optional, so it is omitted when it equals the DefaultValue below, and the two must stay
		/// equal.
		/// </summary>
		private Protos_Data _msgID = Protos_Data.ResPlayerLevelUp;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Data.ResPlayerLevelUp)]
		public Protos_Data msgID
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
		/// The player.
		/// </summary>
		private long _playerId;
		/// <summary>
		/// IsRequired makes protobuf-net write this field even when the id is 0, unlike the
		/// optional fields above.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"playerId", DataFormat = DataFormat.TwosComplement)]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}

		/// <summary>
		/// Its new level.
		/// </summary>
		private int _level;
		/// <summary>
		/// Also always written, so a level of 0 still costs the tag byte 0x28 plus one byte.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
