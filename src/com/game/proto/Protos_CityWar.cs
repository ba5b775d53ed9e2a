/*
 * Gives city-war entries fixed numeric codes through a protobuf-net contract enum. Each ProtoEnum
 * attribute repeats its member's name and constant, so a member renamed or renumbered on one side
 * only leaves the two disagreeing. Req-named members use 847201–847208 and Res-named members use
 * 847101–847108, declared as alternating pairs.
 */
namespace com.game.proto { 
	[global::ProtoBuf.ProtoContract(Name=@"Protos_CityWar")]
	public enum Protos_CityWar
	{	
		/// <summary>
		/// Within each pair the Res code is the Req code minus 100. For example, ReqSignup is
		/// 847204 and ResSignup is 847104. The members are not sorted by value, so their order here
		/// means nothing numerically.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ReqAskKingBroad", Value=847201)]
		ReqAskKingBroad = 847201,
		[global::ProtoBuf.ProtoEnum(Name=@"ResAskKingBroad", Value=847101)]
		ResAskKingBroad = 847101,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqSetposition", Value=847202)]
		ReqSetposition = 847202,
		[global::ProtoBuf.ProtoEnum(Name=@"ResSetposition", Value=847102)]
		ResSetposition = 847102,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqEggsAndRose", Value=847203)]
		ReqEggsAndRose = 847203,
		[global::ProtoBuf.ProtoEnum(Name=@"ResEggsAndRose", Value=847103)]
		ResEggsAndRose = 847103,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqSignup", Value=847204)]
		ReqSignup = 847204,
		[global::ProtoBuf.ProtoEnum(Name=@"ResSignup", Value=847104)]
		ResSignup = 847104,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCityWarList", Value=847205)]
		ReqCityWarList = 847205,
		[global::ProtoBuf.ProtoEnum(Name=@"ResCityWarList", Value=847105)]
		ResCityWarList = 847105,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCityWarRankList", Value=847206)]
		ReqCityWarRankList = 847206,
		[global::ProtoBuf.ProtoEnum(Name=@"ResCityWarRankList", Value=847106)]
		ResCityWarRankList = 847106,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCityWarOver", Value=847207)]
		ReqCityWarOver = 847207,
		[global::ProtoBuf.ProtoEnum(Name=@"ResCityWarOver", Value=847107)]
		ResCityWarOver = 847107,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCityWarStart", Value=847208)]
		ReqCityWarStart = 847208,
		/// <summary>
		/// Last member, with no trailing comma: appending a member needs a comma added here.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ResCityWarStart", Value=847108)]
		ResCityWarStart = 847108
	}
	
}
