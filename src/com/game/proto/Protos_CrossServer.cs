/*
 * Assigns numeric codes to cross-server entries as a protobuf-net contract enum, each ProtoEnum
 * Name and Value mirroring its member. Req-named members use 3302xx and Res-named members use
 * 3301xx. NP- and PN-prefixed members are split between 3301xx and 3303xx.
 */
namespace com.game.proto { 
	[global::ProtoBuf.ProtoContract(Name=@"Protos_CrossServer")]
	public enum Protos_CrossServer
	{	
		/// <summary>
		/// Last digits do not always line up within a pair: ReqCrossServer is 330201 but
		/// ResCrossServer is 330102, so one code cannot be computed from the other.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCrossServer", Value=330201)]
		ReqCrossServer = 330201,
		[global::ProtoBuf.ProtoEnum(Name=@"ResCrossServer", Value=330102)]
		ResCrossServer = 330102,
		[global::ProtoBuf.ProtoEnum(Name=@"NPCrossServer", Value=330106)]
		NPCrossServer = 330106,
		[global::ProtoBuf.ProtoEnum(Name=@"PNCrossServer", Value=330306)]
		PNCrossServer = 330306,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqQuitCrossServer", Value=330203)]
		ReqQuitCrossServer = 330203,
		[global::ProtoBuf.ProtoEnum(Name=@"ResQuitCrossServer", Value=330103)]
		ResQuitCrossServer = 330103,
		[global::ProtoBuf.ProtoEnum(Name=@"ResEnterPublicServer", Value=330105)]
		ResEnterPublicServer = 330105,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCrossServerLogin", Value=330207)]
		ReqCrossServerLogin = 330207,
		[global::ProtoBuf.ProtoEnum(Name=@"ResCrossServerLogin", Value=330107)]
		ResCrossServerLogin = 330107,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqBackNormalServerLogin", Value=330204)]
		ReqBackNormalServerLogin = 330204,
		[global::ProtoBuf.ProtoEnum(Name=@"ResBackNormalServerLogin", Value=330104)]
		ResBackNormalServerLogin = 330104,
		[global::ProtoBuf.ProtoEnum(Name=@"NPPlayerState", Value=330108)]
		NPPlayerState = 330108,
		[global::ProtoBuf.ProtoEnum(Name=@"PNPlayerState", Value=330308)]
		PNPlayerState = 330308,
		/// <summary>
		/// The NP/PN placement is reversed here: PNAddGoods takes 330109 and NPAddGoods takes
		/// 330309, unlike the two NP/PN pairs above.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"PNAddGoods", Value=330109)]
		PNAddGoods = 330109,
		[global::ProtoBuf.ProtoEnum(Name=@"NPAddGoods", Value=330309)]
		NPAddGoods = 330309
	}
	
}
