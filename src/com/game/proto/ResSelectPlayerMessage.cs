using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.game.proto
{
	/// <summary>
	/// Reply to ReqSelectPlayer: the role has entered the game world (NetManager.OnEnterScene). The map follows in ResChangeMap.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResSelectPlayerMessage")]
	public partial class ResSelectPlayerMessage : IExtensible
	{
		/// <summary>
		/// The reader needs a parameterless constructor to create the instance before filling in
		/// fields.
		/// </summary>
		public ResSelectPlayerMessage() {}

		/// <summary>
		/// Must equal the DefaultValueAttribute on msgID. An unchanged id is not written and is
		/// restored from here on read.
		/// </summary>
		private Protos_Login _msgID = Protos_Login.ResSelectPlayer;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Login.ResSelectPlayer)]
		public Protos_Login msgID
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
		/// The role that entered.
		/// </summary>
		private long _playerid;
		/// <summary>
		/// IsRequired=true with no DefaultValue: playerid is always written, even when 0, unlike
		/// the optional fields above.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"playerid", DataFormat = DataFormat.TwosComplement)]
		public long playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
