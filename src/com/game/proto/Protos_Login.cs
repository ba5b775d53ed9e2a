/*
 * Collects numeric codes for login-related entries as a protobuf-net contract enum, each ProtoEnum
 * Name and Value mirroring its member. Three bands appear: 1101xx/1102xx for the first GL- and
 * LG-prefixed members, 1001xx/1002xx for the next Req/Res members, and 2001xx/2002xx for the rest.
 * Within the bands the fourth digit is mostly 1 for GL and Res names and 2 for LG and Req names.
 */
namespace com.game.proto { 
	[global::ProtoBuf.ProtoContract(Name=@"Protos_Login")]
	public enum Protos_Login
	{	
		/// <summary>
		/// GL and LG members match on their last two digits only in part: GLRegisterLogin 110101
		/// matches LGRegisterLogin 110201, but GLConnClose 110102 does not match LGConnClose
		/// 110203.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"GLRegisterLogin", Value=110101)]
		GLRegisterLogin = 110101,
		[global::ProtoBuf.ProtoEnum(Name=@"LGRegisterLogin", Value=110201)]
		LGRegisterLogin = 110201,
		[global::ProtoBuf.ProtoEnum(Name=@"LGLoadPlayer", Value=110202)]
		LGLoadPlayer = 110202,
		[global::ProtoBuf.ProtoEnum(Name=@"GLConnClose", Value=110102)]
		GLConnClose = 110102,
		[global::ProtoBuf.ProtoEnum(Name=@"LGConnClose", Value=110203)]
		LGConnClose = 110203,
		[global::ProtoBuf.ProtoEnum(Name=@"GLResSelect", Value=110103)]
		GLResSelect = 110103,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqSelectPlayer", Value=100204)]
		ReqSelectPlayer = 100204,
		[global::ProtoBuf.ProtoEnum(Name=@"ResSelectPlayer", Value=100107)]
		ResSelectPlayer = 100107,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqLoadFinish", Value=100207)]
		ReqLoadFinish = 100207,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCheckName", Value=100205)]
		ReqCheckName = 100205,
		[global::ProtoBuf.ProtoEnum(Name=@"ResCheckName", Value=100109)]
		ResCheckName = 100109,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCreateCharacter", Value=100206)]
		ReqCreateCharacter = 100206,
		[global::ProtoBuf.ProtoEnum(Name=@"ResCreateCharacterFailed", Value=100102)]
		ResCreateCharacterFailed = 100102,
		/// <summary>
		/// ReqHeartBeat 100210 and ResHeartBeat 100110 differ by exactly 100. Most other pairs in
		/// this band do not, for example ReqCheckName 100205 and ResCheckName 100109.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ReqHeartBeat", Value=100210)]
		ReqHeartBeat = 100210,
		[global::ProtoBuf.ProtoEnum(Name=@"ResHeartBeat", Value=100110)]
		ResHeartBeat = 100110,
		[global::ProtoBuf.ProtoEnum(Name=@"ResGameTimeTimerUser", Value=100111)]
		ResGameTimeTimerUser = 100111,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqDeletePlayer", Value=100211)]
    	ReqDeletePlayer = 100211,
		[global::ProtoBuf.ProtoEnum(Name=@"ResDeletePlayer", Value=100112)]
		ResDeletePlayer = 100112,
        [global::ProtoBuf.ProtoEnum(Name=@"ResServerInfos", Value=200101)]
		ResServerInfos = 200101,
        [global::ProtoBuf.ProtoEnum(Name=@"GLUpdateServerInfo", Value=200102)]
        GLUpdateServerInfo = 200102,
        /// <summary>
        /// These two attributes omit the @ prefix, which changes nothing because the names contain
        /// no escapes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqTokenLogin", Value = 200201)]
        ReqTokenLogin = 200201,
        [global::ProtoBuf.ProtoEnum(Name = "ResTokenLogin", Value = 200103)]
        ResTokenLogin = 200103,
		[global::ProtoBuf.ProtoEnum(Name=@"GLTokenCheck", Value=200104)]
        GLTokenCheck = 200104,
		/// <summary>
		/// LGTokenCheck takes 200105, with 1 as its fourth digit. That places it among the GL and
		/// Res codes, unlike LGRegisterLogin, LGConnClose and LGGlobBusiness, whose fourth digit is
		/// 2.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"LGTokenCheck", Value=200105)]
        LGTokenCheck = 200105,
		[global::ProtoBuf.ProtoEnum(Name=@"ResNeedRename", Value=200106)]
		ResNeedRename = 200106,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqRename", Value=200207)]
		ReqRename = 200207,
		/// <summary>
		/// ReqRename is 200207 but ResRename is 200117, so the response is not the request minus
		/// 100.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ResRename", Value=200117)]
		ResRename = 200117,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqBackToPlayerSelect", Value=200208)]
        ReqBackToPlayerSelect = 200208,
        [global::ProtoBuf.ProtoEnum(Name=@"ResHeartbeatUUID", Value=200118)]
        ResHeartbeatUUID = 200118,
        [global::ProtoBuf.ProtoEnum(Name=@"ReqReLogin", Value=200209)]
        ReqReLogin = 200209,
        /// <summary>
        /// The business members do keep the 100 offset: GLGlobBusiness 200110 with LGGlobBusiness
        /// 200210, and GLGlobBusinessAll 200111 with LGGlobBusinessAll 200211.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"GLGlobBusiness", Value=200110)]
        GLGlobBusiness = 200110,
        [global::ProtoBuf.ProtoEnum(Name=@"LGGlobBusiness", Value=200210)]
        LGGlobBusiness = 200210,
        [global::ProtoBuf.ProtoEnum(Name=@"GLGlobBusinessAll", Value=200111)]
        GLGlobBusinessAll = 200111,
        /// <summary>
        /// Last member, with no trailing comma; adding a member needs a comma here and a value
        /// unused by every code above.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"LGGlobBusinessAll", Value=200211)]
        LGGlobBusinessAll = 200211 
	}
	
}
