using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.game.proto
{
	/// <summary>
	/// Reply to ReqRoundPlayerTeamInfo: the players and teams near the main player.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResRoundPlayerTeamInfoMessage")]
	public partial class ResRoundPlayerTeamInfoMessage : IExtensible
	{
		/// <summary>
		/// The reader needs a parameterless constructor to create the instance before filling in
		/// fields.
		/// </summary>
		public ResRoundPlayerTeamInfoMessage() {}

		/// <summary>
		/// Kept equal to the DefaultValueAttribute on msgID, so an unchanged id is not written and
		/// a reader restores it from here.
		/// </summary>
		private Protos_Chat _msgID = Protos_Chat.ResRoundPlayerTeamInfo;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ResRoundPlayerTeamInfo)]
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
		/// One entry per nearby player or team.
		/// </summary>
		private readonly List<RoundPlayerTeam> _roundPlayerTeamList = new List<RoundPlayerTeam>();
		/// <summary>
		/// Get-only list created with the field, so it is never null, and it is empty when no
		/// entries arrive.
		/// </summary>
		[ProtoMember(4, Name=@"roundPlayerTeamList", DataFormat = DataFormat.Default)]
		public List<RoundPlayerTeam> roundPlayerTeamList
		{
			get { return _roundPlayerTeamList; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
