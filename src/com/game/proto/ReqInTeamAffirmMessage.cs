/*
 * Defines ReqInTeamAffirmMessage for protobuf-net. The shared msgID, sendFrom and sendTo header
 * takes fields 1 to 3, followed by a required playerID and a required int affirm on fields 4 and
 * 5.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ReqInTeamAffirmMessage")]
	public partial class ReqInTeamAffirmMessage : IExtensible
	{
		public ReqInTeamAffirmMessage() {}
		
		/// <summary>
		/// Because msgID matches its DefaultValue, it is omitted on the wire, and a decoder relies
		/// on this initializer to restore ReqInTeamAffirm.
		/// </summary>
		private Protos_Chat _msgID = Protos_Chat.ReqInTeamAffirm;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ReqInTeamAffirm)]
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
		int _affirm;
		/// <summary>
		/// Since affirm is required, it is always emitted. As a TwosComplement varint, a negative
		/// value costs ten bytes because the int is sign-extended to 64 bits.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name=@"affirm", DataFormat = DataFormat.TwosComplement)]
		public int affirm
		{
			get { return _affirm; }
			set { _affirm = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
