/*
 * Assigns numeric codes to fight-related entries as a protobuf-net contract enum, each ProtoEnum
 * Name and Value matching its member. Req-named members take 300201–300207 and Res-named members
 * take 300101–300121. The two runs are numbered independently, so there is no fixed offset between
 * a request and a similarly named response.
 */
namespace com.game.proto { 
	[global::ProtoBuf.ProtoContract(Name=@"Protos_Fight")]
	public enum Protos_Fight
	{	
		/// <summary>
		/// Neither ReqUseSkill nor ReqAIUseSkill has a member named ResUseSkill. The Res members
		/// are declared out of value order: ResBeginSkillFail 300107 comes before ResLearnSkill
		/// 300102.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ReqUseSkill", Value=300201)]
		ReqUseSkill = 300201,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqLearnSkill", Value=300202)]
		ReqLearnSkill = 300202,
		[global::ProtoBuf.ProtoEnum(Name=@"ResBeginSkill", Value=300101)]
		ResBeginSkill = 300101,
		[global::ProtoBuf.ProtoEnum(Name=@"ResBeginSkillFail", Value=300107)]
		ResBeginSkillFail = 300107,
		[global::ProtoBuf.ProtoEnum(Name=@"ResLearnSkill", Value=300102)]
		ResLearnSkill = 300102,
		/// <summary>
		/// The values 300104 and 300105 are not used between ResSkillHurtResult 300103 and
		/// ResEffectChange 300106.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ResSkillHurtResult", Value=300103)]
		ResSkillHurtResult = 300103,
		[global::ProtoBuf.ProtoEnum(Name=@"ResEffectChange", Value=300106)]
		ResEffectChange = 300106,
		[global::ProtoBuf.ProtoEnum(Name=@"ResMonsterDie", Value=300108)]
		ResMonsterDie = 300108,
		[global::ProtoBuf.ProtoEnum(Name=@"ResPlayerDie", Value=300109)]
		ResPlayerDie = 300109,
		/// <summary>
		/// ReqRevive 300203 sits beside ResPlayerRelive 300110, another sign that the Req and Res
		/// runs advance separately.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ReqRevive", Value=300203)]
		ReqRevive = 300203,
		[global::ProtoBuf.ProtoEnum(Name=@"ResPlayerRelive", Value=300110)]
		ResPlayerRelive = 300110,
		[global::ProtoBuf.ProtoEnum(Name=@"ResStopGather", Value=300111)]
		ResStopGather = 300111,
		[global::ProtoBuf.ProtoEnum(Name=@"ResProgressBar", Value=300112)]
		ResProgressBar = 300112,
		[global::ProtoBuf.ProtoEnum(Name=@"ResAddBuff", Value=300113)]
		ResAddBuff = 300113,
		[global::ProtoBuf.ProtoEnum(Name=@"ResChangeBuff", Value=300114)]
		ResChangeBuff = 300114,
		[global::ProtoBuf.ProtoEnum(Name=@"ResRemoveBuff", Value=300115)]
		ResRemoveBuff = 300115,
		[global::ProtoBuf.ProtoEnum(Name=@"ResObjectTranslate", Value=300116)]
		ResObjectTranslate = 300116,
		[global::ProtoBuf.ProtoEnum(Name=@"ResActionDisruption", Value=300117)]
		ResActionDisruption = 300117,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqChangePKState", Value=300204)]
		ReqChangePKState = 300204,
		[global::ProtoBuf.ProtoEnum(Name=@"ResChangePKState", Value=300118)]
		ResChangePKState = 300118,
		[global::ProtoBuf.ProtoEnum(Name=@"ResChangeModel", Value=300119)]
		ResChangeModel = 300119,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqAIUseSkill", Value=300205)]
		ReqAIUseSkill = 300205,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqBounty", Value=300206)]
		ReqBounty = 300206,
		[global::ProtoBuf.ProtoEnum(Name=@"ResBounty", Value=300120)]
		ResBounty = 300120,
        /// <summary>
        /// ReqPubBounty 300207 and ResPubBounty 300121 are the highest codes in each run; a new
        /// member must take a value not used above.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ReqPubBounty", Value=300207)]
        ReqPubBounty = 300207,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPubBounty", Value=300121)]
        ResPubBounty = 300121
	}
	
}
