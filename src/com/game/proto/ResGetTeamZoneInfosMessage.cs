/*
 * Defines ResGetTeamZoneInfosMessage for protobuf-net. The shared tag, sendFrom and sendTo header
 * is followed by a repeated field 4 holding TeamZoneInfo entries, each written as its own embedded
 * message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.game.proto
{

	[Serializable, ProtoContract(Name = @"ResGetTeamZoneInfosMessage")]
	public partial class ResGetTeamZoneInfosMessage : IExtensible
	{
		public ResGetTeamZoneInfosMessage() {}
		
		private Protos_Chat _msgID = Protos_Chat.ResGetTeamZoneInfos;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ResGetTeamZoneInfos)]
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
		/// The list is created once and exposed without a setter, so protobuf-net fills it in place
		/// while reading, appending each field 4 entry in wire order, and callers add to it rather
		/// than replace it. An empty list writes nothing for field 4.
		/// </summary>
		private readonly List<TeamZoneInfo> _infos = new List<TeamZoneInfo>();
		[ProtoMember(4, Name=@"infos", DataFormat = DataFormat.Default)]
		public List<TeamZoneInfo> infos
		{
			get { return _infos; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
