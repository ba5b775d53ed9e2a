using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.game.proto
{
	/// <summary>
	/// A player came back to life, with the hp and mp it has now.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResPlayerReliveMessage")]
	public partial class ResPlayerReliveMessage : IExtensible
	{
		public ResPlayerReliveMessage() {}

		/// <summary>
		/// Typed as Protos_Fight, not Protos_Data, so this message's id comes from a different
		/// enum. The DefaultValue below must name the same member.
		/// </summary>
		private Protos_Fight _msgID = Protos_Fight.ResPlayerRelive;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Fight.ResPlayerRelive)]
		public Protos_Fight msgID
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
		/// The revived player.
		/// </summary>
		private long _playerId;
		/// <summary>
		/// IsRequired means the id is written even when it is 0.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"playerId", DataFormat = DataFormat.TwosComplement)]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}

		/// <summary>
		/// Current hp after revival.
		/// </summary>
		private int _hp;
		/// <summary>
		/// Always written, so an hp of 0 still costs the tag byte 0x28 plus one byte.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}

		/// <summary>
		/// Current mp after revival.
		/// </summary>
		private int _mp;
		/// <summary>
		/// Required like hp. An mp of 300 is sent as tag 0x30 then AC 02.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name=@"mp", DataFormat = DataFormat.TwosComplement)]
		public int mp
		{
			get { return _mp; }
			set { _mp = value; }
		}

		/// <summary>
		/// Keeps undeclared fields so they round-trip. It is created only when createIfMissing is
		/// true.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
