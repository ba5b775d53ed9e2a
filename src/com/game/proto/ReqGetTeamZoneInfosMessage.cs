/*
 * Defines ReqGetTeamZoneInfosMessage for protobuf-net. It carries only a Protos_Chat tag on field
 * 1 and the sendFrom and sendTo longs on fields 2 and 3.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ReqGetTeamZoneInfosMessage")]
	public partial class ReqGetTeamZoneInfosMessage : IExtensible
	{
		public ReqGetTeamZoneInfosMessage() {}
		
		private Protos_Chat _msgID = Protos_Chat.ReqGetTeamZoneInfos;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ReqGetTeamZoneInfos)]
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

		/// <summary>
		/// With DefaultValue 0 and IsRequired false, a zero sendTo is omitted, so an instance left
		/// at all defaults serializes to no bytes.
		/// </summary>
		private long _sendTo = default(long);
		[ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// Unknown fields read from the wire are stored here, created when first needed, and
		/// written back out when the message is serialized again.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
