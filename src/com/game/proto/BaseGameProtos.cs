/*
 * Declares protobuf-net enums, most holding six-digit codes whose member names mark them as
 * requests (Req) or responses (Res), grouped one enum per feature, plus three small enums
 * (relation, shop and task types) with values from 1 up. Each ProtoEnum attribute repeats the
 * member's C# name and value. protobuf-net writes the integer value, so peers match on the number,
 * not the name. Nothing here holds state or runs logic: other code casts, compares or switches on
 * these values. Renumbering a member breaks agreement with any peer still using the old number,
 * and renaming one should change the attribute's Name too.
 */
namespace com.game.proto
{

  /// <summary>
  /// In this enum, requests sit in 8202xx and responses in 8201xx, and where a request has a
  /// response they share the last two digits. For example, ReqSendMail 820218 pairs with
  /// ResRecordSendMail 820118, and ReqDeleteMail 820220 pairs with ResRecoedDeleteMail 820120. The
  /// pairing is not guaranteed: ReqReadMail 820219 has no 820119 here.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_Mail")]
  public enum Protos_Mail
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ReqSendMail", Value=820218)]
    ReqSendMail = 820218,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResRecordSendMail", Value=820118)]
    ResRecordSendMail = 820118,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqReadMail", Value=820219)]
    ReqReadMail = 820219,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqDeleteMail", Value=820220)]
    ReqDeleteMail = 820220,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResRecoedDeleteMail", Value=820120)]
    ResRecoedDeleteMail = 820120,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqMailGoods", Value=820221)]
    ReqMailGoods = 820221,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResRemoveMaillGoods", Value=820121)]
    ResRemoveMaillGoods = 820121,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResUpdateMail", Value=820122)]
    ResUpdateMail = 820122,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResMailList", Value=820123)]
    ResMailList = 820123,
          
