/*
 * Assigns fixed numeric codes to Req- and Res-named entries as a protobuf-net contract enum. In
 * every member the ProtoEnum Name equals the member name and the Value equals its constant. Codes
 * form two blocks: 111101–111132, all Res-named, and 2551xx/2552xx. In the second block Req-named
 * members mostly use 2552xx and Res-named members 2551xx. Values are unique but not contiguous,
 * and members are not sorted by value, so a member's position in the list implies nothing about
 * its number.
 */
namespace com.game.proto { 
	[global::ProtoBuf.ProtoContract(Name=@"Protos_Data")]
	public enum Protos_Data
	{	
        /// <summary>
        /// First block: each member from here to ResPlayerMagicStoneChange is numbered one above
        /// the previous, except that 111111 is skipped (ResLearnedSkill 111110 is followed by
        /// ResPlayerLevelUp 111112).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ResRoleBaseproperty", Value=111101)]
        ResRoleBaseproperty = 111101,
        [global::ProtoBuf.ProtoEnum(Name=@"ResRoleEquipentList", Value=111102)]
        ResRoleEquipentList = 111102,
        [global::ProtoBuf.ProtoEnum(Name=@"ResEnterMap", Value=111103)]
        ResEnterMap = 111103,
        [global::ProtoBuf.ProtoEnum(Name=@"ResRoundObjects", Value=111104)]
        ResRoundObjects = 111104,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerAttribute", Value=111105)]
        ResPlayerAttribute = 111105,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerMaxHpChange", Value=111106)]
        ResPlayerMaxHpChange = 111106,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerMaxMpChange", Value=111107)]
        ResPlayerMaxMpChange = 111107,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerHpChange", Value=111108)]
        ResPlayerHpChange = 111108,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerMpChange", Value=111109)]
        ResPlayerMpChange = 111109,
        [global::ProtoBuf.ProtoEnum(Name=@"ResLearnedSkill", Value=111110)]
        ResLearnedSkill = 111110,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerLevelUp", Value=111112)]
        ResPlayerLevelUp = 111112, 
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerExpChange", Value=111113)]
        ResPlayerExpChange = 111113,
		[global::ProtoBuf.ProtoEnum(Name=@"ResPlayerMoneyChange", Value=111114)]
		ResPlayerMoneyChange = 111114,
		/// <summary>
		/// Monster Hp, Mp, MaxHp and MaxMp codes run 111115–111118, apart from the player
		/// equivalents at 111106–111109.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ResMonsterHpChange", Value=111115)]
		ResMonsterHpChange = 111115,
		[global::ProtoBuf.ProtoEnum(Name=@"ResMonsterMpChange", Value=111116)]
		ResMonsterMpChange = 111116,
        [global::ProtoBuf.ProtoEnum(Name=@"ResMonsterMaxHpChange", Value=111117)]
		ResMonsterMaxHpChange = 111117,
        [global::ProtoBuf.ProtoEnum(Name=@"ResMonsterMaxMpChange", Value=111118)]
		ResMonsterMaxMpChange = 111118,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerAttributeChange", Value=111119)]
		ResPlayerAttributeChange = 111119,
		[global::ProtoBuf.ProtoEnum(Name=@"ResPlayerHotkeyOne", Value=111120)]
		ResPlayerHotkeyOne = 111120,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerSpeedChange", Value=111121)]
		ResPlayerSpeedChange = 111121,
        [global::ProtoBuf.ProtoEnum(Name=@"ResMonsterSpeedChange", Value=111122)]
		ResMonsterSpeedChange = 111122,
		[global::ProtoBuf.ProtoEnum(Name=@"ResPlayerPowerChange", Value=111123)]
		ResPlayerPowerChange = 111123,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerExperienceChange", Value=111124)]
		ResPlayerExperienceChange = 111124,
		[global::ProtoBuf.ProtoEnum(Name=@"ResArenaSkill", Value=111125)]
		ResArenaSkill = 111125,
		[global::ProtoBuf.ProtoEnum(Name=@"ResPlayerEssenceChange", Value=111126)]
		ResPlayerEssenceChange = 111126,
		[global::ProtoBuf.ProtoEnum(Name=@"ResPlayerExploitChange", Value=111127)]
		ResPlayerExploitChange = 111127,
		[global::ProtoBuf.ProtoEnum(Name=@"ResPlayerTowerintChange", Value=111128)]
		ResPlayerTowerintChange = 111128,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerEquimentLighting", Value=111129)]
		ResPlayerEquimentLighting = 111129,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerHonorValueChange", Value=111130)]
		ResPlayerHonorValueChange = 111130,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerLuckyStarChange", Value=111131)]
		ResPlayerLuckyStarChange = 111131,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerMagicStoneChange", Value=111132)]
		ResPlayerMagicStoneChange = 111132,
        /// <summary>
        /// Second block begins with the Req-named codes 255201–255208. No fixed offset links a
        /// request to its response: ReqUnlockBox is 255207 while ResUnlockBox is 255108.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ReqBackpackList", Value=255201)]
		ReqBackpackList = 255201,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqUseGoodBackpack", Value=255202)]
		ReqUseGoodBackpack = 255202,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqClearUpBackpack", Value=255203)]
		ReqClearUpBackpack = 255203,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqBackpackInStore", Value=255204)]
		ReqBackpackInStore = 255204,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqBackpackOutStore", Value=255205)]
		ReqBackpackOutStore = 255205,
        [global::ProtoBuf.ProtoEnum(Name=@"ReqPlayerRemoveEquip", Value=255206)]
		ReqPlayerRemoveEquip = 255206,
        [global::ProtoBuf.ProtoEnum(Name=@"ReqUnlockBox", Value=255207)]
		ReqUnlockBox = 255207,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqPickUp", Value=255208)]
		ReqPickUp = 255208,
        /// <summary>
        /// Res-named codes then run 255101–255110 in declaration order, with one Req-named member
        /// among them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ResBackpackList", Value=255101)]
        ResBackpackList = 255101,
        [global::ProtoBuf.ProtoEnum(Name=@"ResAddBackpack", Value=255102)]
        ResAddBackpack = 255102,
		[global::ProtoBuf.ProtoEnum(Name=@"ResPlayerUseGood", Value=255103)]
		ResPlayerUseGood = 255103,
		[global::ProtoBuf.ProtoEnum(Name=@"ResEquipmentGood", Value=255104)]
		ResEquipmentGood = 255104,
		[global::ProtoBuf.ProtoEnum(Name=@"ResRemoveBackpack", Value=255105)]
		ResRemoveBackpack = 255105,
		[global::ProtoBuf.ProtoEnum(Name=@"ResAmountChanged", Value=255106)]
		ResAmountChanged = 255106,
		/// <summary>
		/// Req-named, yet it takes 255107 inside the run the Res-named members use. Any check based
		/// on the 2551xx/2552xx split would therefore class it with the responses.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ReqPlayerHotkey", Value=255107)]
		ReqPlayerHotkey = 255107,
        [global::ProtoBuf.ProtoEnum(Name=@"ResUnlockBox", Value=255108)]
        ResUnlockBox = 255108,
        [global::ProtoBuf.ProtoEnum(Name=@"ResUnlockBoxSucess", Value=255109)]
        ResUnlockBoxSucess = 255109,
        [global::ProtoBuf.ProtoEnum(Name = @"ResChangeOtherEquiment", Value = 255110)]
		ResChangeOtherEquiment = 255110,
		/// <summary>
		/// From here some pairs differ by exactly 100 and others do not. ReqChangeMainModel 255214
		/// and ResChangeMainModel 255114 do, while ReqSelectPlayerAttribute 255209 and
		/// ResSelectPlayerAttribute 255111 do not.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ReqSelectPlayerAttribute", Value=255209)]
		ReqSelectPlayerAttribute = 255209,
		[global::ProtoBuf.ProtoEnum(Name=@"ResSelectPlayerAttribute", Value=255111)]
		ResSelectPlayerAttribute = 255111,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerStateChange", Value=255112)]
        ResPlayerStateChange = 255112,
        [global::ProtoBuf.ProtoEnum(Name=@"ResDiyerModel", Value=255113)]
        ResDiyerModel = 255113,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqChangeMainModel", Value=255214)]
		ReqChangeMainModel = 255214,
		[global::ProtoBuf.ProtoEnum(Name=@"ResChangeMainModel", Value=255114)]
		ResChangeMainModel = 255114,
        [global::ProtoBuf.ProtoEnum(Name=@"ResMonsterStateChange", Value=255115)]
        ResMonsterStateChange = 255115,
        [global::ProtoBuf.ProtoEnum(Name=@"ReqNpcClick", Value=255216)]
        ReqNpcClick = 255216,
        [global::ProtoBuf.ProtoEnum(Name=@"ReqBuyPower", Value=255217)]
        ReqBuyPower = 255217,      
        /// <summary>
        /// This and the next attribute drop the @ prefix. That makes no difference, because neither
        /// name contains an escape, so the verbatim and regular literals give the same text.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="ResBuyPower", Value=255117)]
        ResBuyPower=255117,
        [global::ProtoBuf.ProtoEnum(Name="ReqCanBuyPowerNum", Value=255218)]
        ReqCanBuyPowerNum=255218,
		[global::ProtoBuf.ProtoEnum(Name=@"ResCanBuyPowerNum", Value=255118)]
        ResCanBuyPowerNum=255118,
        [global::ProtoBuf.ProtoEnum(Name=@"ResUpdataRoundPlayerTrade", Value=255119)]
        ResUpdataRoundPlayerTrade=255119,
        [global::ProtoBuf.ProtoEnum(Name=@"ResChangeNpcInfo",Value=255120)]
        ResChangeNpcInfo=255120,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerWorshipInfo", Value=255121)]
        ResPlayerWorshipInfo=255121,
        [global::ProtoBuf.ProtoEnum(Name=@"ReqWorship",Value=255222)]
        ReqWorship=255222,
        [global::ProtoBuf.ProtoEnum(Name=@"ResWorshipUpInfo",Value=255122)]
        ResWorshipUpInfo=255122,
        [global::ProtoBuf.ProtoEnum(Name="ResRoundMonsterOwner",Value=255123)]
        ResRoundMonsterOwner = 255123,
        [global::ProtoBuf.ProtoEnum(Name=@"ReqShowGoods", Value=255224)]
        ReqShowGoods = 255224,
        [global::ProtoBuf.ProtoEnum(Name=@"ResShowGoods", Value=255124)]
        ResShowGoods = 255124,
        /// <summary>
        /// ReqSetShowFashion 255225 has no Res-named partner here, and 255125 is not used.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ReqSetShowFashion", Value=255225)]
        ReqSetShowFashion = 255225,
        [global::ProtoBuf.ProtoEnum(Name=@"ReqPlayerItemIllusion", Value=255226)]
        ReqPlayerItemIllusion = 255226,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerItemIllusion", Value=255126)]
        ResPlayerItemIllusion = 255126,
        [global::ProtoBuf.ProtoEnum(Name=@"ReqPlayerRetItemIllusion", Value=255227)]
        ReqPlayerRetItemIllusion = 255227,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPlayerRetItemIllusion", Value=255127)]
        ResPlayerRetItemIllusion = 255127,
       [global::ProtoBuf.ProtoEnum(Name=@"ResBandStateChange", Value=255128)]
        ResBandStateChange = 255128, 
        /// <summary>
        /// ReqSplitGoodsItem 255229 likewise has no partner, and 255129 is unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ReqSplitGoodsItem", Value=255229)]
        ReqSplitGoodsItem = 255229,
        [global::ProtoBuf.ProtoEnum(Name=@"ResPushRolls", Value= 255130)]
        ResPushRolls = 255130,
        /// <summary>
        /// ReqRoll 255231 and ResRoll 255131 share their last two digits and differ by 100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ReqRoll", Value= 255231)]
        ReqRoll = 255231,
        [global::ProtoBuf.ProtoEnum(Name=@"ResRoll", Value= 255131)]
        ResRoll = 255131,
        /// <summary>
        /// Last member, with no trailing comma: appending one needs a comma here. C# accepts two
        /// enum members with the same value without complaint, so a new code has to be checked by
        /// hand against every value above.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ReqBackpackOutStoreAll", Value= 255232)]
        ReqBackpackOutStoreAll = 255232
	}
	
}
