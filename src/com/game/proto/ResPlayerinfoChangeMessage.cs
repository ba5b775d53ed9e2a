/*
 * Defines ResPlayerinfoChangeMessage for protobuf-net. After the shared tag, sendFrom and sendTo
 * header it carries three required fields on fields 4 to 6: a playerID, a Protos_ChangeType
 * changeType and a long changeValue.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ResPlayerinfoChangeMessage")]
	public partial class ResPlayerinfoChangeMessage : IExtensible
	{
		public ResPlayerinfoChangeMessage() {}
		
		private Protos_Chat _msgID = Protos_Chat.ResPlayerinfoChange;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ResPlayerinfoChange)]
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

		/// <summary>
		/// Because playerID is required, it is written on every serialization, unlike sendFrom and
		/// sendTo, which are omitted at zero.
		/// </summary>
		private long _playerID;
		[ProtoMember(4, IsRequired = true, Name=@"playerID", DataFormat = DataFormat.TwosComplement)]
		public long playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}

		private Protos_ChangeType _changeType;
		/// <summary>
		/// The enum is written as its integer value in a varint; because it is required, it is sent
		/// even when that value is 0.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name=@"changeType", DataFormat = DataFormat.TwosComplement)]
		public Protos_ChangeType changeType
		{
			get { return _changeType; }
			set { _changeType = value; }
		}

		private long _changeValue;
		/// <summary>
		/// A single long serves every changeType. As a TwosComplement varint, a value of 1 takes
		/// one byte and any negative value takes ten.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name=@"changeValue", DataFormat = DataFormat.TwosComplement)]
		public long changeValue
		{
			get { return _changeValue; }
			set { _changeValue = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