    /// <summary>
    /// This is the last member and has no trailing comma, so a new member added below it needs one.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ResAddMail", Value=820124)]
    ResAddMail = 820124
  }
  /// <summary>
  /// This enum has the same layout as the mail codes: each of the four requests, 845201 to 845204,
  /// has a response 100 lower. For example, ReqGetMeditationRaward 845203 pairs with
  /// ResGetMeditationRaward 845103.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_Meditation")]
  public enum Protos_Meditation
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ReqStartMeditation", Value=845201)]
    ReqStartMeditation = 845201,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResStartMeditation", Value=845101)]
    ResStartMeditation = 845101,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqStopMeditation", Value=845202)]
    ReqStopMeditation = 845202,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResStopMeditation", Value=845102)]
    ResStopMeditation = 845102,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqGetMeditationRaward", Value=845203)]
    ReqGetMeditationRaward = 845203,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResGetMeditationRaward", Value=845103)]
    ResGetMeditationRaward = 845103,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqMeditationTimers", Value=845204)]
    ReqMeditationTimers = 845204,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResMeditationTimers", Value=845104)]
    ResMeditationTimers = 845104
  }
  /// <summary>
  /// The digit layout is not consistent in this enum. The first requests, ReqShapeMove through
  /// ReqTouchMove, use 115101 to 115103, and their responses use 115201 to 115203. From
  /// ReqUseTransfe 115209 on, requests use 1152xx and responses 1151xx. Direction must therefore
  /// come from the member, not from arithmetic on the value.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_Move")]
  public enum Protos_Move
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ReqShapeMove", Value=115101)]
    ReqShapeMove = 115101,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqShapeMoveStop", Value=115102)]
    ReqShapeMoveStop = 115102,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqTouchMove", Value=115103)]
    ReqTouchMove = 115103,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResShapeMove", Value=115201)]
    ResShapeMove = 115201,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResStopMove", Value=115202)]
    ResStopMove = 115202,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResTouchMove", Value=115203)]
    ResTouchMove = 115203,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResBlockDown", Value=115204)]
    ResBlockDown = 115204,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResShapeTeleport", Value=115205)]
    ResShapeTeleport = 115205,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResFeceMove", Value=115206)]
    ResFeceMove = 115206,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResMonsterMove", Value=115207)]
    ResMonsterMove = 115207,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResChangeMap", Value=115208)]
    ResChangeMap = 115208,
          
    /// <summary>
    /// ReqEnterMap is a request placed in the 1151xx block, between responses such as
    /// ResChangeMapFailed 115105.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ReqEnterMap", Value=115104)]
    ReqEnterMap = 115104,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResChangeMapFailed", Value=115105)]
    ResChangeMapFailed = 115105,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResChangePosition", Value=115106)]
    ResChangePosition = 115106,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqUseTransfe", Value=115209)]
    ReqUseTransfe = 115209,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqUseFly", Value=115210)]
    ReqUseFly = 115210,
          
    /// <summary>
    /// ReqSyncPos 115211 and ResSyncPos 115111 differ by exactly 100, the offset that most pairs in
    /// the later part of this enum use.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ReqSyncPos", Value=115211)]
    ReqSyncPos = 115211,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResSyncPos", Value=115111)]
    ResSyncPos = 115111,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqChangeDir", Value=115212)]
    ReqChangeDir = 115212,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResChangeDir", Value=115112)]
    ResChangeDir = 115112,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqMapLines", Value=115213)]
    ReqMapLines = 115213,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResMapLines", Value=115113)]
    ResMapLines = 115113,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqChangeLine", Value=115214)]
    ReqChangeLine = 115214,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResChangeLineError", Value=115114)]
    ResChangeLineError = 115114,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqBlockCheck", Value=115215)]
    ReqBlockCheck = 115215,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqAITouchMove", Value=115216)]
    ReqAITouchMove = 115216,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqAIStopMove", Value=115217)]
    ReqAIStopMove = 115217,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqBackCity", Value=115218)]
    ReqBackCity = 115218,
          
    /// <summary>
    /// The Y-axis sync pair follows the same offset: 115219 minus 100 gives ResSyncPosY 115119.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ReqSyncPosY", Value=115219)]
    ReqSyncPosY = 115219,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResSyncPosY", Value=115119)]
    ResSyncPosY = 115119
  }
  /// <summary>
  /// This enum has only responses, 130200 to 130202, and no request codes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_OutSideBoss")]
  public enum Protos_OutSideBoss
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ResOutSideBossAllRefush", Value=130200)]
    ResOutSideBossAllRefush = 130200,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResOutSideBossKilled", Value=130201)]
    ResOutSideBossKilled = 130201,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResOutSideBossRefush", Value=130202)]
    ResOutSideBossRefush = 130202
  }
  /// <summary>
  /// Only ReqPeakLevelInfos 883201 has a response here, ResPeakLevelInfos 883101. ReqPeakWash and
  /// ReqAddProperty have no response codes in this enum.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_PeakLevel")]
  public enum Protos_PeakLevel
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ReqPeakLevelInfos", Value=883201)]
    ReqPeakLevelInfos = 883201,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResPeakLevelInfos", Value=883101)]
    ResPeakLevelInfos = 883101,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqPeakWash", Value=883202)]
    ReqPeakWash = 883202,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqAddProperty", Value=883203)]
    ReqAddProperty = 883203
  }
  /// <summary>
  /// Only one pair: the request 900201 sits 100 above its response 900101.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_Rank")]
  public enum Protos_Rank
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ReqRankInfo", Value=900201)]
    ReqRankInfo = 900201,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResRankInfo", Value=900101)]
    ResRankInfo = 900101
  }
  /// <summary>
  /// Member names use two-letter prefixes in place of Req or Res. The two codes share their last
  /// two digits and differ by 100: GDRegisterData 111101 and DGRegisterData 111201.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_RegisterData")]
  public enum Protos_RegisterData
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"GDRegisterData", Value=111101)]
    GDRegisterData = 111101,
          
    [global::ProtoBuf.ProtoEnum(Name=@"DGRegisterData", Value=111201)]
    DGRegisterData = 111201
  }
  /// <summary>
  /// Partners swap their prefix letters and differ by 100. GLRegisterLogin 110101 pairs with
  /// LGRegisterLogin 110201, and DLRegisterLogin 110102 pairs with LDRegisterLogin 110202.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_RegisterLogin")]
  public enum Protos_RegisterLogin
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"GLRegisterLogin", Value=110101)]
    GLRegisterLogin = 110101,
          
    [global::ProtoBuf.ProtoEnum(Name=@"LGRegisterLogin", Value=110201)]
    LGRegisterLogin = 110201,
          
    [global::ProtoBuf.ProtoEnum(Name=@"DLRegisterLogin", Value=110102)]
    DLRegisterLogin = 110102,
          
    [global::ProtoBuf.ProtoEnum(Name=@"LDRegisterLogin", Value=110202)]
    LDRegisterLogin = 110202
  }
  /// <summary>
  /// These are small values from 1 to 6, not six-digit codes. They overlap numerically with
  /// ShopType and taskType, so a bare int cannot show which of these enums it came from. Keep the
  /// enum type with the value.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_RelationType")]
  public enum Protos_RelationType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Friend", Value=1)]
    Relation_Friend = 1,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Blacklist", Value=2)]
    Relation_Blacklist = 2,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Personalenemy", Value=3)]
    Relation_Personalenemy = 3,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Team", Value=4)]
    Relation_Team = 4,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_TeamLeaderSwitch", Value=5)]
    Relation_TeamLeaderSwitch = 5,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_TeamUpdate", Value=6)]
    Relation_TeamUpdate = 6
  }
  /// <summary>
  /// Three request/response pairs, with requests in 8012xx and responses in 8011xx sharing the last
  /// digits. ResShopres 801110 has no request.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_Shop")]
  public enum Protos_Shop
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ReqShopData", Value=801201)]
    ReqShopData = 801201,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResShopData", Value=801101)]
    ResShopData = 801101,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqShopBuy", Value=801202)]
    ReqShopBuy = 801202,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResShopBuy", Value=801102)]
    ResShopBuy = 801102,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqShopSale", Value=801203)]
    ReqShopSale = 801203,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResShopSale", Value=801103)]
    ResShopSale = 801103,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResShopres", Value=801110)]
    ResShopres = 801110
  }
  /// <summary>
  /// ReqDailyTasks, ReqGuildTasks and ReqDailyTasksRefresh use 2342xx, while every other member
  /// uses 123xxx. Dividing by 1000 does not give one group for this enum: 234204 / 1000 = 234, but
  /// 123201 / 1000 = 123.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_Task")]
  public enum Protos_Task
  {
    
    /// <summary>
    /// ResTaskList has the lowest code in the enum, 123100, and no request partner.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ResTaskList", Value=123100)]
    ResTaskList = 123100,
          
    /// <summary>
    /// Last digits do not pair reliably here. ReqTaskFinsh 123201 answers with ResTaskFinsh 123102,
    /// and ReqTaskAccept 123202 with ResTaskAccept 123104. Only ReqReputationInfo 123209 and
    /// ResReputationInfo 123109 follow the 100 offset.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ReqTaskFinsh", Value=123201)]
    ReqTaskFinsh = 123201,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResTaskFinsh", Value=123102)]
    ResTaskFinsh = 123102,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResTaskChange", Value=123103)]
    ResTaskChange = 123103,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResTaskAccept", Value=123104)]
    ResTaskAccept = 123104,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResNpcServices", Value=123105)]
    ResNpcServices = 123105,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResTaskCanAccept", Value=123106)]
    ResTaskCanAccept = 123106,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqTaskAccept", Value=123202)]
    ReqTaskAccept = 123202,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqTaskGiveUp", Value=123203)]
    ReqTaskGiveUp = 123203,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResTaskGiveUp", Value=123107)]
    ResTaskGiveUp = 123107,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqDailyTasks", Value=234204)]
    ReqDailyTasks = 234204,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqGuildTasks", Value=234205)]
    ReqGuildTasks = 234205,
          
    /// <summary>
    /// ReqDailyTasksRefresh 234206 sits in the 2342xx block, but its response,
    /// ResDailyTasksRefresh, is 123108 in the 1231xx block.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ReqDailyTasksRefresh", Value=234206)]
    ReqDailyTasksRefresh = 234206,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResDailyTasksRefresh", Value=123108)]
    ResDailyTasksRefresh = 123108,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqReputationInfo", Value=123209)]
    ReqReputationInfo = 123209,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResReputationInfo", Value=123109)]
    ResReputationInfo = 123109
  }
  /// <summary>
  /// This enum has the same layout as the mail codes: ResTest 910101 sits 100 below ReqTest 910201.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_Test")]
  public enum Protos_Test
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ResTest", Value=910101)]
    ResTest = 910101,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqTest", Value=910201)]
    ReqTest = 910201
  }
  /// <summary>
  /// The titles, show/hide and achievement pairs match by last digit with a 100 offset, for example
  /// ReqAchs 830203 and ResAchs 830103. ResAchChange 830104 and ResRemoveTitle 830108 have no
  /// request.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_Title")]
  public enum Protos_Title
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ReqTitles", Value=830201)]
    ReqTitles = 830201,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResTitles", Value=830101)]
    ResTitles = 830101,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqShowOrHideTitle", Value=830202)]
    ReqShowOrHideTitle = 830202,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResShowOrHideTitle", Value=830102)]
    ResShowOrHideTitle = 830102,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqAchs", Value=830203)]
    ReqAchs = 830203,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResAchs", Value=830103)]
    ResAchs = 830103,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResAchChange", Value=830104)]
    ResAchChange = 830104,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqAchAward", Value=830205)]
    ReqAchAward = 830205,
          
    /// <summary>
    /// The dynamics codes break the digit match: ReqDyns 830206 pairs by name with ResDyns 830105,
    /// while ReqDynAward 830207 matches ResDynAward 830107.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ReqDyns", Value=830206)]
    ReqDyns = 830206,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResDyns", Value=830105)]
    ResDyns = 830105,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqDynAward", Value=830207)]
    ReqDynAward = 830207,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResDynAward", Value=830107)]
    ResDynAward = 830107,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResRemoveTitle", Value=830108)]
    ResRemoveTitle = 830108
  }
  /// <summary>
  /// ResRechargeEnd 840102 and ResVIPUpLevel 840103 have no request. The remaining three pairs use
  /// 8402xx for requests and 8401xx for responses with matching last digits.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_VIP")]
  public enum Protos_VIP
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ResRechargeEnd", Value=840102)]
    ResRechargeEnd = 840102,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResVIPUpLevel", Value=840103)]
    ResVIPUpLevel = 840103,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqVIPInfo", Value=840204)]
    ReqVIPInfo = 840204,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResVIPInfo", Value=840104)]
    ResVIPInfo = 840104,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqReward", Value=840205)]
    ReqReward = 840205,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResReward", Value=840105)]
    ResReward = 840105,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqViptransmit", Value=840206)]
    ReqViptransmit = 840206,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResViptransmit", Value=840106)]
    ResViptransmit = 840106
  }
  /// <summary>
  /// The pairs use even last digits, 02, 04, 06 and 08, with requests at 7772xx and responses at
  /// 7771xx. ResInitWelfare 777110 has no request.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_Welfare")]
  public enum Protos_Welfare
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ReqOnlineWelfare", Value=777202)]
    ReqOnlineWelfare = 777202,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResOnlineWelfare", Value=777102)]
    ResOnlineWelfare = 777102,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqAddupWelfare", Value=777204)]
    ReqAddupWelfare = 777204,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResAddupWelfare", Value=777104)]
    ResAddupWelfare = 777104,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqContinuousWelfare", Value=777206)]
    ReqContinuousWelfare = 777206,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResContinuousWelfare", Value=777106)]
    ResContinuousWelfare = 777106,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqGetWelfare", Value=777208)]
    ReqGetWelfare = 777208,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResGetWelfare", Value=777108)]
    ResGetWelfare = 777108,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResInitWelfare", Value=777110)]
    ResInitWelfare = 777110
  }
  /// <summary>
  /// This enum is the reverse of the mail layout: requests mostly use 1281xx and responses 1282xx,
  /// with matching last digits. For example, ReqZoneInfo 128101 pairs with ResZoneInfo 128201, and
  /// ReqSweepZone 128162 with ResSweepZone 128262.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Protos_Zone")]
  public enum Protos_Zone
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ReqZoneInfo", Value=128101)]
    ReqZoneInfo = 128101,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResZoneInfo", Value=128201)]
    ResZoneInfo = 128201,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqZoneSignup", Value=128102)]
    ReqZoneSignup = 128102,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResZoneSignup", Value=128202)]
    ResZoneSignup = 128202,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqZoneCancelSignup", Value=128103)]
    ReqZoneCancelSignup = 128103,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResZoneCancelSignup", Value=128203)]
    ResZoneCancelSignup = 128203,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqEnterZone", Value=128105)]
    ReqEnterZone = 128105,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResEnterZone", Value=128205)]
    ResEnterZone = 128205,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqOutZone", Value=128106)]
    ReqOutZone = 128106,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResZoneChange", Value=128207)]
    ResZoneChange = 128207,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqSelectAward", Value=128110)]
    ReqSelectAward = 128110,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResSelectAward", Value=128210)]
    ResSelectAward = 128210,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResZoneTimer", Value=128211)]
    ResZoneTimer = 128211,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResZoneTimeLife", Value=128212)]
    ResZoneTimeLife = 128212,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResCanEnterZone", Value=128213)]
    ResCanEnterZone = 128213,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResShowZoneReward", Value=128214)]
    ResShowZoneReward = 128214,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqZoneLottery", Value=128115)]
    ReqZoneLottery = 128115,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResZoneLottery", Value=128215)]
    ResZoneLottery = 128215,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqZoneLotteryClose", Value=128116)]
    ReqZoneLotteryClose = 128116,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResZoneLotteryClose", Value=128216)]
    ResZoneLotteryClose = 128216,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqZoneActivities", Value=128117)]
    ReqZoneActivities = 128117,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResZoneActivities", Value=128217)]
    ResZoneActivities = 128217,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResActivitiesCounts", Value=128218)]
    ResActivitiesCounts = 128218,
          
    /// <summary>
    /// ResWorldBossHurtRank 128221 and ReqWorldBossExit 128122 differ in their last digits, so they
    /// are not a digit-matched pair.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ResWorldBossHurtRank", Value=128221)]
    ResWorldBossHurtRank = 128221,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqWorldBossExit", Value=128122)]
    ReqWorldBossExit = 128122,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqEnterGuildZone", Value=128123)]
    ReqEnterGuildZone = 128123,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqCallBoss", Value=128124)]
    ReqCallBoss = 128124,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqShowBossList", Value=128125)]
    ReqShowBossList = 128125,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResShowBossList", Value=128222)]
    ResShowBossList = 128222,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResActivitiesTime", Value=128231)]
    ResActivitiesTime = 128231,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqCheckSweepZone", Value=128161)]
    ReqCheckSweepZone = 128161,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResCheckSweepZone", Value=128261)]
    ResCheckSweepZone = 128261,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqSweepZone", Value=128162)]
    ReqSweepZone = 128162,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResSweepZone", Value=128262)]
    ResSweepZone = 128262,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqZoneStars", Value=128163)]
    ReqZoneStars = 128163,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResZoneStars", Value=128263)]
    ResZoneStars = 128263,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqActiveCallBackInfo", Value=128164)]
    ReqActiveCallBackInfo = 128164,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResActiveCallBackInfo", Value=128264)]
    ResActiveCallBackInfo = 128264,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqActiveCallBack", Value=128165)]
    ReqActiveCallBack = 128165,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResActiveCallBack", Value=128265)]
    ResActiveCallBack = 128265,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqSweepZoneTower", Value=128166)]
    ReqSweepZoneTower = 128166,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResSweepZoneTower", Value=128266)]
    ResSweepZoneTower = 128266,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqSweepTowerInfo", Value=128167)]
    ReqSweepTowerInfo = 128167,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResSweepTowerInfo", Value=128267)]
    ResSweepTowerInfo = 128267,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqSweepTowerBuff", Value=128168)]
    ReqSweepTowerBuff = 128168,
          
    /// <summary>
    /// ResUpTowerNum 128269 and ResTowerEndReword 128270 are responses with no request carrying the
    /// same last digits.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ResUpTowerNum", Value=128269)]
    ResUpTowerNum = 128269,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResTowerEndReword", Value=128270)]
    ResTowerEndReword = 128270,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqNextTower", Value=128171)]
    ReqNextTower = 128171,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqJoinZoneQueue", Value=128172)]
    ReqJoinZoneQueue = 128172,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqActivityInfo", Value=128173)]
    ReqActivityInfo = 128173,
          
    /// <summary>
    /// From here to the end, the requests ReqTransfeToZone, ReqOutBloodStone, ReqTranslateZone and
    /// ReqJoinTeamZone use the 1282xx block. The response ResBloodStoneTimers uses 1281xx. The
    /// enum's usual digit layout does not hold for these members.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ReqTransfeToZone", Value=128275)]
    ReqTransfeToZone = 128275,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqOutBloodStone", Value=128276)]
    ReqOutBloodStone = 128276,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ResBloodStoneTimers", Value=128177)]
    ResBloodStoneTimers = 128177,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqTranslateZone", Value=128280)]
    ReqTranslateZone = 128280,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ReqJoinTeamZone", Value=128281)]
    ReqJoinTeamZone = 128281
  }
  /// <summary>
  /// Values run from 1 to 15 but are not declared in order: Retail 8 and SecretMall 10 come after
  /// MagicStoneShop 13. Declaration order does not affect values, and Enum.GetValues returns
  /// members sorted by value.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ShopType")]
  public enum ShopType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"NpcShop", Value=1)]
    NpcShop = 1,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Shop", Value=2)]
    Shop = 2,
          
    [global::ProtoBuf.ProtoEnum(Name=@"MyShop", Value=3)]
    MyShop = 3,
          
    [global::ProtoBuf.ProtoEnum(Name=@"GuildShop", Value=4)]
    GuildShop = 4,
          
    [global::ProtoBuf.ProtoEnum(Name=@"ExploitShop", Value=5)]
    ExploitShop = 5,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Essence", Value=6)]
    Essence = 6,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Integral", Value=7)]
    Integral = 7,
          
    [global::ProtoBuf.ProtoEnum(Name=@"RandomShop", Value=9)]
    RandomShop = 9,
          
    [global::ProtoBuf.ProtoEnum(Name=@"HonorValueShop", Value=11)]
    HonorValueShop = 11,
          
    [global::ProtoBuf.ProtoEnum(Name=@"LuckyStarShop", Value=12)]
    LuckyStarShop = 12,
          
    [global::ProtoBuf.ProtoEnum(Name=@"MagicStoneShop", Value=13)]
    MagicStoneShop = 13,
          
    /// <summary>
    /// Retail fills the gap between Integral 7 and RandomShop 9.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Retail", Value=8)]
    Retail = 8,
          
    [global::ProtoBuf.ProtoEnum(Name=@"SecretMall", Value=10)]
    SecretMall = 10,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Jungle", Value=14)]
    Jungle = 14,
          
    [global::ProtoBuf.ProtoEnum(Name=@"RelayNPC", Value=15)]
    RelayNPC = 15,
    /// <summary>
    /// Other names the shop windows use: Regular is the NPC shop (the buy dialog's plain shop), Guild and Trade the guild
    /// shop, Arena the exploit shop (the contest window asks for it), Mystery the random shop,
    /// GambleShop the lucky-star shop, Demons the magic-stone shop.
    /// </summary>
    Regular = NpcShop,
    /// <summary>
    /// Each alias has the same value as its target, so Guild, Trade and GuildShop are all 4 and
    /// compare equal. A switch with case labels for two names of one value will not compile.
    /// </summary>
    Guild = GuildShop,
    /// <summary>
    /// Because three names now share the value 4, Enum.ToString and Enum.GetName may return any one
    /// of them. Logging or display that shows the name of a shop type cannot count on getting the
    /// ProtoEnum name.
    /// </summary>
    Trade = GuildShop,
    /// <summary>
    /// Arena shares 5 with ExploitShop. Enum.GetValues yields one entry per member, so 5 appears
    /// twice and each aliased value appears more than once.
    /// </summary>
    Arena = ExploitShop,
    Mystery = RandomShop,
    GambleShop = LuckyStarShop,
    /// <summary>
    /// Aliases carry no ProtoEnum attribute, unlike the members above. Only the underlying number
    /// travels when they are used.
    /// </summary>
    Demons = MagicStoneShop
  }
  /// <summary>
  /// Values run from 1 to 11 with no gaps. Every member starts with Taskneed_ except
  /// Taskresume_goods 5.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"taskType")]
  public enum taskType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"Taskneed_goods", Value=1)]
    Taskneed_goods = 1,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Taskneed_killmonster", Value=2)]
    Taskneed_killmonster = 2,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Taskneed_gather", Value=3)]
    Taskneed_gather = 3,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Taskneed_achieve", Value=4)]
    Taskneed_achieve = 4,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Taskresume_goods", Value=5)]
    Taskresume_goods = 5,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Taskneed_usegoods", Value=6)]
    Taskneed_usegoods = 6,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Taskneed_strengthen", Value=7)]
    Taskneed_strengthen = 7,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Taskneed_refine", Value=8)]
    Taskneed_refine = 8,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Taskneed_punchhole", Value=9)]
    Taskneed_punchhole = 9,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Taskneed_compound", Value=10)]
    Taskneed_compound = 10,
          
    [global::ProtoBuf.ProtoEnum(Name=@"Taskneed_stone", Value=11)]
    Taskneed_stone = 11
  }

}
