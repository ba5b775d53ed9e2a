/*
 * Gives fixed numeric codes to equipment-related entries through a protobuf-net contract enum,
 * each ProtoEnum Name and Value repeating the member name and constant. Members fall in a 660xxx
 * block and a 666xxx block. In both blocks Req-named members have 2 as the fourth digit and
 * Res-named members have 1, as with ReqStrengthenUp 660202 and ResStrengthenUp 660102.
 */
namespace com.game.proto {
	[global::ProtoBuf.ProtoContract(Name=@"Protos_Equipment")]
	public enum Protos_Equipment
	{	
		/// <summary>
		/// In the 660xxx block every Req code that has a matching Res name is exactly 100 above it,
		/// for example ReqObjRefine 660212 and ResObjRefine 660112. Last-digit groups 01–03, 11–14,
		/// 21–22 and 24 are used; the rest are free.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ReqStrengthenUpInfo", Value=660201)]
		ReqStrengthenUpInfo = 660201,
		[global::ProtoBuf.ProtoEnum(Name=@"ResStrengthenUpInfo", Value=660101)]
		ResStrengthenUpInfo = 660101,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqStrengthenUp", Value=660202)]
		ReqStrengthenUp = 660202,
		[global::ProtoBuf.ProtoEnum(Name=@"ResStrengthenUp", Value=660102)]
		ResStrengthenUp = 660102,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqInheritance", Value=660203)]
		ReqInheritance = 660203,
		[global::ProtoBuf.ProtoEnum(Name=@"ResInheritance", Value=660103)]
		ResInheritance = 660103,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqObjInRefine", Value=660211)]
		ReqObjInRefine = 660211,
		[global::ProtoBuf.ProtoEnum(Name=@"ResObjInRefine", Value=660111)]
		ResObjInRefine = 660111,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqObjRefine", Value=660212)]
		ReqObjRefine = 660212,
		[global::ProtoBuf.ProtoEnum(Name=@"ResObjRefine", Value=660112)]
		ResObjRefine = 660112,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqRefineMakeSure", Value=660213)]
		ReqRefineMakeSure = 660213,
		[global::ProtoBuf.ProtoEnum(Name=@"ResRefineMakeSure", Value=660113)]
		ResRefineMakeSure = 660113,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqRefinelevelUp", Value=660214)]
		ReqRefinelevelUp = 660214,
		[global::ProtoBuf.ProtoEnum(Name=@"ResRefinelevelUp", Value=660114)]
		ResRefinelevelUp = 660114,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqPunchHole", Value=660221)]
		ReqPunchHole = 660221,
		[global::ProtoBuf.ProtoEnum(Name=@"ResPunchHole", Value=660121)]
		ResPunchHole = 660121,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCompose", Value=660222)]
		ReqCompose = 660222,
		[global::ProtoBuf.ProtoEnum(Name=@"ResCompose", Value=660122)]
		ResCompose = 660122,
		/// <summary>
		/// ReqEssence 660224 has no Res-named partner in this enum.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ReqEssence", Value=660224)]
		ReqEssence = 660224,
		/// <summary>
		/// The 666xxx block starts at 666202/666102; 666201 and 666101 are not used.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ReqMountInfo", Value=666202)]
		ReqMountInfo = 666202,
		[global::ProtoBuf.ProtoEnum(Name=@"ResMountInfo", Value=666102)]
		ResMountInfo = 666102,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqMountQH", Value=666203)]
		ReqMountQH = 666203,
		[global::ProtoBuf.ProtoEnum(Name=@"ResMountQH", Value=666103)]
		ResMountQH = 666103,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqRideMount", Value=666204)]
		ReqRideMount = 666204,
		[global::ProtoBuf.ProtoEnum(Name=@"ResRideMount", Value=666104)]
		ResRideMount = 666104,
		[global::ProtoBuf.ProtoEnum(Name=@"ResRideMountStatus", Value=666105)]
		ResRideMountStatus = 666105,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqAppHorse", Value=666206)]
		ReqAppHorse = 666206,
		[global::ProtoBuf.ProtoEnum(Name=@"ResAppHorse", Value=666106)]
		ResAppHorse = 666106,
		/// <summary>
		/// The 100 offset stops holding here. ReqCollectHorse is 666207 but ResCollectHorse is
		/// 666109, and ReqCollectFashion is 666208 with ResCollectFashion at 666111, so Res values
		/// must be read from this list rather than derived.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCollectHorse", Value=666207)]
		ReqCollectHorse = 666207,
		[global::ProtoBuf.ProtoEnum(Name=@"ResCollectHorse", Value=666109)]
		ResCollectHorse = 666109,
        [global::ProtoBuf.ProtoEnum(Name=@"ResCollectHorseSucess", Value=666110)]
        ResCollectHorseSucess = 666110,
		/// <summary>
		/// ResAppHorseInfo 666107 and ResStarUpFailed 666108 are declared after 666109 and 666110,
		/// so declaration order does not follow value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ResAppHorseInfo", Value=666107)]
		ResAppHorseInfo = 666107,
		[global::ProtoBuf.ProtoEnum(Name=@"ResStarUpFailed", Value=666108)]
		ResStarUpFailed = 666108,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCollectFashion", Value=666208)]
		ReqCollectFashion = 666208,
		[global::ProtoBuf.ProtoEnum(Name=@"ResCollectFashion", Value=666111)]
		ResCollectFashion = 666111,
        [global::ProtoBuf.ProtoEnum(Name=@"ResCollectFashionSucess", Value=666112)]
        ResCollectFashionSucess = 666112
	}
	
}
