/*
 * Defines ResQuitPlayerTeamMessage for protobuf-net with the shared tag, sendFrom and sendTo
 * header and two required members: a long playerID on field 4 and a string playerName on field 5.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ResQuitPlayerTeamMessage")]
	public partial class ResQuitPlayerTeamMessage : IExtensible
	{
		public ResQuitPlayerTeamMessage() {}
		
		/// <summary>
		/// Because DefaultValue repeats ResQuitPlayerTeam, msgID is left out of the encoding until
		/// changed, and the decoded instance takes it from this initializer.
		/// </summary>
		private Protos_Chat _msgID = Protos_Chat.ResQuitPlayerTeam;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ResQuitPlayerTeam)]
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
		string _playerName;
		/// <summary>
		/// As a required, length-delimited field, playerName goes out as UTF-8 bytes behind a
		/// varint length, so a 200-byte name needs a two-byte length prefix. It starts null because
		/// no initializer is given.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name=@"playerName", DataFormat = DataFormat.Default)]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
