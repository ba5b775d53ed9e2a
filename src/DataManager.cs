/*
 * Central client data store. Init starts coroutines, and each one downloads an asset bundle from
 * an AssetManager URL, parses its XML TextAsset with MyXML into lookup tables and unloads the
 * bundle. The downloads run side by side, so a getter called before its table has arrived finds it
 * empty or at its default. Getters mostly scan a list or test a dictionary key, and answer a miss
 * with null, 0, -1 or an empty string, often after calling Helper.LogError. Server-fed session
 * state (storage, skills, battlefield scores, war areas, mounts, guides) sits beside the tables,
 * and ClaerPlayerData and the Clear methods reset it.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using Newtonsoft.Json;
using com.game.proto;
using Debug = UnityEngine.Debug;

public partial class DataManager : UnitySingleton<DataManager>, IManager
{

    /// <summary>
    /// Maps a skill id to a table of level to SkillModel. It stays null until LoadSkillConfig
    /// creates it, and every GetSkillByID overload reads it.
    /// </summary>
    public Dictionary<int, Dictionary<int, SkillModel>> SkillModelDic;

    //角色创建界面使用的模型 
    public CharacterModelSet characterCreateModelSet;

    //坐骑技能
    public int CurMountSkill = 0;

    //场景星级
    public Hashtable zoneStar;

    //充值平台
    public byte rechargePlatForm = 0;

    //活跃度数值
    public int curLivenessVaule = -1;

    public bool TradeWarSign = false;

    //我的抽奖表
    public LuckturnTableInfo myLuckDrawTable;
    
    //家族战
    public bool CityWarSign = false;

    /// <summary>
    /// Backing field for bNomalSkill.
    /// </summary>
    public bool bnoalSkill = true;

    //玩家愿意被吸收
    public int PlayerWantUse = 0;

    //右侧技能状态
    public bool rolleOneIsShow;
    public bool rollTwoIsShow;
    public bool rollThreeIsShow;

    /// <summary>
    /// ---story Action  --临时变量--
    /// </summary>
    public bool ShowDragBox = false;

    /// <summary>
    /// 是否是自动组队==是满人的
    /// </summary>
    public bool bBigTeam = false;

    /// <summary>
    /// 队长的ID
    /// </summary>
    public long teamLeaderID = 0L;

    /// <summary>
    /// 队伍UID
    /// </summary>
    public long teamID = 0L;

    /// <summary>
    /// 欢乐庆典副本消耗次数
    /// </summary>
    public int GoDuplicateTime = 0;

    public int TradeJoinCount = 0;
    
    public enum MATCHTYPE
    {
        NONE,
        ZONE,
        FIGHT,
    }

    /// <summary>
    /// Message box kinds for UIManager.ShowTip; MBT_OK, a plain message with nothing to confirm, is
    /// the plain tip kind 0.
    /// </summary>
    public static class MsgBoxType
    {
        public const int MBT_OK = 0;
    }
    
    //匹配类型
    public MATCHTYPE MatchType = MATCHTYPE.NONE;
    /// <summary>
    /// Unlocked storage slot count from the last ResBackpackListMessage; StorageIsFull compares
    /// StorageGoods.Count with it.
    /// </summary>
    public int MaxStorageNum = 0;
    /// <summary>
    /// Whole seconds derived from the server's millisecond value, or 0 once that moment has passed;
    /// ProtoBuf_DeserializeStorage sets it.
    /// </summary>
    public int nUnlockRemainTime = 0;

    //是否进入家族拍战场
    public int CurWarType = 0;

    //适配屏幕缩放值
    public float nowScale = 1.6f;

    //查看玩家
    public Player showplayerid = null;
    public bool isShowOtherPlayer = false;

    /// <summary>
    /// Set true only at the very end of LoadLanguageSet. A download error in any language file ends
    /// that coroutine early and leaves this false.
    /// </summary>
    public bool LoadingOver = false;

    /// <summary>
    /// Set true at the end of LoadLoadset, after the action, model, effect and icon tables are
    /// filled.
    /// </summary>
    private bool LoadingModSetOver = false;

    //任务状态列表
    public TaskValue TaskValueList = null;

    // 是否请求过礼物奖励
    public bool sendaskorglepay = false;
    // 是否已反序列化过活动数据
    public bool isDeserializeActiveDates = false;
    //节日活动数据
    public List<FestivalItem> FestivalInfos = new List<FestivalItem>();

    /// <summary>
    /// Absolute end time, in the same units as GameApp.ServerTime; it is written and read only
    /// through BloodStoneTime.
    /// </summary>
    private long bloodstonetime = 0;

    /// <summary>
    /// 幸运抽奖结果
    /// </summary>
    public Goods lotteryGoods = null;

    /// <summary>
    /// Absolute cooldown end time in ServerTime units, stored by the PublicCDTime setter.
    /// </summary>
    private long publiccdtime = 0;

    //是否进入斯卡纳尔
    private bool bScendLoad = false;

    //各系统等级限制
    public Dictionary<int, FunctionLimit> FunctionLimitIndex = new Dictionary<int, FunctionLimit>();

    /// <summary>
    /// When false, _FunctionCanUse lets every feature through without consulting
    /// FunctionLimitIndex.
    /// </summary>
    public bool bLimitFunction = true;

    /// <summary>
    /// The last SkillID that InitPlayerSkillList visited. It keeps its value between calls and is
    /// compared with each model's SkillID to end an inner loop.
    /// </summary>
    private int skillModelID = 0;

    /*   加性系统  */

    /// <summary>
    /// 强化表XML
    /// </summary>
    StrengthenConfig strengConfig = null;

    /// <summary>
    /// Scratch value LoadMountRideXML uses to time itself in milliseconds.
    /// </summary>
    private long countTime = 0;

    /// <summary>
    /// ZoneID to ZoneInfo, rebuilt by LoadZoneConfige; GetZoneInfoByID reads it and reports misses.
    /// </summary>
    public Dictionary<int, ZoneInfo> ZoneInfoConfig = new Dictionary<int, ZoneInfo>();
    /// <summary>
    /// The raw zone list, kept for GetZoneInfo's linear search; it holds the same ZoneInfo objects
    /// that ZoneInfoConfig indexes.
    /// </summary>
    private ZoneConfig zoneConfig;

    //战场
    public int AGroupSkillNum = 0;
    public int BGroupSkillNum = 0;

    /// <summary>
    /// Side resources set from ResBattleChangeInfoMessage in ChangeWarInfo and zeroed by
    /// ClearWarInfo, together with the two maxima below.
    /// </summary>
    public int groupAResource = 0;
    public int groupBResource = 0;
    public int groupAResourceMax = 0;
    public int groupBResourceMax = 0;

    public int WarLastTime = 0;

    public long WarStartTime = 0;

    public long tradewar_aid = 0;
    public long tradewar_bid = 0;

    public int DisTime = 0;

    public WantedConfig wantcon = null;

    public List<com.game.proto.LineInfo> lineInfoList = new List<com.game.proto.LineInfo>();

    /// <summary>
    /// Empties both chat lists. ClaerPlayerData also clears the same two lists.
    /// </summary>
    public void ClearChatData()
    {
        ChatList.Clear();
        ChatBottomList.Clear();
    }

    public bool bNomalSkill
    {
        get
        {
            return bnoalSkill;
        }
        set
        {
            bnoalSkill = value;
        }
    }

    #region---Player---
    /// <summary>
    /// Resets per-character session state in one call and re-enables touch movement. It also
    /// reaches into the other partial files through ClearTrade and ClearTeamData, and into
    /// UIManager's guide index. It does not clear FoeList, FoeAddList, StorageGoods,
    /// PlayerSkillIndex, teamPlayerPoint, WarInfoList or any loaded config table.
    /// </summary>
    public void ClaerPlayerData()
    {
        CanTouchMove = true;
        
        FriendList.Clear();
        FriendInvite.Clear();
        BlackList.Clear();
        MyMailList.Clear();
        ChatList.Clear();
        ChatBottomList.Clear();
        mianPlayerSkillIndex.Clear();
        mainPlayerSkillList.Clear();
        ClearTrade();
        ClearTeamData();
        UnitySingleton<UIManager>.Instance.ClearGuideIndex();
        WorldTips.Clear();
        BroadcastTip.Clear();
        // zoneStar has no initializer and may still be null here, hence the check.
        if (zoneStar != null)
            zoneStar.Clear();
        titleInfoDic.Clear();
        achInfoDic.Clear();
        onlineRewardInfoDic.Clear();
        thirtyRewardInfoDic.Clear();
        sevenRewardInfoDic.Clear();
        OutSideBossRefushInfo.Clear();
    }
    #endregion
    #region----Goods----

    /// <summary>
    /// Whenever MatchType is not NONE, shows language text 720268 through ShowTip kind 0 and
    /// returns true; with no match pending it returns false and shows nothing.
    /// </summary>
    public bool IsMatchType()
    {
        if (MatchType != MATCHTYPE.NONE)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, GetString(720268));
            return true;
        }
        return false;
    }

    /// <summary>
    /// Rebuilds StorageGoods from a full backpack message. The list is cleared, a Goods is built
    /// for each entry with its gridId as PackegPos, and each is added through AddStorageGoods,
    /// which refuses duplicate ids. The list is then sorted by position.
    /// </summary>
    public void ProtoBuf_DeserializeStorage(ResBackpackListMessage data)
    {
        /**
         *   解析序列化后的信息
         */
        MaxStorageNum = data.MaxStorageNumber;
        // UnlockRemainTime and ServerTime are both cut to whole seconds before they are compared.
        // Example: 5,000,500 ms becomes 5,000; with ServerTime at 4,900,000 ms (4,900 s) the value
        // stays 5,000, while at 5,000,000 ms or later it is reset to 0.
        nUnlockRemainTime = (int)(data.UnlockRemainTime / 1000);
        if (nUnlockRemainTime <= (int)(UnitySingleton<GameApp>.Instance.ServerTime / 1000))
        {
            nUnlockRemainTime = 0;
        }

        // Clearing first means any goods missing from the message disappear from storage.
        StorageGoods.Clear();
        int size = data.GoodList.Count;
        Helper.LogError("解锁格子数量:" + data.MaxStorageNumber);
        for (int i = 0; i < size; i++)
        {
            Goods goods = new Goods();

            goods.PackegPos = data.GoodList[i].gridId;
            goods.SetBaseInfo(data.GoodList[i]);

            AddStorageGoods(goods);

            goods = null;
        }
        SortStorage();
    }

    public bool StorageIsFull()
    {
        // True only when the count equals MaxStorageNum exactly; a count above it returns false.
        if (StorageGoods.Count == MaxStorageNum)
        {
            return true;
        }
        return false;
    }

    public Goods GetSGoods(long goodsid)
    {
        // Linear search by ID; null when no stored goods has it.
        for (int i = 0; i < StorageGoods.Count; i++)
        {
            if (StorageGoods[i].ID == goodsid)
            {
                return StorageGoods[i];
            }
        }
        return null;

    }

    public void AddStorageGoods(Goods goods)
    {
        // Duplicate ids are refused and passed to Helper.LogError, so StorageGoods holds each
        // goods ID at most once.
        if (GetSGoods(goods.ID) == null)
        {
            StorageGoods.Add(goods);
        }
        else
        {
            Helper.LogError("该物品已经存在,ID重复或者错误 " + goods.ID + "   " + goods.OrgName);
        }
    }

    public void DeleteStorageGoods(long goodsid)
    {
        // Removes only the first goods with this ID, which is the only one given AddStorageGoods'
        // duplicate check.
        for (int i = 0; i < StorageGoods.Count; i++)
        {
            if (StorageGoods[i].ID == goodsid)
            {
                StorageGoods.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// num is a byte, so Amount can only be set to 0 to 255 here. An unknown goodsid changes
    /// nothing.
    /// </summary>
    public void ChangeSGoodsNum(uint goodsid, byte num)
    {
        for (int i = 0; i < StorageGoods.Count; i++)
        {
            if (StorageGoods[i].ID == goodsid)
            {
                StorageGoods[i].Amount = num;
                break;
            }
        }
    }

    /// <summary>
    /// Changes PackegPos only and does not re-sort the list, so position order holds again only
    /// after SortStorage runs.
    /// </summary>
    public void ChangeGoodsPos(uint goodsid, int pos)
    {
        for (int i = 0; i < StorageGoods.Count; i++)
        {
            if (StorageGoods[i].ID == goodsid)
            {
                StorageGoods[i].PackegPos = pos;
                break;
            }
        }
    }

    public void SortStorage()
    {
        StorageGoods.Sort(ComperStoragePos);
    }

    private int ComperStoragePos(Goods a, Goods b)
    {
        // Ascending by PackegPos; 1 is returned when a's position is equal or greater. Example: 3
        // against 7 gives -1, so 3 sorts first.
        return a.PackegPos >= b.PackegPos ? 1 : -1;
    }
    #endregion
    #region---Mount----
    public com.game.proto.MountInfomation CurMountList = new com.game.proto.MountInfomation();
    public List<com.game.proto.MountEquipment> CurMountEquipmentList = new List<com.game.proto.MountEquipment>();

    /// <summary>
    /// Sets CurMountList.ID to 0 and empties the equipment list, keeping the same objects so
    /// references held elsewhere stay valid.
    /// </summary>
    public void ClearMount()
    {
        CurMountList.ID = 0;
        CurMountEquipmentList.Clear();
    }
    #endregion

    /// <summary>
    /// Map id to the monsters placed on that map. LoadMonsterDistribute builds it, and
    /// GetMapMonsterInfo is its only reader here.
    /// </summary>
    private Dictionary<int, List<MonsterDistribute>> MonsterDistributeInfo = new Dictionary<int, List<MonsterDistribute>>();

    /// <summary>
    /// Returns a new, filtered list on each call. An unknown map id gives an empty list after a
    /// Helper.LogError call, and entries whose MonsterBase cannot be found are dropped.
    /// </summary>
    public List<MonsterDistribute> GetMapMonsterInfo(int mapId)
    {
        List<MonsterDistribute> info = new List<MonsterDistribute>();

        if (MonsterDistributeInfo.ContainsKey(mapId))
        {
            for (int i = 0; i < MonsterDistributeInfo[mapId].Count; i++)
            {
                MonsterBase data = GetMonster(MonsterDistributeInfo[mapId][i].orgname);
                if (data != null)
                {
                    // A monster with a CheckShowByname is shown only when the main player's script
                    // value for that name equals CheckShowByvar. It is also shown when that value
                    // is empty and CheckShowByvar is "0". Example: value "", var "0" is shown;
                    // value "2", var "1" is hidden.
                    if (data.CheckShowByname != null && !string.IsNullOrEmpty(data.CheckShowByname))
                    {
                        string value = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetScriptDataValue(data.CheckShowByname);
                        if ((!string.IsNullOrEmpty(value) && value.Equals(data.CheckShowByvar)) || (string.IsNullOrEmpty(value) && data.CheckShowByvar.Equals("0")))
                        {
                            info.Add(MonsterDistributeInfo[mapId][i]);
                        }
                    }
                    else
                    {
                        info.Add(MonsterDistributeInfo[mapId][i]);
                    }

                }

            }
        }
        else
        {
            Helper.LogError("Not found this map ID:" + mapId);
        }

        return info;
    }

    /// <summary>
    /// Maps the five EOCCUPATION members to their language ids; any other value gives an empty
    /// string. GetOccString uses the same mapping with a byte argument.
    /// </summary>
    public string getOccName(int occ)
    {
        string name = string.Empty;
        switch ((EOCCUPATION)occ)
        {
            case EOCCUPATION.OC_BERSERKER:
                name = UnitySingleton<DataManager>.Instance.GetString(610009);
                break;
            case EOCCUPATION.OC_ASSASSIN:
                name = UnitySingleton<DataManager>.Instance.GetString(610010);
                break;
            case EOCCUPATION.OC_MAGE:
                name = UnitySingleton<DataManager>.Instance.GetString(610011);
                break;
            case EOCCUPATION.OC_MADWARRIOR:
                name = UnitySingleton<DataManager>.Instance.GetString(610013);
                break;
            case EOCCUPATION.OC_SHAMAN:
                name = UnitySingleton<DataManager>.Instance.GetString(610012);
                break;
        }
        return name;
    }

    /// <summary>
    /// The comparison LoadMonsterDistribute sorts each map's list with; it is built from
    /// string.Compare of the two IconName values.
    /// </summary>
    private int ComperFountion(MonsterDistribute a, MonsterDistribute b)
    {
        return string.Compare(a.IconName, b.IconName) != 1 ? 1 : -1;
    }
    #region ---随身药水相关---

    public long BloodStoneTime
    {
        get
        {
            // The getter gives the remaining time divided by 1000, which goes negative once the
            // end has passed. The setter takes a duration and stores the absolute end. Example:
            // set 30000 at ServerTime 1,000,000, which stores 1,030,000; reading at ServerTime
            // 1,010,000 gives 20.
            return (bloodstonetime - UnitySingleton<GameApp>.Instance.ServerTime) / 1000;
        }
        set
        {
            bloodstonetime = UnitySingleton<GameApp>.Instance.ServerTime + value;
        }
    }
    #endregion

    /// <summary>
    /// 设置通用cd 取消掉这个public 属性  因为cd时间相互没有没有影响
    /// </summary>
    public long PublicCDTime
    {
        get
        {
            return this.publiccdtime;
        }
        // The setter stores the absolute end time (value plus ServerTime), but the getter returns
        // that stored end, not the time left. The raw duration is copied into CoolPublicTime.
        // Example: setting 1500 at ServerTime 200,000 makes the getter return 201,500 and
        // CoolPublicTime 1500.
        set
        {
            publiccdtime = value + UnitySingleton<GameApp>.Instance.ServerTime;
            CoolPublicTime = value;
        }
    }

    /// <summary>
    /// The last duration passed to PublicCDTime, as a float.
    /// </summary>
    public float CoolPublicTime { get; set; }

    /// <summary>
    /// Starts the table loaders and does not wait for them. They run in parallel and finish in any
    /// order, so a table may still be empty when a later caller reads it; LoadingOver marks only
    /// the language table. The method then runs LocalSetting.InitSysSetting and DelayScendLoad, and
    /// returns true whether or not any download later fails.
    /// </summary>
    public bool Init()
    {
        // Scale against a 768-pixel-high reference: a 1080-pixel screen gives 1.40625 and a
        // 768-pixel screen gives 1.
        nowScale = Screen.height / 768f;

        StartCoroutine(LoadLanguageSet());
        StartCoroutine(LoadLoadset());
        StartCoroutine(LoadRoleLvConfig());
        StartCoroutine(LoadMountDateXML());
        StartCoroutine(LoadMountRideXML());
        StartCoroutine(LoadGuildBoss());
        StartCoroutine(LoadActivityConfig());
        StartCoroutine(LoadAlchemy());
        StartCoroutine(LoadRefineColorInfo());
        StartCoroutine(LoadSkillPoint());
        StartCoroutine(LoadLoadingTips());
        StartCoroutine(LoadPacketDepot());
        StartCoroutine(LoadZoneConfige());
        StartCoroutine(LoadQualityHouseXML());
        StartCoroutine(LoadReputationXML());
        StartCoroutine(LoadTittleConfig());
        StartCoroutine(LoadAchievementConfig());
        StartCoroutine(LoadPKConfige());
        StartCoroutine(LoadInlayCost());
        StartCoroutine(LoadGoodFightForce());
        StartCoroutine(LoadGuide());
        StartCoroutine(LoadFunctionLimitConfig());
        StartCoroutine(LoadTipMessage());
        StartCoroutine(LoadGuildInfo());
        StartCoroutine(LoadChangeJobInfo());
        StartCoroutine(LoadTaskValue());
        StartCoroutine(LoadCurrencyConfig());
        StartCoroutine(LoadVipConfiger());
        StartCoroutine(LoadWelfareConfige());
        StartCoroutine(LoadMeditationConfige());
        StartCoroutine(LoadOutBossConfig());
        StartCoroutine(LoadPhysicalPowerConfig());
        StartCoroutine(LoadWelfareOnlineConfige());
        StartCoroutine(LoadWelfareThirtyConfige());
        StartCoroutine(LoadGuildBuildXML());
        StartCoroutine(LoadWarConfiger());
        StartCoroutine(LoadGetEquimentXML());
        StartCoroutine(LoadPeakednessexpManagerXML());
        StartCoroutine(LoadPeakedAbiltyManagerXML());
        StartCoroutine(LoadAuctionTypeManagerXML());
        StartCoroutine(LoadFullStrengthManagerXML());
        StartCoroutine(LoadUseLighting());
        StartCoroutine(LoadTransferInfo());
        StartCoroutine(LoadLivenessManager());
        StartCoroutine(LoadLivenessawardManager());
        StartCoroutine(LoadBrushTowerConfiger());
        StartCoroutine(LoadInheritManager());
        StartCoroutine(LoadGuildLvManager());
        StartCoroutine(LoadSuitEquimentXML());
        StartCoroutine(LoadBossMovieConfig());
        StartCoroutine(LoadWantedConfig());
        StartCoroutine(LoadFaceData());
        StartCoroutine(LoadMiningConfig());
        StartCoroutine(LoadZoneBossInfo());
        StartCoroutine(LoadStrengthenXML());
        LocalSetting.InitSysSetting();
        DelayScendLoad();
        return true;
    }

    /// <summary>
    /// bScendLoad makes this second batch start at most once, even if DelayScendLoad is called
    /// again after Init. The batch is the name lists, buffs, skills and the monster list.
    /// LoadMonsterList later starts the map transmit, monster position and distribution loads
    /// itself.
    /// </summary>
    public void DelayScendLoad()
    {
        if (bScendLoad) return;
        bScendLoad = true;

        LoadWords();
        StartCoroutine(LoadBuff());
        StartCoroutine(LoadSkillConfig());
        StartCoroutine(LoadMonsterList());
    }

    private IEnumerator LoadFunctionLimitConfig()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_functionuselimit");
        WWW _www = new WWW(url);
        // yield return on a WWW suspends this coroutine until the download finishes or fails, then
        // resumes it on a later frame.
        yield return _www;
        // On a download error the coroutine stops before touching FunctionLimitIndex, so the
        // previous table stays in place.
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }

        // The bundle must contain a TextAsset with exactly this name; the as cast gives null for a
        // missing asset or one of another type.
        FunctionLimitconfig limitConfig = MyXML.LoadXml<FunctionLimitconfig>(_www.assetBundle.LoadAsset("functionuselimit") as TextAsset);
        FunctionLimitIndex = new Dictionary<int, FunctionLimit>();
        for (int i = 0; i < limitConfig.functionLimits.Count; i++)
        {
            // A repeated FunctionID is only reported; the indexer below then lets the later row
            // replace the earlier one.
            if (FunctionLimitIndex.ContainsKey(limitConfig.functionLimits[i].FunctionID))
            {
                Helper.LogError("拥有相同的功能限制ID " + limitConfig.functionLimits[i].FunctionID);
            }

            FunctionLimitIndex[limitConfig.functionLimits[i].FunctionID] = limitConfig.functionLimits[i];
        }

        // Unload(false) frees the bundle while keeping objects already loaded from it, such as the
        // TextAsset just parsed.
        _www.assetBundle.Unload(false);
        _www = null;
    }

    /// <summary>
    /// Decides whether a feature gate passes for the main player. With bLimitFunction off the gate
    /// passes at once; an id with no config row also passes, after a Helper.LogError call.
    /// Otherwise f.Type picks the check: 1 for level, 2 and 4 for main quest progress, 3 for a
    /// finished quest plus level, 5 for VIP level. Unknown types pass. A failing check shows the
    /// row's TipID text only when haveTip is set.
    /// </summary>
    public bool _FunctionCanUse(int funtionID, bool haveTip = false)
    {
        if (!bLimitFunction)
        {
            return true;
        }

        if (!FunctionLimitIndex.ContainsKey(funtionID))
        {
            Helper.LogError("没有功能限制 ID" + funtionID);
            return true;
        }

        FunctionLimit f = FunctionLimitIndex[funtionID];

        int Level = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel;

        switch (f.Type)
        {
            case 1:     //等级
                {
                    // Example: UseLevel 30 fails for a level 29 player and passes at level 30 or
                    // above.
                    if (Level < f.UseLevel)
                    {
                        if (haveTip)
                            UnitySingleton<UIManager>.Instance.ShowTip(0, GetString(f.TipID));
                        return false;
                    }
                }
                break;
            case 2:    //任务
                {
                    // With TaskValueList not yet loaded, the whole quest check is skipped and the
                    // gate passes.
                    if (TaskValueList != null)
                    {
                        float taskcurvalue = 0.0f;
                        float taskneevalue = 0.0f;

                        // The first type-0 quest in QuestCanGetList gives the current progress
                        // value. The comparison below passes when that value is at least the value
                        // of the required chapter and quest.
                        int VectorCount = UnitySingleton<QuestManager>.Instance.QuestCanGetList.Count;
                        for (int i = 0; i < VectorCount; i++)
                        {
                            if (UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].nQuestType == 0)
                            {
                                taskcurvalue = Getvaluefromtask(UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].questinfo.GroupID, UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].questinfo.m_nQuestID);
                                break;
                            }
                        }

                        // 0 results both when no available type-0 quest exists and when its row is
                        // missing from the table; either way the accepted quest list is tried
                        // next.
                        if (taskcurvalue == 0)
                        {
                            VectorCount = UnitySingleton<QuestManager>.Instance.NowQuestList.Count;

                            for (int i = 0; i < VectorCount; i++)
                            {
                                if (UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_nQuestType == 0)
                                {
                                    taskcurvalue = Getvaluefromtask(UnitySingleton<QuestManager>.Instance.NowQuestList[i].GroupID, UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_nQuestID);
                                    break;
                                }
                            }
                        }

                        // A required quest missing from TaskValueList yields 0, so any current
                        // value passes.
                        taskneevalue = Getvaluefromtask(f.NeedQuestGroup, f.NeedQuestID);

                        if (taskcurvalue < taskneevalue)
                        {
                            if (haveTip)
                                UnitySingleton<UIManager>.Instance.ShowTip(0, GetString(f.TipID));
                            return false;
                        }
                    }

                }
                break;
            case 3:      //完成任务

                // The quest log for the given id and group must exist and show at least one
                // completion, and the level requirement must also hold; a missing log fails.
                QuestLogItem questinfo = UnitySingleton<QuestManager>.Instance.GetQuestLog(f.NeedQuestID, f.NeedQuestGroup);
                if (questinfo == null || questinfo.nAlreadyDoneTimes == 0 || Level < f.UseLevel)
                {
                    if (haveTip)
                        UnitySingleton<UIManager>.Instance.ShowTip(0, GetString(f.TipID));
                    return false;
                }

                break;
            case 4:  //已经接任务

                {
                    // Like case 2, but only NowQuestList is consulted, so a quest that is merely
                    // available gives a current value of 0.
                    if (TaskValueList != null)
                    {

                        float taskcurvalue = 0.0f;
                        float taskneevalue = 0.0f;

                        int VectorCount = UnitySingleton<QuestManager>.Instance.NowQuestList.Count;


                        for (int i = 0; i < VectorCount; i++)
                        {
                            if (UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_nQuestType == 0)
                            {
                                taskcurvalue = Getvaluefromtask(UnitySingleton<QuestManager>.Instance.NowQuestList[i].GroupID, UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_nQuestID);
                                break;
                            }
                        }


                        taskneevalue = Getvaluefromtask(f.NeedQuestGroup, f.NeedQuestID);

                        if (taskcurvalue < taskneevalue)
                        {
                            if (haveTip)
                                UnitySingleton<UIManager>.Instance.ShowTip(0, GetString(f.TipID));
                            return false;
                        }
                    }
                }

                break;
            case 5:
                // UseLevel serves as the minimum VIP level here; a VipLevel below it fails.
                if (f.UseLevel > UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel)
                {
                    if (haveTip)
                        UnitySingleton<UIManager>.Instance.ShowTip(0, GetString(f.TipID));
                    return false;
                }
                break;
        }

        return true;
    }

    public Dictionary<int, FunctionLimit> GetFunctionLimitIndex()
    {
        return FunctionLimitIndex;
    }

    /// <summary>
    /// Linear search for the row with this chapter and taskid, giving its taskvalue or 0. Callers
    /// check TaskValueList for null before calling.
    /// </summary>
    private float Getvaluefromtask(int groupid, int questid)
    {
        int VectorCount;
        VectorCount = TaskValueList.ItemList.Count;

        for (int i = 0; i < VectorCount; i++)
        {
            if (TaskValueList.ItemList[i].chapter == groupid && TaskValueList.ItemList[i].taskid == questid)
            {
                return TaskValueList.ItemList[i].taskvalue;
            }
        }
        return 0;
    }

    /// <summary>
    /// Same check with the failure tip shown; FunctionCanUseNoTip below is the silent form.
    /// </summary>
    public bool FunctionCanUse(int funtionID)
    {
        return _FunctionCanUse(funtionID, true);
    }

    public bool FunctionCanUseNoTip(int funtionID)
    {
        return _FunctionCanUse(funtionID, false);
    }

    #region---起名系统---
    /// <summary>
    /// Appends each non-empty line of the text to words without clearing the list first, so loading
    /// a file twice doubles its entries. A null reader adds nothing. If reading throws, the
    /// exception goes to Helper.LogError, the lines read so far stay, and the reader and stream are
    /// still closed.
    /// </summary>
    void LoadWords(byte[] bytes, ref List<string> words)
    {
        StreamReader sr = null;
        sr = MyFile.LoadFile(bytes);
        if (null != sr)
        {
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            string line = string.Empty;
            try
            {
                while (true)
                {
                    line = sr.ReadLine();
                    // ReadLine returns null at the end of the stream, which is the only normal
                    // exit from the loop.
                    if (line == null)
                    {
                        break;
                    }
                    if (!line.Equals(string.Empty))
                    {
                        words.Add(line);
                    }
                }
            }
            catch (Exception e)
            {
                Helper.LogError("进入了死循环  " + e.Message);
            }
            sr.BaseStream.Close();
            sr.BaseStream.Dispose();
            sr.Close();
            sr.Dispose();
        }
    }

    /// <summary>
    /// Starts four independent coroutines; each one picks its target list from its file name.
    /// </summary>
    void LoadWords()
    {
        StartCoroutine(LoadWords("female1"));
        StartCoroutine(LoadWords("male1"));
        StartCoroutine(LoadWords("surname"));
        StartCoroutine(LoadWords("badwords"));
    }

    private int ComperLength(string a, string b)
    {

        // Orders longer strings first: -1 only when a is strictly longer. Example: "abc" against
        // "ab" gives -1, and equal lengths give 1.
        return a.Length <= b.Length ? 1 : -1;
    }

    /// <summary>
    /// The bundle key is "xml_words_" plus the name, and the asset inside has the name itself. The
    /// prefix tests route the text to female, male, surname or badwords; a name matching none of
    /// them is loaded and discarded.
    /// </summary>
    IEnumerator LoadWords(string flieName)
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_words_" + flieName);
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }

        TextAsset asset = _www.assetBundle.LoadAsset(flieName) as TextAsset;

        if (flieName.StartsWith("female"))
        {
            LoadWords(asset.bytes, ref female);
        }
        else if (flieName.StartsWith("male"))
        {
            LoadWords(asset.bytes, ref male);
        }
        else if (flieName.StartsWith("surname"))
        {
            LoadWords(asset.bytes, ref surname);
        }
        else if (flieName.StartsWith("badwords"))
        {
            LoadWords(asset.bytes, ref badwords);
            // badwords alone is sorted after loading, longest entries first.
            badwords.Sort(ComperLength);
        }

        _www.assetBundle.Unload(false);
    }

    public List<string> badwords = new List<string>();

    /// <summary>
    /// 生成名字
    /// </summary>
    public List<string> female = new List<string>();
    public List<string> male = new List<string>();
    public List<string> surname = new List<string>();


    public string GetFirstName()
    {

        // Random.Range with int arguments excludes the upper bound, so indexes 0 to Count-1 can
        // come out; with an empty list the index 0 is out of range.
        return surname[UnityEngine.Random.Range(0, surname.Count)];
    }

    public string GetLastName(int sex)
    {
        // sex 1 draws from male; any other value draws from female.
        if (sex == 1)
        {
            return male[UnityEngine.Random.Range(0, male.Count)];
        }
        else
        {
            return female[UnityEngine.Random.Range(0, female.Count)];
        }
    }

    public string GetName(int sex)
    {
        // Joins a word from the male or female list with a word from surname, in that order and
        // without a separator.
        return GetLastName(sex) + GetFirstName();
    }
    #endregion

    #region---玩家技能管理---

    /// <summary>
    /// 返回不是平A的技能ID
    /// </summary>
    /// <param name="byOccupation"></param>
    /// <returns></returns>
    public int GetNoNormalSkill(byte byOccupation)
    {
        // Takes the occupation's column from row 0 of the skill point table: 1 QS, 2 FS, 3 LS, 4
        // SM, 5 ZS. Any other occupation leaves 0. The loop below returns the first learned skill
        // id that differs from it, in dictionary enumeration order, or 0.
        int nomal = 0;
        if (byOccupation == 2)
        {
            nomal = SkillPointInfo[0].FS;
        }
        if (byOccupation == 3)
        {
            nomal = SkillPointInfo[0].LS;
        }
        if (byOccupation == 1)
        {
            nomal = SkillPointInfo[0].QS;
        }
        if (byOccupation == 5)
        {
            nomal = SkillPointInfo[0].ZS;
        }
        if (byOccupation == 4)
        {
            nomal = SkillPointInfo[0].SM;
        }
        foreach (var item in mianPlayerSkillIndex.Keys)
        {
            if (item != nomal)
            {
                return item;

            }
        }
        return 0;
    }

    //技能系统使用
    public void AddSkillInfo(com.game.proto.SkillInfo skill)
    {
        // The SkillModel for this id and level supplies SkillLastTime and CD, which are written
        // into the incoming SkillInfo. The info is then upserted into mianPlayerSkillIndex, and
        // its id is appended to mainPlayerSkillList once.
        SkillModel info = GetSkillByID(skill.skillID, skill.skillLv);
        skill.skillLastTime = info.SkillLastTime;
        skill.skillCDTime = info.CD;
        if (mianPlayerSkillIndex.ContainsKey(skill.skillID))
        {
            mianPlayerSkillIndex[skill.skillID] = skill;
        }
        else
        {
            mianPlayerSkillIndex.Add(skill.skillID, skill);
        }

        if (!mainPlayerSkillList.Contains(skill.skillID))
        {
            mainPlayerSkillList.Add(skill.skillID);

        }
    }

    //主角技能
    public com.game.proto.SkillInfo GetMainPlayerSkill(int sID)
    {
        // Returns the stored SkillInfo object itself, or null when the skill has not been learned.
        if (mianPlayerSkillIndex.ContainsKey(sID))
        {
            return mianPlayerSkillIndex[sID];
        }
        return null;
    }

    /// <summary>
    /// A known skill only has its level changed; its cooldown, CD and last time keep their old
    /// values. An unknown skill is built from the SkillModel at that level and goes through
    /// AddSkillInfo, which fills CD and last time.
    /// </summary>
    public void UpdateMainPlayerSkill(int sID, int sLv)
    {
        if (mianPlayerSkillIndex.ContainsKey(sID))
        {
            mianPlayerSkillIndex[sID].skillLv = sLv;
        }
        else
        {
            SkillModel newSkill = UnitySingleton<DataManager>.Instance.GetSkillByID(sID, sLv);
            com.game.proto.SkillInfo newInfo = new com.game.proto.SkillInfo();
            newInfo.skillID = newSkill.SkillID;
            newInfo.skillCoolDownTime = 0;
            newInfo.skillLv = sLv;
            AddSkillInfo(newInfo);
        }
    }

    /// <summary>
    /// Rebuilds the active, state and passive skill id lists for the main player's occupation from
    /// SkillModelDic, then sorts each by the level-1 Study_NeedGrade. SkillShowType 1 goes to
    /// active, 2 to passive and 3 to state; other types are skipped. SkillNewLearn is only cleared.
    /// </summary>
    public void InitPlayerSkillList()
    {
        int occ = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
        SkillPlayerActive.Clear();
        SkillPlayerState.Clear();
        SkillPlayerPassivity.Clear();
        SkillNewLearn.Clear();
        foreach (var item in SkillModelDic.Keys)
        {

            foreach (var item2 in SkillModelDic[item].Values)
            {
                //这个技能开始在技能学习表内
                if (skillModelID == item2.SkillID)
                {
                    break;
                }

                skillModelID = item2.SkillID;
                if (item2.Skill_Job == occ)
                {
                    if (item2.SkillShowType == 2)
                    {
                        SkillPlayerPassivity.Add(item);
                    }

                    if (item2.SkillShowType == 3)
                    {
                        SkillPlayerState.Add(item);
                    }

                    if (item2.SkillShowType == 1)
                    {
                        SkillPlayerActive.Add(item);
                    }
                }
            }

        }
        SkillPlayerPassivity.Sort(ComperSKILL);
        SkillPlayerState.Sort(ComperSKILL);
        SkillPlayerActive.Sort(ComperSKILL);
    }

    private int ComperSKILL(int a, int b)
    {
        // Ascending by the level-1 Study_NeedGrade, and equal grades give -1. Example: grades 10
        // and 20 give -1, so the grade-10 skill comes first.
        return UnitySingleton<DataManager>.Instance.GetSkillByID(a, 1).Study_NeedGrade <= UnitySingleton<DataManager>.Instance.GetSkillByID(b, 1).Study_NeedGrade ? -1 : 1;
    }

    public void UpdateSkillUseTime(long time, int skillID)
    {
        // Stores time as the skill's cooldown start; ids the main player has not learned are
        // ignored.
        if (mianPlayerSkillIndex.ContainsKey(skillID))
        {
            mianPlayerSkillIndex[skillID].skillCoolDownTime = time;
        }

    }


    //技能索引管理
    public int SkillPos(int skillID)
    {
        // The skill point row index that LoadSkillPoint recorded for this id; ids not in any row
        // give -1 after a Helper.LogError call.
        if (skillPoint.ContainsKey(skillID))
        {
            return skillPoint[skillID];
        }
        else
        {
            Helper.LogError("No Skil ID " + skillID);
            return -1;
        }

    }

    #endregion
    #region---据点管理---

    /// <summary>
    /// Starts or restarts the capture progress for war area id. The capturing player's side comes
    /// from WarInfoList: 1 if isA, 2 otherwise, and 0 if the player is not listed. The area's
    /// lasttime, start time (the current ServerTime), side and player are then stamped, and its
    /// progress bar is turned on. An id not seen before gets a new TradeWarArea.
    /// </summary>
    public void AddAreaData(long Playerid, long id, int ltime)
    {
        int WarListCount = UnitySingleton<DataManager>.Instance.WarInfoList.Count;
        int judgeA = 0;
        for (int i = 0; i < WarListCount; i++)
        {
            if (UnitySingleton<DataManager>.Instance.WarInfoList[i].playerID == Playerid)
            {
                if (UnitySingleton<DataManager>.Instance.WarInfoList[i].isA)
                {
                    judgeA = 1;
                }
                else
                {
                    judgeA = 2;
                }
                break;
            }
        }

        if (UnitySingleton<DataManager>.Instance.TradeWarAreaList.ContainsKey(id))
        {

            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].lasttime = ltime;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].starttime = UnitySingleton<GameApp>.Instance.ServerTime;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].isshowProgressBar = true;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].RunOne = judgeA;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].playerid = Playerid;
        }
        else
        {
            TradeWarArea T_id = new TradeWarArea();
            T_id.lasttime = ltime;
            T_id.starttime = UnitySingleton<GameApp>.Instance.ServerTime;
            T_id.isshowProgressBar = true;
            T_id.RunOne = judgeA;
            T_id.playerid = Playerid;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList.Add(id, T_id);
        }
    }

    /// <summary>
    /// Hides the bar and clears the side and player, but keeps lasttime, starttime and Owner.
    /// Unknown ids are ignored.
    /// </summary>
    public void StopAreaData(long id)
    {
        if (UnitySingleton<DataManager>.Instance.TradeWarAreaList.ContainsKey(id))
        {
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].isshowProgressBar = false;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].RunOne = 0;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].playerid = 0L;
        }
    }

    /// <summary>
    /// Calls Clearmaterials on an existing area only; unknown ids are ignored.
    /// </summary>
    public void NewAreaDistory(long id)
    {
        if (UnitySingleton<DataManager>.Instance.TradeWarAreaList.ContainsKey(id))
        {
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].Clearmaterials();

        }

    }

    public void ClearAreaData()
    {
        UnitySingleton<DataManager>.Instance.TradeWarAreaList.Clear();
    }

    /// <summary>
    /// Records an area as captured. Owner becomes 1 when the guild name equals Atradename and 2
    /// when it equals Btradename; any other name leaves Owner unchanged, or at its default for a
    /// new area. Progress fields are zeroed. An empty guild name returns before any change.
    /// </summary>
    public void ShowAreaOccupy(ResGuildBattleVictoryMessage cmd)
    {
        if (string.IsNullOrEmpty(cmd.guildname))
        {
            return;
        }

        Helper.LogError("占领的公会名：" + cmd.guildname);
        if (UnitySingleton<DataManager>.Instance.TradeWarAreaList.ContainsKey(cmd.victoryID))
        {
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].isshowProgressBar = false;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].playerid = 0L;
            if (UnitySingleton<DataManager>.Instance.Atradename.Equals(cmd.guildname))
            {
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].Owner = 1;
            }
            else if (UnitySingleton<DataManager>.Instance.Btradename.Equals(cmd.guildname))
            {
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].Owner = 2;
            }
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].RunOne = 0;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].lasttime = 0L;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].starttime = 0L;
        }
        else
        {
            TradeWarArea T_victoryID = new TradeWarArea();
            T_victoryID.isshowProgressBar = false;
            if (UnitySingleton<DataManager>.Instance.Atradename.Equals(cmd.guildname))
            {
                T_victoryID.Owner = 1;
            }
            else if (UnitySingleton<DataManager>.Instance.Btradename.Equals(cmd.guildname))
            {
                T_victoryID.Owner = 2;
            }
            T_victoryID.RunOne = 0;
            T_victoryID.lasttime = 0L;
            T_victoryID.starttime = 0L;
            T_victoryID.playerid = 0L;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList.Add(cmd.victoryID, T_victoryID);
        }

    }


    /// <summary>
    /// The same update as ShowAreaOccupy, but the owner comes from cmd.group (1 or 2) instead of a
    /// guild name, and an empty name does not stop it.
    /// </summary>
    public void ShowAreaOccupyBybalance(ResGuildBattleVictoryMessage cmd)
    {
        Helper.LogError(cmd.victoryID + " 当前的祭坛归属:" + cmd.group);
        if (UnitySingleton<DataManager>.Instance.TradeWarAreaList.ContainsKey(cmd.victoryID))
        {
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].isshowProgressBar = false;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].playerid = 0L;
            if (cmd.group == 1)
            {
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].Owner = 1;
            }
            else if (cmd.group == 2)
            {
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].Owner = 2;
            }
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].RunOne = 0;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].lasttime = 0L;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[cmd.victoryID].starttime = 0L;
        }
        else
        {
            TradeWarArea Toccupy = new TradeWarArea();
            Toccupy.isshowProgressBar = false;
            if (cmd.group == 1)
            {
                Toccupy.Owner = 1;
            }
            else if (cmd.group == 2)
            {
                Toccupy.Owner = 2;
            }
            Toccupy.RunOne = 0;
            Toccupy.lasttime = 0L;
            Toccupy.starttime = 0L;
            Toccupy.playerid = 0L;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList.Add(cmd.victoryID, Toccupy);
        }
    }
    #endregion
    #region ---boss战场记录---
    /// <summary>
    /// 世界BOSS
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public string getBossWarJoinPlayerName(uint uid)
    {
        // string.Empty when the id has no recorded name.
        if (leaderwarjoinplayers.ContainsKey(uid))
        {
            return leaderwarjoinplayers[uid];
        }

        return string.Empty;
    }

    #endregion

    public Dictionary<int, ulong> RolelV = new Dictionary<int, ulong>();
    public Dictionary<int, int> RolePower = new Dictionary<int, int>();

    /**
   *   玩家等级经验配置表
   */
    IEnumerator LoadRoleLvConfig()
    {

        // Neither table is cleared first, and Dictionary.Add throws on a repeated level. A second
        // run, or a level listed twice, ends the coroutine with both tables partly filled in step.
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_playerexp");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }

        RoleLvSet rL = MyXML.LoadXml<RoleLvSet>(_www.assetBundle.LoadAsset("q_playerexp") as TextAsset);

        for (int i = 0; i < rL.Levels.Count; i++)
        {
            RolelV.Add(rL.Levels[i].LEVEL, rL.Levels[i].Experience);
            RolePower.Add(rL.Levels[i].LEVEL, rL.Levels[i].PowerMax);
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }

    public int GetPlayerPowerByLv(int lv)
    {
        // PowerMax for the level, or 0 after a Helper.LogError call when the level was not loaded.
        if (RolePower.ContainsKey(lv))
        {
            return RolePower[lv];
        }
        else
        {
            Helper.LogError("无当前等级的体力信息");
            return 0;
        }
    } 

    /// <summary>
    /// 加载怪物列表
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadMonsterList()
    {

        // Two-stage load. A list bundle names the monster files, then each file is downloaded in
        // turn. For each record, MonsterListIndex gets index to name. MonsterListName and
        // MonsterList are filled together, and only for names not seen before. A download error
        // stops the whole load and keeps the three dependent loads at the end from starting.
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_monster_monsterList");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }

        FileConfig files = MyXML.LoadXml<FileConfig>(_www.assetBundle.LoadAsset("monsterList") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        for (int i = 0; i < files.files.Count; i++)
        {
            // File names from the list have ".xml" removed. The bundle key is "xml_monster_" plus
            // that stem, and the asset inside is named with the stem.
            url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_monster_" + files.files[i].FName.Replace(".xml", string.Empty));
            _www = new WWW(url);
            yield return _www;
            if (_www.error != null)
            {
                Helper.LogError(_www.error);
                yield break;
            }

            MonsterSet npcSet = MyXML.LoadXml<MonsterSet>(_www.assetBundle.LoadAsset(files.files[i].FName.Replace(".xml", string.Empty)) as TextAsset);
            _www.assetBundle.Unload(false);
            _www = null;

            for (int j = 0; j < npcSet.npcConfigs.Count; j++)
            {
                if (!MonsterListIndex.ContainsKey(npcSet.npcConfigs[j].Index))
                {
                    MonsterListIndex.Add(npcSet.npcConfigs[j].Index, npcSet.npcConfigs[j].Name);
                }
                else
                {
                    // A duplicate index is only reported; the record's name can still be added
                    // below if it is new.
                    Helper.LogError("Monsterlist, this index has been exists.  Index: " + npcSet.npcConfigs[j].Index);
                }

                if (!MonsterListName.ContainsKey(npcSet.npcConfigs[j].Name))
                {
                    MonsterListName.Add(npcSet.npcConfigs[j].Name, npcSet.npcConfigs[j].Index);
                    MonsterList.Add(npcSet.npcConfigs[j].Name, npcSet.npcConfigs[j]);
                }
                else
                {
                    Helper.LogError("Monsterlist, this name has been exists.  Name: " + npcSet.npcConfigs[j].Name);
                }
            }
            npcSet = null;
        }

        // These run only after the monster tables are complete, because LoadMonsterDistribute
        // resolves each placed monster through GetMonster.
        StartCoroutine(LoadMapTransmitInfo());
        StartCoroutine(LoadMonsterPosInfo());
        StartCoroutine(LoadMonsterDistribute());
    }

    /// <summary>
    /// For each map file: entries with notShowInMap other than 0, or whose q_name is not in
    /// MonsterList, are skipped. The rest become MonsterDistribute records carrying level, type,
    /// icon and the q_center_x/q_center_y position. Each map's list is sorted with ComperFountion
    /// and added with Add, so the same map id twice throws.
    /// </summary>
    IEnumerator LoadMonsterDistribute()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_monsterConfing_monsterconfig");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }

        FileConfig files = MyXML.LoadXml<FileConfig>(_www.assetBundle.LoadAsset("monsterconfig") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        for (int i = 0; i < files.files.Count; i++)
        {

            string filename = files.files[i].FName.Replace(".xml", string.Empty);
            url = UnitySingleton<AssetManager>.Instance.GetUrl(("xml_monsterConfing_" + filename));
            _www = new WWW(url);

            yield return _www;
            if (_www.error != null)
            {
                Helper.LogError(_www.error);
                yield break;
            }
            MonsterList_Server monsertinfo = MyXML.LoadXml<MonsterList_Server>(_www.assetBundle.LoadAsset(filename) as TextAsset);
            _www.assetBundle.Unload(false);
            _www = null;
            string MaptoId = string.Empty;
            MaptoId = files.files[i].FName.Replace("_monster_config.xml", string.Empty);

            MaptoId = MaptoId.Replace("map", string.Empty);
            // The map id comes from the file name: "_monster_config.xml" is removed, then every
            // "map". Example: "map1001_monster_config.xml" gives "1001" and then 1001. int.Parse
            // throws if anything non-numeric is left.
            int mapid = int.Parse(MaptoId);
            List<MonsterDistribute> monsterdisinfo = new List<MonsterDistribute>();
            for (int j = 0; j < monsertinfo.NpcList.Count; j++)
            {

                if (monsertinfo.NpcList[j].notShowInMap == 0)
                {
                    MonsterDistribute adddis = new MonsterDistribute();
                    adddis.mapid = mapid;

                    string name = monsertinfo.NpcList[j].q_name;
                    MonsterBase monster = GetMonster(name);
                    if (monster == null)
                    {
                        continue;
                    }
                    adddis.disnameid = monster.nDisName;
                    adddis.monstertype = monster.NPCType;

                    if (monster.FunctionTag > 0)
                    {
                        // Only monsters with a positive FunctionTag get an icon name; the rest
                        // keep an empty one.
                        adddis.IconName = Helper.GetIconString(monster.FunctionTag);
                    }
                    else
                    {
                        adddis.IconName = string.Empty;
                    }
                    adddis.pos = new Vector2(monsertinfo.NpcList[j].q_center_x, monsertinfo.NpcList[j].q_center_y);
                    adddis.level = monster.Level;
                    adddis.orgname = monster.Name;
                    adddis.monsterindex = (int)monster.Index;
                    adddis.canfly = monster.CanFly;
                    monsterdisinfo.Add(adddis);
                    monster = null;
                }
            }
            monsterdisinfo.Sort(this.ComperFountion);
            MonsterDistributeInfo.Add(mapid, monsterdisinfo);
            monsterdisinfo = null;
        }
    }

    public MonsterBase GetMonster(int index)
    {
        // Two-step lookup, index to name and then name to record. An unknown index gives null with
        // no report, while a name missing from MonsterList is reported by the string overload.
        if (MonsterListIndex.ContainsKey((uint)index))
        {
            return GetMonster(MonsterListIndex[(uint)index]);
        }
        return null;
    }

    /// <summary>
    /// 根据名称获取信息
    /// </summary>
    /// <param name="_name"></param>
    /// <returns></returns>
    public MonsterBase GetMonster(string _name)
    {
        // Returns the shared MonsterBase loaded from the table, or null after a Helper.LogError
        // call.
        if (MonsterList.ContainsKey(_name))
        {
            return MonsterList[_name];
        }
        Helper.LogError("Not found this Monster name:" + _name);
        return null;
    }

    /// <summary>
    ///  根据名字返回任务类型
    /// 0为普通
    /// 1 获取
    /// 2 接
    /// 3 提交
    /// </summary>
    /// <param name="_name"></param>
    /// <returns></returns>
    public int GetMonsterQuestType(string _name)
    {
        // NewQuestNpc of the named monster; an unknown name gives 0, the same as a monster with
        // value 0.
        if (MonsterList.ContainsKey(_name))
        {
            return MonsterList[_name].NewQuestNpc;
        }
        return 0;
    }

    /// <summary>
    /// 0 野怪
    /// 1 NPC
    /// 2 宝箱
    /// 3 其他NPC
    /// 4 BOSS
    /// 5 剑神结界右边的BOSS
    /// 6 剑神结界左边的BOSS
    /// 7 魔塔boss
    /// </summary>
    /// <param name="_name"></param>
    /// <returns></returns>
    public int GetMonsterNPCType(string _name)
    {
        // NPCType of the named monster; an unknown name also gives 0, so it reads as the first
        // documented type.
        if (MonsterList.ContainsKey(_name))
        {
            return MonsterList[_name].NPCType;
        }
        return 0;
    }

    /// <summary>
    /// 根据ID获取名字
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public string GetMonsterDisName(int ID)
    {
        // Both public overloads end in the private helper, which turns a missing monster into an
        // empty string and otherwise resolves nDisName through GetString.
        return GetMonsterDisName(GetMonster(ID));
    }

    public string GetMonsterDisName(string orgName)
    {
        return GetMonsterDisName(GetMonster(orgName));
    }

    private string GetMonsterDisName(MonsterBase mon)
    {
        if (mon == null)
        {
            return string.Empty;
        }
        return UnitySingleton<DataManager>.Instance.GetString(mon.nDisName);
    }
    /// <summary>
    /// 加载技能树
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadSkillPoint()
    {
        // Rows are numbered from 0 in file order. SkillPointInfo maps that number to the row, and
        // SkillPos returns it for any of the row's five ids; GetNoNormalSkill reads row 0 only.
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_skillPoint");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        SkillPointConfig setinfo = MyXML.LoadXml<SkillPointConfig>(_www.assetBundle.LoadAsset("skillPoint") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        for (int i = 0; i < setinfo.sPoints.Count; i++)
        {
            // Each row's number is stored for the FS, ZS, LS, QS and SM skill IDs. Add throws if the
            // same skill ID appears twice.
            SkillPointInfo.Add(i, setinfo.sPoints[i]);
            skillPoint.Add(setinfo.sPoints[i].FS, i);
            skillPoint.Add(setinfo.sPoints[i].ZS, i);
            skillPoint.Add(setinfo.sPoints[i].LS, i);
            skillPoint.Add(setinfo.sPoints[i].QS, i);
            skillPoint.Add(setinfo.sPoints[i].SM, i);
        }
        setinfo = null;

    }


    /// <summary>
    /// 加载技能列表
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadSkillConfig()
    {
        // SkillModelDic is created before the download, so from this point lookups find an empty
        // table instead of null. A download error leaves it partly filled, holding whatever files
        // had loaded.
        SkillModelDic = new Dictionary<int, Dictionary<int, SkillModel>>();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_skill_skillList");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }

        FileConfig files = MyXML.LoadXml<FileConfig>(_www.assetBundle.LoadAsset("skillList") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        for (int i = 0; i < files.files.Count; i++)
        {
            url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_skill_" + files.files[i].FName.Replace(".xml", string.Empty));
            _www = new WWW(url);
            yield return _www;
            if (_www.error != null)
            {
                Helper.LogError(_www.error);
                yield break;
            }
            SkillModelConfig config = MyXML.LoadXml<SkillModelConfig>(_www.assetBundle.LoadAsset(files.files[i].FName.Replace(".xml", string.Empty)) as TextAsset);
            _www.assetBundle.Unload(false);
            _www = null;
            for (int j = 0; j < config.skillModels.Count; j++)
            {
                // SkillID_Grade is split on '_' into skill id and level. Example: "1001_3" gives
                // id 1001 and level 3. A part that fails to parse is reported and left as 0.
                string[] skillID_LV = config.skillModels[j].SkillID_Grade.Split('_');
                int skillID = 0;
                if (!int.TryParse(skillID_LV[0], out skillID))
                {
                    Helper.LogError("ID获取失败");
                }
                int skillLV = 0;
                if (!int.TryParse(skillID_LV[1], out skillLV))
                {
                    Helper.LogError("等级获取失败");
                }
                // A new skill id gets its level table on first sight. In both branches, adding a
                // level already present for that id throws.
                if (!SkillModelDic.ContainsKey(skillID))
                {
                    SkillModelDic.Add(skillID, new Dictionary<int, SkillModel>());
                    SkillModelDic[skillID].Add(skillLV,
                        config.skillModels[j]);
                }
                else
                {
                    SkillModelDic[skillID].Add(skillLV,
                        config.skillModels[j]);
                }
            }
        }
    }
    /// <summary>
    /// 按照技能ID和技能等级获取对应技能
    /// </summary>
    /// <param name="skillID"></param>
    /// <param name="skillLV"></param>
    /// <returns></returns>
    public SkillModel GetSkillByID(int skillID, int skillLV)
    {
        // An unknown id is reported and gives null; a known id without that level gives null with
        // no report.
        if (SkillModelDic.ContainsKey(skillID))
        {
            if (SkillModelDic[skillID].ContainsKey(skillLV))
            {
                return SkillModelDic[skillID][skillLV];
            }
            else
            {
                return null;
            }

        }
        else
        {
            Helper.LogError("NO Skill In ID: " + skillID);
            return null;
        }
    }

    public SkillModel GetSkillByID(int skillID)
    {
        if (SkillModelDic.ContainsKey(skillID))
        {
            // Level 1 is the default here, and both kinds of miss are reported.
            if (SkillModelDic[skillID].ContainsKey(1))  //默认等级是1
            {
                return SkillModelDic[skillID][1];
            }
            else
            {
                Helper.LogError("NO Skill: " + skillID + "LV:" + 1);
                return null;
            }

        }
        else
        {
            Helper.LogError("NO Skill In ID: " + skillID);
            return null;
        }
    }

    public int GetSkillLvNumByID(int skillID)
    {
        // Counts the level entries loaded for the id, not the highest level number; an unknown id
        // gives 0.
        if (SkillModelDic.ContainsKey(skillID))
        {
            return SkillModelDic[skillID].Count;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 地图传送
    /// </summary>
    /// <param name="Curmapid"></param>
    /// <param name="tragetmapid"></param>
    /// <returns></returns>
    public TransmitItem GetMapTransmitInfo(uint Curmapid, uint tragetmapid)
    {
        // Returns the first transmit point on the current map that has camp 0 and leads to
        // tragetmapid. Points with any other camp value are never returned here, and an unknown
        // current map gives null.
        if (!MapTransmitInfo.ContainsKey(Curmapid))
        {
            return null;
        }

        for (int i = 0; i < MapTransmitInfo[Curmapid].Count; i++)
        {
            if (MapTransmitInfo[Curmapid][i].camp == 0)
            {
                if (tragetmapid == (uint)MapTransmitInfo[Curmapid][i].nextid)
                {
                    return MapTransmitInfo[Curmapid][i];
                }
            }
        }
        return null;
    }

    IEnumerator LoadMapTransmitInfo()
    {
        TransmitInfo infolist = new TransmitInfo();

        // The dictionary is replaced before the download starts, so lookups made during the
        // download find nothing.
        MapTransmitInfo = new Dictionary<uint, List<TransmitItem>>();

        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_maptransmitinfo");
        WWW _www = new WWW(url);


        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        infolist = MyXML.LoadXml<TransmitInfo>(_www.assetBundle.LoadAsset("maptransmitinfo") as TextAsset);

        _www.assetBundle.Unload(false);
        _www = null;

        for (int i = 0; i < infolist.mapitemlist.Count; i++)
        {

            List<TransmitItem> addtransmit = new List<TransmitItem>();
            // Each point is copied field by field into a new TransmitItem, so the stored lists do
            // not share objects with the parsed XML.
            for (int j = 0; j < infolist.mapitemlist[i].mapitemlist.Count; j++)
            {
                TransmitItem additem = new TransmitItem();
                additem.nextid = infolist.mapitemlist[i].mapitemlist[j].nextid;
                additem.posx = infolist.mapitemlist[i].mapitemlist[j].posx;
                additem.posz = infolist.mapitemlist[i].mapitemlist[j].posz;
                additem.camp = infolist.mapitemlist[i].mapitemlist[j].camp;
                addtransmit.Add(additem);
                additem = null;
            }

            // A repeated map id keeps the first list and reports the later one.
            if (!MapTransmitInfo.ContainsKey(infolist.mapitemlist[i].id))
            {
                MapTransmitInfo.Add(infolist.mapitemlist[i].id, addtransmit);
            }
            else
            {
                Helper.LogError("Map ID 重复 " + infolist.mapitemlist[i].id + "   " + i);
            }
            addtransmit = null;
        }
        infolist = null;
    }

    IEnumerator LoadMonsterPosInfo()
    {
        // Keyed by the original monster name; the first record for a name wins and later ones are
        // reported.
        MonsterPosList = new Dictionary<string, PosItem>();
        MonsterPos Posinfo = new MonsterPos();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_MonsterPosInfo");
        WWW _www = new WWW(url);

        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        Posinfo = MyXML.LoadXml<MonsterPos>(_www.assetBundle.LoadAsset("MonsterPosInfo") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;




        for (int i = 0; i < Posinfo.mapitemlist.Count; i++)
        {
            PosItem addobj = new PosItem();
            addobj.mapid = Posinfo.mapitemlist[i].mapid;
            addobj.name = Posinfo.mapitemlist[i].name;
            addobj.posx = Posinfo.mapitemlist[i].posx;
            addobj.posz = Posinfo.mapitemlist[i].posz;

            if (!MonsterPosList.ContainsKey(addobj.name))
            {
                MonsterPosList.Add(addobj.name, addobj);
            }
            else
            {
                Helper.LogError("重复的原始名 " + addobj.name);
            }

            addobj = null;
        }
    }

    public PosItem GetMonsterPosInfo(string oldname)
    {
        if (MonsterPosList.ContainsKey(oldname))
        {
            PosItem getobj = new PosItem();
            // The new PosItem is replaced at once by the stored object, so the caller receives the
            // table's own instance and changes to it alter the table.
            getobj = MonsterPosList[oldname];
            return getobj;

        }
        else
        {
            Helper.LogError("Can not find Monster " + oldname);
            return null;
        }
    }




    IEnumerator LoadLanguageSet()
    {
        int nNum = 0;
        // Loads every language file named in the list bundle, in order. An id already present
        // keeps its first text and increments chongfu. nNum sums the lengths of the stored strings
        // for the summary lines logged at the end.
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_language_languageList");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        FileConfig files = MyXML.LoadXml<FileConfig>(_www.assetBundle.LoadAsset("languageList") as TextAsset);
        _www.assetBundle.Unload(false);
        int chongfu = 0;
        _www = null;
        for (int i = 0; i < files.files.Count; i++)
        {
            url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_language_" + files.files[i].FName.Replace(".xml", string.Empty));
            _www = new WWW(url);
            yield return _www;
            if (_www.error != null)
            {
                Helper.LogError(_www.error);
                yield break;
            }
            Language setinfo = MyXML.LoadXml<Language>(_www.assetBundle.LoadAsset(files.files[i].FName.Replace(".xml", string.Empty)) as TextAsset);
            _www.assetBundle.Unload(false);
            _www = null;
            if (setinfo != null && setinfo.tiplist.Count != 0)
            {
                for (int j = 0; j < setinfo.tiplist.Count; j++)
                {
                    // The first file to define an id wins, so list order decides which text is
                    // kept.
                    if (LanguageData.ContainsKey(setinfo.tiplist[j].id))
                    {
                        Helper.LogError("语言包ID重复 id:" + setinfo.tiplist[j].id + " 文件 " + files.files[i].FName + LanguageData[setinfo.tiplist[j].id]);
                        chongfu++;
                    }
                    else
                    {
                        LanguageData.Add(setinfo.tiplist[j].id, setinfo.tiplist[j].str);
                        nNum += setinfo.tiplist[j].str.Length;
                    }
                }

            }
            setinfo = null;
        }
        Helper.Log("当前语言包数量 : " + LanguageData.Count);
        Helper.Log("当前语言包字数 : " + nNum);
        Helper.Log("当前语言包重复数量: " + chongfu);
        // Reached only when every file loaded; any download error above returns before this line.
        LoadingOver = true;
    }

    /// <summary>
    /// Returns the display part of the text: everything from the first '@' on is cut off, and each
    /// stored backslash-n pair becomes a real newline. Example: "Go north@x@" gives "Go north". Id
    /// 0 gives an empty string without a report; any other missing id is reported.
    /// </summary>
    public string GetString(int id)
    {
        if (LanguageData.ContainsKey(id))
        {
            string returnStr = LanguageData[id];

            if (returnStr.IndexOf("@") != -1)
            {
                int pos = returnStr.IndexOf("@");
                returnStr = returnStr.Remove(pos, (returnStr.Length - pos));
            }

            if (returnStr.IndexOf("\\n") != -1)
            {
                returnStr = returnStr.Replace("\\n", "\n");
            }


            return returnStr;
        }
        else
        {

            if (id != 0)
                Helper.LogError("Not find this id string " + id);
            return string.Empty;


        }
    }

    /// <summary>
    /// Raw text with the '@' section kept and no newline conversion; a miss gives an empty string
    /// without a report.
    /// </summary>
    public string GetOrgString(int id)
    {
        if (LanguageData.ContainsKey(id))
        {
            return LanguageData[id];
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Fills placeholders from a space-separated argument string. Each step takes the next argument
    /// and works on the first '%' still in the text: %s inserts the argument as is, and %d treats
    /// it as a language id and inserts that text. Example: text "Give %s %d" with "Tom 5001" gives
    /// "Give Tom " plus GetString(5001). Id 0 returns str unchanged, and an empty str gives the
    /// bare text.
    /// </summary>
    public string GetString(int id, string str)
    {
        if (id == 0)
        {
            return str;
        }
        if (string.IsNullOrEmpty(str))
        {
            return GetString(id);
        }

        string tipStr = GetString(id);

        // Splitting on single spaces means no argument can contain a space, and two spaces in a
        // row produce an empty argument.
        string[] strGet = str.Split(new char[] { ' ' });
        int pos = 0;
        for (int i = 0; i < strGet.Length; i++)
        {
            pos = tipStr.IndexOf('%');

            if (pos != -1)
            {
                if (tipStr[pos + 1].Equals('s'))
                {
                    tipStr = tipStr.Remove(pos, 2);
                    tipStr = tipStr.Insert(pos, strGet[i]);
                }
                else if (tipStr[pos + 1].Equals('d'))
                {
                    tipStr = tipStr.Remove(pos, 2);
                    int TipID = 0;
                    if (int.TryParse(strGet[i], out TipID))
                    {
                        tipStr = tipStr.Insert(pos, GetString(TipID));
                    }
                    else
                    {
                        Helper.LogError("Tips Get Error ");
                    }

                }
            }
        }

        return tipStr;
    }

    /// <summary>
    /// List version of the substitution, with more placeholder kinds: %g takes a goods id and
    /// inserts its TextName, %z a zone id and inserts its ZoneName, %b a monster index and inserts
    /// its display name, and %w an amount mapped through WantedTittleID. Unlike the string
    /// overload, id 0 is reported and gives an empty string.
    /// </summary>
    public string GetString(int id, List<string> str)
    {
        if (id == 0)
        {
            Helper.LogError("空字符串提示");
            return string.Empty;
        }

        if (str.Count == 0)
        {
            return GetString(id);
        }

        string tipStr = GetString(id);

        int pos = 0;

        for (int i = 0; i < str.Count; i++)
        {
            pos = tipStr.IndexOf('%');

            if (pos != -1)
            {
                if (tipStr[pos + 1].Equals('s'))
                {
                    tipStr = tipStr.Remove(pos, 2);
                    tipStr = tipStr.Insert(pos, str[i]);
                }
                else if (tipStr[pos + 1].Equals('d'))
                {
                    tipStr = tipStr.Remove(pos, 2);
                    int TipID = 0;
                    if (int.TryParse(str[i], out TipID))
                    {
                        tipStr = tipStr.Insert(pos, GetString(TipID));
                    }
                    else
                    {
                        Helper.LogError("Tips Get Error ");
                    }

                }
                else if (tipStr[pos + 1].Equals('g'))
                {
                    // The placeholder is removed before the lookup, so when no goods is found the
                    // text simply loses that slot; %z and %b behave the same way.
                    tipStr = tipStr.Remove(pos, 2);
                    int goodID = 0;
                    if (int.TryParse(str[i], out goodID))
                    {
                        GoodsData goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(goodID);
                        if (goodsdata != null)
                        {
                            tipStr = tipStr.Insert(pos, GetString(goodsdata.TextName));
                        }
                        goodsdata = null;
                    }
                    else
                    {
                        Helper.LogError("Tips Get Error ");
                    }

                }
                else if (tipStr[pos + 1].Equals('z'))
                {
                    tipStr = tipStr.Remove(pos, 2);
                    int zoneID = 0;
                    if (int.TryParse(str[i], out zoneID))
                    {
                        ZoneInfo zoneinfo = GetZoneInfoByID(zoneID);
                        if (zoneinfo != null)
                        {
                            tipStr = tipStr.Insert(pos, GetString(zoneinfo.ZoneName));
                        }
                        zoneinfo = null;
                    }

                    else
                    {
                        Helper.LogError("Tips Get Error ");
                    }

                }
                else if (tipStr[pos + 1].Equals('b'))
                {
                    tipStr = tipStr.Remove(pos, 2);
                    int zoneID = 0;
                    if (int.TryParse(str[i], out zoneID))
                    {
                        MonsterBase monster = UnitySingleton<DataManager>.Instance.GetMonster(zoneID);
                        if (monster != null)
                        {
                            tipStr = tipStr.Insert(pos, GetString(monster.nDisName));
                        }
                        monster = null;
                    }
                    else
                    {
                        Helper.LogError("Tips Get Error ");
                    }

                }
                else if (tipStr[pos + 1].Equals('w'))
                {
                    tipStr = tipStr.Remove(pos, 2);
                    int money = 0;
                    if (int.TryParse(str[i], out money))
                    {
                        // WantedTittleID returns 0 for an unmatched amount, and GetString(0) then
                        // inserts nothing and reports nothing.
                        int tipid = UnitySingleton<DataManager>.Instance.WantedTittleID(money);
                        tipStr = tipStr.Insert(pos, GetString(tipid));
                    }
                    else
                    {
                        Helper.LogError("Tips Get Error ");
                    }

                }
            }
        }
        return tipStr;
    }

    public string SwitchGoldOrGem(int num)
    {
        string Istr = num.ToString();
        // From 10,000 up, the amount is shown in units of 10,000 by integer division, followed by
        // text 700067. Example: 25,999 gives "2" plus that text, while 9,999 stays "9999".
        if (num >= 10000)
        {
            Istr = (num / 10000).ToString() + UnitySingleton<DataManager>.Instance.GetString(700067);        
        }

        return Istr;
    }
    /// <summary>
    /// 带有策划原始数据的原始
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetOldName(int id)
    {
        // Returns the text between the first and last '@' with every '@' removed. Example:
        // "Guard@npc_guard@" gives "npc_guard", and "A@b@c@" gives "bc". With a single '@' the
        // slice is just that character, so the result is empty. Text without '@' gives an empty
        // string with no report.
        if (LanguageData.ContainsKey(id))
        {
            string oldname = LanguageData[id];
            if (oldname.IndexOf("@") != -1)
            {
                int strIndex = oldname.IndexOf("@");
                int lastIndex = oldname.LastIndexOf("@");
                oldname = oldname.Substring(strIndex, (lastIndex - strIndex + 1));
                oldname = oldname.Replace("@", string.Empty);
                return oldname;
            }

            return string.Empty;
        }
        else
        {
            Helper.LogError("Not find this id string " + id);
            return string.Empty;
        }
    }

    /// <summary>
    /// Parses the part after the first '@' as fields separated by '@'. With exactly three fields,
    /// the second and third become dType and dIndex (-1 if not numeric). A first field that starts
    /// with "INTERFACE_TYPE" is parsed as an enum member name, and any other gives
    /// INTERFACE_TYPE_UNKNOWN. Example: "Talk@INTERFACE_TYPE_UNKNOWN@2@5" gives dType 2 and dIndex
    /// 5. A name that is not a member makes Enum.Parse throw.
    /// </summary>
    public INTERFACE_TYPE GetQuestUI(int id, out int dType, out int dIndex)
    {
        dType = -1;
        dIndex = -1;
        if (LanguageData.ContainsKey(id))
        {
            string strResult = LanguageData[id];
            if (strResult.IndexOf("@") != -1)
            {
                int strIndex = strResult.IndexOf("@");
                strResult = strResult.Substring(strIndex + 1);
                string[] strdum = strResult.Split(new Char[] { '@' });

                if (strdum.Length == 3)
                {
                    if (!int.TryParse(strdum[1], out dType))
                    {
                        dType = -1;
                    }

                    if (!int.TryParse(strdum[2], out dIndex))
                    {
                        dIndex = -1;
                    }
                }
                if (strdum[0].StartsWith("INTERFACE_TYPE"))
                {
                    return (INTERFACE_TYPE)Enum.Parse(typeof(INTERFACE_TYPE), strdum[0]);
                }
            }
            else
            {
                Helper.LogError("任务目标原始名获取错误 " + id);
            }

        }
        else
        {
            Helper.LogError("Not find this id string " + id);
        }

        return INTERFACE_TYPE.INTERFACE_TYPE_UNKNOWN;
    }

    /// <summary>
    /// Same occupation to language id mapping as getOccName; unmatched values give an empty string.
    /// </summary>
    public string GetOccString(byte occtype)
    {
        switch ((EOCCUPATION)occtype)
        {
            case EOCCUPATION.OC_BERSERKER:
                return GetString(610009);
            case EOCCUPATION.OC_ASSASSIN:
                return GetString(610010);
            case EOCCUPATION.OC_MAGE:
                return GetString(610011);
            case EOCCUPATION.OC_MADWARRIOR:
                return GetString(610013);
            case EOCCUPATION.OC_SHAMAN:
                return GetString(610012);
            default:
                return string.Empty;
        }
    }
    #region---UImode---
    private Dictionary<int, string> ActionSet = new Dictionary<int, string>();
    private Dictionary<int, string> ModelSet = new Dictionary<int, string>();
    private Dictionary<int, string> EffectSet = new Dictionary<int, string>();
    private Dictionary<int, string> IconSet = new Dictionary<int, string>();

    /// <summary>
    /// Fills the action, model, effect and icon tables from one file, then takes the character
    /// creation model set. Only ModelSet skips and reports repeated ids; ActionSet, EffectSet and
    /// IconSet use Add directly.
    /// </summary>
    IEnumerator LoadLoadset()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_loadset");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        LoadSet setinfo = MyXML.LoadXml<LoadSet>(_www.assetBundle.LoadAsset("loadset") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;

        if (setinfo != null)
        {


            for (int i = 0; i < setinfo.ActionSet.Count; i++)
            {
                ActionSet.Add(setinfo.ActionSet[i].ID, setinfo.ActionSet[i].Name);

            }

            for (int i = 0; i < setinfo.ModelSet.Count; i++)
            {
                if (ModelSet.ContainsKey(setinfo.ModelSet[i].ID))
                {
                    Helper.LogError("Key Have Same In " + setinfo.ModelSet[i].ID);
                }
                else
                {
                    ModelSet.Add(setinfo.ModelSet[i].ID, setinfo.ModelSet[i].Name);
                }

            }

            for (int i = 0; i < setinfo.EffectSet.Count; i++)
            {
                EffectSet.Add(setinfo.EffectSet[i].ID, setinfo.EffectSet[i].Name);

            }

            for (int i = 0; i < setinfo.IconSet.Count; i++)
            {
                IconSet.Add(setinfo.IconSet[i].IconID, setinfo.IconSet[i].IconName);

            }
        }
        characterCreateModelSet = setinfo.charModel;
        setinfo = null;
        // Marks the model set tables as ready once all four loops have run.
        LoadingModSetOver = true;
    }

    public string GetAcctionName(int id)
    {
        if (ActionSet.ContainsKey(id))
        {
            return ActionSet[id];
        }
        else
        {
            Helper.LogError("Can not find Acction " + id);
            return string.Empty;
        }
    }

    /// <summary>
    /// An unknown id falls back to the name "empty00", not to an empty string like the other
    /// lookups in this region.
    /// </summary>
    public string GetModelName(int id)
    {
        if (ModelSet.ContainsKey(id))
        {
            return ModelSet[id];
        }
        else
        {
            Helper.LogError("Can not find Model " + id);
            return "empty00";
        }
    }

    public string GetModelName(uint id)
    {

        return GetModelName((int)id);
    }

    public string GetMonsterModelName(string monsterName)
    {
        // Resolves monster name, then ModelID, then model name; an unknown monster gives an empty
        // string.
        if (GetMonster(monsterName) != null)
        {
            return GetModelName(GetMonster(monsterName).ModelID);
        }
        else
            return string.Empty;
    }

    public string GetEffectName(int id)
    {
        if (EffectSet.ContainsKey(id))
        {
            return EffectSet[id];
        }
        else
        {
            Helper.LogError("Can not find Effect " + id);
            return string.Empty;
        }
    }

    public string GetIconName(int id)
    {
        if (IconSet.ContainsKey(id))
        {
            return IconSet[id];
        }
        else
        {
            Helper.LogError("Can not find Icon " + id);
            return string.Empty;
        }
    }
    #endregion
    #region---活动管理---

    public Dictionary<int, ActivityData> ActivityDatas = new Dictionary<int, ActivityData>();

    public ActivityData GetActivityByID(int ID)
    {
        if (ActivityDatas.ContainsKey(ID))
        {
            return ActivityDatas[ID];
        }
        Helper.LogError("not find activity at this ID：" + ID);
        return null;
    }

    /// <summary>
    /// Zeroes JionNum and MaxNum on every loaded activity. Assigning fields of the stored objects
    /// does not change the dictionary itself, so the key enumeration continues without error.
    /// </summary>
    public void CleanActivityJoinNumData()
    {
        foreach (int item in ActivityDatas.Keys)
        {
            ActivityDatas[item].JionNum = 0;
            ActivityDatas[item].MaxNum = 0;
        }
    }

    #region ---公会魔王---

    public List<Guildboss> GuildBossList = new List<Guildboss>();

    /// <summary>
    /// Empties GuildBossList after the download. Each row's Cost text is applied to its costConfig
    /// and its reward icons are prepared before the row is added.
    /// </summary>
    IEnumerator LoadGuildBoss()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_activity_q_guildboss");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        GuildbossManager Guildboss = MyXML.LoadXml<GuildbossManager>(_www.assetBundle.LoadAsset("q_guildboss") as TextAsset);

        _www.assetBundle.Unload(false);
        _www = null;
        GuildBossList.Clear();
        for (int i = 0; i < Guildboss.guildbossdata.Count; i++)
        {
            Guildboss.guildbossdata[i].costConfig.SetCost(Guildboss.guildbossdata[i].Cost);
            Guildboss.guildbossdata[i].SetRewardIcons();
            GuildBossList.Add(Guildboss.guildbossdata[i]);
        }
    }
    #endregion
    #region 活动配置信息
    /// <summary>
    /// Each row gets OpenCloseTime and RewardIcons computed from its raw text through Helper, then
    /// it is upserted by ActiveID, so a later row replaces an earlier one. ActivityDatas is not
    /// cleared first.
    /// </summary>
    IEnumerator LoadActivityConfig()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_activity_q_activity");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        ActivityConfig activityCon = MyXML.LoadXml<ActivityConfig>(_www.assetBundle.LoadAsset("q_activity") as TextAsset);

        _www.assetBundle.Unload(false);
        _www = null;
        for (int i = 0; i < activityCon.activityDatas.Count; i++)
        {
            var item = activityCon.activityDatas[i];
            item.OpenCloseTime = MySingleton<Helper>.Instance.MaRegOpenCloseTime(item.OpenTime);
            item.RewardIcons = MySingleton<Helper>.Instance.StringToIntListAtReward(item.Reward);
            if (ActivityDatas.ContainsKey(item.ActiveID))
            {
                ActivityDatas[item.ActiveID] = item;
            }
            else
            {
                ActivityDatas.Add(item.ActiveID, item);
            }
        }
    }
    #endregion

    #endregion

    #region 炼金术
    /// <summary>
    /// Gem price for the given JoinNum from q_getdiamond; a missing key is reported and gives 0.
    /// </summary>
    public int GetAlchemyPayGemByNum(int num)
    {
        if (AlchemyPay.ContainsKey(num))
        {
            return AlchemyPay[num];
        }
        Helper.LogError("无当前KEY");
        return 0;
    }

    /// <summary>
    /// Money gained at the given PlayLevel from q_getmoney; a missing key gives 0.
    /// </summary>
    public int GetAlchemyMoneyByPlayerLv(int lv)
    {
        if (AlchemyGet.ContainsKey(lv))
        {
            return AlchemyGet[lv];
        }
        Helper.LogError("无当前KEY***");
        return 0;
    }

    public Dictionary<int, int> AlchemyPay = new Dictionary<int, int>();
    public Dictionary<int, int> AlchemyGet = new Dictionary<int, int>();

    /// <summary>
    /// Walks the files named in the list bundle, but recognises only two names. q_getdiamond.xml
    /// fills AlchemyPay (JoinNum to PayGem), and q_getmoney.xml fills AlchemyGet (PlayLevel to
    /// GetMoneyValue). Other files are downloaded and unloaded without being read. In both tables
    /// the last row for a key wins.
    /// </summary>
    IEnumerator LoadAlchemy()
    {

        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_alchemy_alchemyList");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        FileConfig files = MyXML.LoadXml<FileConfig>(_www.assetBundle.LoadAsset("alchemyList") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        for (int i = 0; i < files.files.Count; i++)
        {

            url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_alchemy_" + files.files[i].FName.Replace(".xml", string.Empty));
            _www = new WWW(url);
            yield return _www;
            if (_www.error != null)
            {
                Helper.LogError(_www.error);
                yield break;
            }
            if (files.files[i].FName == "q_getdiamond.xml")
            {
                AlchemyDiamond alchemyDiamond = MyXML.LoadXml<AlchemyDiamond>(_www.assetBundle.LoadAsset("q_getdiamond") as TextAsset);

                for (int j = 0; j < alchemyDiamond.payDiamondList.Count; j++)
                {
                    PayDiamond dia = alchemyDiamond.payDiamondList[j];

                    if (AlchemyPay.ContainsKey(dia.JoinNum))
                    {
                        AlchemyPay[dia.JoinNum] = dia.PayGem;

                    }
                    else
                    {
                        AlchemyPay.Add(dia.JoinNum, dia.PayGem);
                    }
                }
            }
            else if (files.files[i].FName == "q_getmoney.xml")
            {
                AlchemyMoney alchemyMoney = MyXML.LoadXml<AlchemyMoney>(_www.assetBundle.LoadAsset("q_getmoney") as TextAsset);

                for (int j = 0; j < alchemyMoney.getMoneyList.Count; j++)
                {
                    GetMoney getMoney = alchemyMoney.getMoneyList[j];

                    if (AlchemyGet.ContainsKey(getMoney.PlayLevel))
                    {
                        AlchemyGet[getMoney.PlayLevel] = getMoney.GetMoneyValue;

                    }
                    else
                    {
                        AlchemyGet.Add(getMoney.PlayLevel, getMoney.GetMoneyValue);
                    }
                }
            }
            _www.assetBundle.Unload(false);
            _www = null;
        }

    }
    #endregion
    #region---Buff---

    /// <summary>
    /// Buff ModelID to level to BuffData.
    /// </summary>
    private Dictionary<long, Dictionary<int, BuffData>> BuffDatas = new Dictionary<long, Dictionary<int, BuffData>>();

    /// <summary>
    /// Each buff's comma-separated Affect ids are parsed with int.Parse into affectList, which
    /// throws on a non-numeric entry. The record is then upserted by ModelID and Level, the last
    /// row per pair winning.
    /// </summary>
    IEnumerator LoadBuff()
    {

        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_buff_BuffList");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        FileConfig files = MyXML.LoadXml<FileConfig>(_www.assetBundle.LoadAsset("BuffList") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        for (int i = 0; i < files.files.Count; i++)
        {

            url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_buff_" + files.files[i].FName.Replace(".xml", string.Empty));
            _www = new WWW(url);
            yield return _www;
            if (_www.error != null)
            {
                Helper.LogError(_www.error);
                yield break;
            }
            BuffConfigure buffs = MyXML.LoadXml<BuffConfigure>(_www.assetBundle.LoadAsset(files.files[i].FName.Replace(".xml", string.Empty)) as TextAsset);
            _www.assetBundle.Unload(false);
            _www = null;
            for (int j = 0; j < buffs.BuffListPro.Count; j++)
            {
                BuffData data = buffs.BuffListPro[j];
                string[] affects = data.Affect.Split(new char[] { ',' });
                for (int b = 0; b < affects.Length; b++)
                {
                    int affec = int.Parse(affects[b]);
                    data.affectList.Add(affec);
                }

                string[] strX = data.Result.Split(new Char[] { '|' });
                for (int m = 0; m < strX.Length; m++)
                {
                    string[] resultvalue = strX[m].Split(new char[] { ',' });
                    BuffResult resultBuff = new BuffResult();
                    resultBuff.ResultType = int.Parse(resultvalue[0]);
                    resultBuff.ResultValue = int.Parse(resultvalue[1]);
                }
                if (!BuffDatas.ContainsKey(data.ModelID))
                {
                    BuffDatas.Add(data.ModelID, new Dictionary<int, BuffData>());
                    BuffDatas[data.ModelID].Add(data.Level, data);
                }
                else
                {
                    if (!BuffDatas[data.ModelID].ContainsKey(data.Level))
                    {
                        BuffDatas[data.ModelID].Add(data.Level, data);
                    }
                    else
                    {
                        BuffDatas[data.ModelID][data.Level] = data;
                    }

                }
            }
            buffs = null;
        }


    }

    /// <summary>
    /// Misses are reported and yield a new empty BuffData, never null.
    /// </summary>
    public BuffData GetBuffDataByLv(long id, int level)
    {
        if (!BuffDatas.ContainsKey(id))
        {
            Helper.LogError("Not found this buff:" + id);
        }
        else
        {
            if (!BuffDatas[id].ContainsKey(level))
            {
                Helper.LogError("Not found this buff :" + id + "  Level :" + level);
            }
            else
            {
                return BuffDatas[id][level];
            }
        }
        return new BuffData();
    }
    #endregion
    #region---精炼---
    /// <summary>
    /// Finds the config row for this add-on property, turns curvalue into a percentage of its
    /// maxvalue, and returns the colors of the first band whose value1..value2 range contains it.
    /// Anything over 100 uses the last band. A type with no row, or a percentage no band covers,
    /// gives an empty string.
    /// </summary>
    public string GetPropColor(EGOODS_ADDON_PRO type, int curvalue)
    {
        for (int i = 0; i < RefineColorInfo.property.proplist.Count; i++)
        {
            if (RefineColorInfo.property.proplist[i].AddonPro == type)
            {
                // Float arithmetic, then truncation: curvalue 59 with maxvalue 60 gives 98.33,
                // which becomes 98.
                int v = (int)(100.0f * curvalue / RefineColorInfo.property.proplist[i].maxvalue);
                if (v > 100)
                {
                    return RefineColorInfo.colorinfo.colorlist[RefineColorInfo.colorinfo.colorlist.Count - 1].colors;
                }

                for (int j = 0; j < RefineColorInfo.colorinfo.colorlist.Count; j++)
                {
                    if (v >= RefineColorInfo.colorinfo.colorlist[j].value1 && v <= RefineColorInfo.colorinfo.colorlist[j].value2)
                    {
                        return RefineColorInfo.colorinfo.colorlist[j].colors;
                    }
                }

            }
        }
        return string.Empty;
    }

    /// <summary>
    /// The same band lookup with the maximum passed in; a maximum of 0 gives an empty string before
    /// any division.
    /// </summary>
    public string GetPropColor(int curvalue, int curmaxvalue)
    {
        if (curmaxvalue == 0)
        {
            return string.Empty;
        }
        int v = (int)(100.0f * curvalue / curmaxvalue);
        if (v > 100)
        {
            return RefineColorInfo.colorinfo.colorlist[RefineColorInfo.colorinfo.colorlist.Count - 1].colors;
        }

        for (int j = 0; j < RefineColorInfo.colorinfo.colorlist.Count; j++)
        {
            if (v >= RefineColorInfo.colorinfo.colorlist[j].value1 && v <= RefineColorInfo.colorinfo.colorlist[j].value2)
            {
                return RefineColorInfo.colorinfo.colorlist[j].colors;
            }
        }

        return string.Empty;
    }

    private RefineInfo RefineColorInfo = new RefineInfo();

    IEnumerator LoadRefineColorInfo()
    {
        // Replaced before the download, so a failed load leaves a fresh empty RefineInfo rather
        // than the previous data.
        RefineColorInfo = new RefineInfo();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_Refine");

        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        RefineColorInfo = MyXML.LoadXml<RefineInfo>(_www.assetBundle.LoadAsset("Refine") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;

    }
    #endregion
    #region---强化---
    public StrengthenConfig GetStrengConfig()
    {
        return strengConfig;
    }

    IEnumerator LoadStrengthenXML()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_strengthen");

        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        strengConfig =
            MyXML.LoadXml<StrengthenConfig>(_www.assetBundle.LoadAsset("q_strengthen") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion
    #region---装备品质传家宝---
    public List<CharacterHouseGoodItem> QuanlityHouseDateXML = new List<CharacterHouseGoodItem>();

    /// <summary>
    /// q_rewardsam and q_rewardsamll are parsed the same way. Entries are split on ';', each entry
    /// on ',', and its second part on '=' into goods id and count. Example: "1,2001=3;2,2002=1"
    /// gives (2001, 3) and (2002, 1). Pairs from both strings go into the same SimpleGoodsList, and
    /// pairs that do not parse as numbers are skipped.
    /// </summary>
    IEnumerator LoadQualityHouseXML()
    {
        CharacterHouseDate QuanlityHouseItemList = new CharacterHouseDate();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_characterhouse");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        QuanlityHouseItemList = MyXML.LoadXml<CharacterHouseDate>(_www.assetBundle.LoadAsset("q_characterhouse") as TextAsset);

        for (int i = 0; i < QuanlityHouseItemList.CharacterHouseGoodsList.Count; i++)
        {
            string GreatGoodsOfAll = QuanlityHouseItemList.CharacterHouseGoodsList[i].q_rewardsam;
            string[] Useid = GreatGoodsOfAll.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            for (int t = 0; t < Useid.Length; t++)
            {
                string[] GreatGoodIdAndCount = Useid[t].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string GreatGoodIdAndCountStr = GreatGoodIdAndCount[1];
                string[] CanUseIdstrs = GreatGoodIdAndCountStr.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                string NeedIdOfGreatGoods = CanUseIdstrs[0];
                string NeedCountOfGreatGoods = CanUseIdstrs[1];
                int newnId = 0;
                int newnCount = 0;
                if (int.TryParse(NeedIdOfGreatGoods, out newnId) && int.TryParse(NeedCountOfGreatGoods, out newnCount))
                {
                    RewardData redata = new RewardData();
                    redata.rewardModelId = newnId;
                    redata.rewardNum = newnCount;
                    QuanlityHouseItemList.CharacterHouseGoodsList[i].SimpleGoodsList.Add(redata);
                }

            }

            string SmallGoodsOfAll = QuanlityHouseItemList.CharacterHouseGoodsList[i].q_rewardsamll;
            string[] Schemeidsrt = SmallGoodsOfAll.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            for (int q = 0; q < Schemeidsrt.Length; q++)
            {
                string[] SmallGoodIdAndCount = Schemeidsrt[q].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string SmallGoodIdAndCountStr = SmallGoodIdAndCount[1];
                string[] CanUseIdstrs = SmallGoodIdAndCountStr.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                string NeedIdOfSmallGoods = CanUseIdstrs[0];
                string NeedCountOfSmallGoods = CanUseIdstrs[1];
                int newnId = 0;
                int newnCount = 0;
                if (int.TryParse(NeedIdOfSmallGoods, out newnId) && int.TryParse(NeedCountOfSmallGoods, out newnCount))
                {
                    RewardData reSmalldata = new RewardData();
                    reSmalldata.rewardModelId = newnId;
                    reSmalldata.rewardNum = newnCount;
                    QuanlityHouseItemList.CharacterHouseGoodsList[i].SimpleGoodsList.Add(reSmalldata);
                }
            }
            QuanlityHouseDateXML.Add(QuanlityHouseItemList.CharacterHouseGoodsList[i]);
        }

        _www.assetBundle.Unload(false);
        _www = null;
    }

    private void ShowIdAndNum()
    {
        for (int i = 0; i < QuanlityHouseDateXML.Count; i++)
        {
            for (int j = 0; j < QuanlityHouseDateXML[i].SimpleGoodsList.Count; j++)
            {
                int simpleId = QuanlityHouseDateXML[i].SimpleGoodsList[j].rewardModelId;
                int simpcount = QuanlityHouseDateXML[i].SimpleGoodsList[j].rewardNum;
                Helper.LogError(simpleId + "ID+++++++++++++++++++++++++++++++++++++++++++++++");
                Helper.LogError(simpcount + "NUM+++++++++++++++++++++++++++++++++++++++++++++++");
            }

        }
    }

    /// <summary>
    /// First row with this q_level, whatever its q_type.
    /// </summary>
    public CharacterHouseGoodItem GetQuanlityHouseItem(int target)
    {
        for (int i = 0; i < QuanlityHouseDateXML.Count; i++)
        {
            if (QuanlityHouseDateXML[i].q_level == target)
            {
                return QuanlityHouseDateXML[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Matches the same two fields as GetQuanlityHouseItemByType; only the parameter order differs.
    /// </summary>
    public CharacterHouseGoodItem GetGoodsItem(int targegrade, int targettype)
    {
        for (int i = 0; i < QuanlityHouseDateXML.Count; i++)
        {
            if (QuanlityHouseDateXML[i].q_level == targegrade && QuanlityHouseDateXML[i].q_type == targettype)
            {
                return QuanlityHouseDateXML[i];
            }
        }
        return null;
    }

    public CharacterHouseGoodItem GetQuanlityHouseItemByType(int targetlevel, int targetTapy)
    {
        for (int i = 0; i < QuanlityHouseDateXML.Count; i++)
        {
            if (QuanlityHouseDateXML[i].q_type == targetTapy && QuanlityHouseDateXML[i].q_level == targetlevel)
            {
                return QuanlityHouseDateXML[i];
            }
        }
        return null;
    }
    #endregion

    #region---喇叭上涨---
    public List<ReputationItem> ReputationDateXML = new List<ReputationItem>();

    /// <summary>
    /// npc_number is split on ';' and each part that parses as an int goes into NpcList; other
    /// parts are skipped.
    /// </summary>
    IEnumerator LoadReputationXML()
    {
        int result = 0;
        ReputationDate ReputationDateList = new ReputationDate();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_reputation");

        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        ReputationDateList = MyXML.LoadXml<ReputationDate>(_www.assetBundle.LoadAsset("q_reputation") as TextAsset);
        for (int i = 0; i < ReputationDateList.ReputationList.Count; i++)
        {
            string item = ReputationDateList.ReputationList[i].npc_number;

            string[] usenpc = item.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            for (int b = 0; b < usenpc.Length; b++)
            {

                if (int.TryParse(usenpc[b], out result))
                {

                    ReputationDateList.ReputationList[i].NpcList.Add(result);
                }
            }

            ReputationDateXML.Add(ReputationDateList.ReputationList[i]);
        }

        _www.assetBundle.Unload(false);
        _www = null;
    }

    /// <summary>
    /// First reputation row whose re_id matches, or null.
    /// </summary>
    public ReputationItem GetPreItem(int target)
    {
        for (int i = 0; i < ReputationDateXML.Count; i++)
        {
            if (ReputationDateXML[i].re_id == target)
            {
                return ReputationDateXML[i];
            }
        }
        return null;
    }
    #endregion
    #region---坐骑---
    public Dictionary<int, mountrideitem> MountRideList = new Dictionary<int, mountrideitem>();
    public Dictionary<int, MountItem> MountDateXML = new Dictionary<int, MountItem>();

    //外观
    public Dictionary<int, MountItem> MountDisguiseDateXML = new Dictionary<int, MountItem>();

    public Dictionary<int, MountEquimentItem> MountEquimentDateXML = new Dictionary<int, MountEquimentItem>();

    /// <summary>
    /// Resets CurMountList.ID to 0 before downloading. For each mount row, Helper methods turn the
    /// raw star, cost and bone-star strings into the row's value collections, and the mount point
    /// position and rotation strings into vectors. Type 1 rows go into MountDateXML and all others
    /// into MountDisguiseDateXML; the first row per ID wins.
    /// </summary>
    IEnumerator LoadMountDateXML()
    {
        MountsDate MountDateList = new MountsDate();
        CurMountList.ID = 0;
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_mount");

        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        MountDateList = MyXML.LoadXml<MountsDate>(_www.assetBundle.LoadAsset("q_mount") as TextAsset);

        _www.assetBundle.Unload(false);
        _www = null;
        int cout = MountDateList.MountList.Count;
        string StrValue = string.Empty;
        MountDateXML.Clear();
        MountDisguiseDateXML.Clear();

        for (int i = 0; i < cout; i++)
        {
            //升星表处理
            StrValue = MountDateList.MountList[i].Starnumber;
            MySingleton<Helper>.Instance.SetIDValue(StrValue, MountDateList.MountList[i].StarUpValue);

            StrValue = MountDateList.MountList[i].Cost;
            MySingleton<Helper>.Instance.SetIDValue(StrValue, MountDateList.MountList[i].StarUpCost);

            StrValue = MountDateList.MountList[i].PropertyRate;
            MountDateList.MountList[i].AddValueRate = MySingleton<Helper>.Instance.StringToIntListAtMountAttribute(StrValue);

            //骨星处理
            StrValue = MountDateList.MountList[i].Zuanshixiaohao;
            MySingleton<Helper>.Instance.SetIDValue(StrValue, out MountDateList.MountList[i].CostStoneValue);

            StrValue = MountDateList.MountList[i].BoneStarValue;
            MySingleton<Helper>.Instance.SetIDValue(StrValue, MountDateList.MountList[i].dBoneStarValue);

            StrValue = MountDateList.MountList[i].BoneStarAdd;
            MySingleton<Helper>.Instance.SetIDValue(StrValue, MountDateList.MountList[i].dBoneStarAdd);

            StrValue = MountDateList.MountList[i].BoneStarCost;
            MySingleton<Helper>.Instance.SetIDValue(StrValue, MountDateList.MountList[i].dBoneStarCost);

            StrValue = MountDateList.MountList[i].BoneCostStone;
            MySingleton<Helper>.Instance.SetIDValue(StrValue, out MountDateList.MountList[i].BoneCostStoneValue);

            MountDateList.MountList[i].qPos = MySingleton<Helper>.Instance.SetVector3ByOpp(MountDateList.MountList[i].MountPointpos);
            MountDateList.MountList[i].qRotate = MySingleton<Helper>.Instance.SetVector3ByOpp(MountDateList.MountList[i].MountPointrotate);

            StrValue = MountDateList.MountList[i].Cqproperty;
            // mountspeed is the number after the first '_' in Cqproperty. Example: "speed_12"
            // gives 12. With no '_', IndexOf gives -1 and the whole string is tried, and TryParse
            // leaves 0 when it is not a number.
            if ((StrValue.IndexOf('_') + 1) < StrValue.Length)
            {
                int.TryParse((StrValue.Substring((StrValue.IndexOf('_') + 1))), out MountDateList.MountList[i].mountspeed);
            }
            if (MountDateList.MountList[i].Type == 1)
            {
                if (!MountDateXML.ContainsKey(MountDateList.MountList[i].ID))
                {
                    MountDateXML.Add(MountDateList.MountList[i].ID, MountDateList.MountList[i]);
                }
            }
            else
            {
                if (!MountDisguiseDateXML.ContainsKey(MountDateList.MountList[i].ID))
                {
                    MountDisguiseDateXML.Add(MountDateList.MountList[i].ID, MountDateList.MountList[i]);
                }
            }
        }

    }

    /// <summary>
    /// 骑乘坐骑装备
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadMountRideXML()
    {
        // Measures its own wall-clock time in milliseconds (DateTime ticks divided by 10000). The
        // figure includes the download wait and is reported at the end.
        countTime = System.DateTime.Now.Ticks / 10000;

        MountEquimentDateXML = new Dictionary<int, MountEquimentItem>();

        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_mountshipin");

        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        MountEquimentsDate MountEXML = MyXML.LoadXml<MountEquimentsDate>(_www.assetBundle.LoadAsset("q_mountshipin") as TextAsset);

        _www.assetBundle.Unload(false);
        _www = null;


        int nNum = MountEXML.MountEquimentsList.Count;
        string StrValue = string.Empty;
        MountEquimentDateXML.Clear();
        for (int i = 0; i < nNum; i++)
        {
            // Rows are keyed by Level, and the first row for a level is kept.
            int keyValue = MountEXML.MountEquimentsList[i].Level;
            StrValue = MountEXML.MountEquimentsList[i].Starnumber;
            MySingleton<Helper>.Instance.SetIDValue(StrValue, MountEXML.MountEquimentsList[i].eStarUpValue);

            StrValue = MountEXML.MountEquimentsList[i].Grandtotal;
            MySingleton<Helper>.Instance.SetIDValue(StrValue, MountEXML.MountEquimentsList[i].eStarAddRate);


            StrValue = MountEXML.MountEquimentsList[i].Consume;
            MySingleton<Helper>.Instance.SetIDValue(StrValue, MountEXML.MountEquimentsList[i].eStarUpCost);

            StrValue = MountEXML.MountEquimentsList[i].Property;
            MySingleton<Helper>.Instance.SetIDValue2(StrValue, MountEXML.MountEquimentsList[i].eStarAdd);


            StrValue = MountEXML.MountEquimentsList[i].Zuanshixiaohao;
            MySingleton<Helper>.Instance.SetIDValue(StrValue, out MountEXML.MountEquimentsList[i].StoneCost);
            if (!MountEquimentDateXML.ContainsKey(keyValue))
            {
                MountEquimentDateXML.Add(keyValue, MountEXML.MountEquimentsList[i]);
            }
        }
        countTime = System.DateTime.Now.Ticks / 10000 - countTime;
        Helper.LogError("读坐骑表消耗时间:" + countTime.ToString());
    }

    public MountItem GetMountFromList(int id)
    {
        // Only type 1 mounts are in MountDateXML; disguise mounts are never found here.
        if (MountDateXML.ContainsKey(id))
        {
            return MountDateXML[id];
        }
        return null;
    }

    #endregion
    #region - - - Tip提示 - - -
    public Dictionary<int, Dictionary<int, PushItem>> PushData = new Dictionary<int, Dictionary<int, PushItem>>();

    /// <summary>
    /// Creates the inner table the first time a system type is used, then sets the flag on an
    /// existing entry or adds a new PushItem.
    /// </summary>
    public void SetPushData(int systemtype, int type, bool hs)
    {
        if (!PushData.ContainsKey(systemtype))
        {
            PushData[systemtype] = new Dictionary<int, PushItem>();
        }

        if (PushData[systemtype].ContainsKey(type))
        {
            PushData[systemtype][type].pShow = hs;
        }
        else
        {
            PushData[systemtype].Add(type, new PushItem(type, hs));
        }
    }

    public bool CheckShowPushTip(int systemtype)
    {
        // True when any flag under the system type is set; an unknown system gives false.
        bool topShow = false;

        if (PushData.ContainsKey(systemtype))
        {
            foreach (var key in PushData[systemtype].Keys)
            {
                topShow = topShow || PushData[systemtype][key].pShow;
            }
        }

        return topShow;
    }
    #endregion
    #region ---顶级经验石---
    public IntensifyManager GetEquimentManager = new IntensifyManager();
    public PeakednessexpManager TopExpManager = new PeakednessexpManager();
    IEnumerator LoadPeakednessexpManagerXML()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_peakednessexp");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        TopExpManager = MyXML.LoadXml<PeakednessexpManager>(_www.assetBundle.LoadAsset("q_peakednessexp") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion
    #region ---团购卡---
    public List<Gpurchase> gPurchaseGroupBuy = new List<Gpurchase>();

    public List<Gpurchase> gPurchaseGroupPay = new List<Gpurchase>();
    /// <summary>
    /// Splits rows by Type: 13 goes to gPurchaseGroupBuy and every other value to
    /// gPurchaseGroupPay. Both lists are cleared first, so running it again replaces them.
    /// </summary>
    public IEnumerator LoadGPurchaseManagerXML()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_gpurchase");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        GPurchaseManager gPurchaseManager = MyXML.LoadXml<GPurchaseManager>(_www.assetBundle.LoadAsset("q_gpurchase") as TextAsset);
        int nNum = gPurchaseManager.GpurchaseList.Count;
        gPurchaseGroupBuy.Clear();
        gPurchaseGroupPay.Clear();
        for (int i = 0; i < nNum; i++)
        {
            if (gPurchaseManager.GpurchaseList[i].Type == 13)
            {
                gPurchaseGroupBuy.Add(gPurchaseManager.GpurchaseList[i]);
            }
            else
            {
                gPurchaseGroupPay.Add(gPurchaseManager.GpurchaseList[i]);
            }
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion
    #region ---拍卖全分支优化---

    public Dictionary<int, List<AuctionType>> AuctionTypeDate = new Dictionary<int, List<AuctionType>>();

    /// <summary>
    /// Two passes over the rows. The first creates an empty list for each BigType, and the second
    /// appends each row to its BigType's list in file order. Example: rows (1, a), (2, b), (1, c)
    /// give {1: [a, c], 2: [b]}.
    /// </summary>
    public IEnumerator LoadAuctionTypeManagerXML()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_AuctionType");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        AuctionTypeManager qAuctionTypeManager = MyXML.LoadXml<AuctionTypeManager>(_www.assetBundle.LoadAsset("q_AuctionType") as TextAsset);
        int nCount = qAuctionTypeManager.AuctionTypeList.Count;
        AuctionTypeDate.Clear();
        for (int i = 0; i < nCount; i++)
        {
            if (!AuctionTypeDate.ContainsKey(qAuctionTypeManager.AuctionTypeList[i].BigType))
            {
                AuctionTypeDate.Add(qAuctionTypeManager.AuctionTypeList[i].BigType, new List<AuctionType>());
            }
        }
        {
            for (int i = 0; i < nCount; i++)
            {
                if (AuctionTypeDate.ContainsKey(qAuctionTypeManager.AuctionTypeList[i].BigType))
                {
                    AuctionTypeDate[qAuctionTypeManager.AuctionTypeList[i].BigType].Add(qAuctionTypeManager.AuctionTypeList[i]);
                }
            }
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion
    #region ---一键满装---
    public List<FullStrengthItem> FullStrengthItemList = new List<FullStrengthItem>();
    /// <summary>
    /// Each row's DescByopp is computed from Desc through Helper before the row is added; the list
    /// is cleared first.
    /// </summary>
    public IEnumerator LoadFullStrengthManagerXML()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_intensifyactivate");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }

        FullStrengthManager qFullStrengthManager = MyXML.LoadXml<FullStrengthManager>(_www.assetBundle.LoadAsset("q_intensifyactivate") as TextAsset);
        int nNum = qFullStrengthManager.FullStrengthList.Count;

        FullStrengthItemList.Clear();
        for (int i = 0; i < nNum; i++)
        {
            qFullStrengthManager.FullStrengthList[i].DescByopp = MySingleton<Helper>.Instance.GetDescDataFromeOpp(qFullStrengthManager.FullStrengthList[i].Desc);
            FullStrengthItemList.Add(qFullStrengthManager.FullStrengthList[i]);
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion
    #region ---附灵功能---
    public List<PeakedAbiltyItem> PeakedAbiltyList = new List<PeakedAbiltyItem>();

    /// <summary>
    /// The list is cleared before the download, which keeps PeakedAbiltyList[i] pointing at the row
    /// just added in the loop below.
    /// </summary>
    IEnumerator LoadPeakedAbiltyManagerXML()
    {
        PeakedAbiltyList.Clear();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_peakedness");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        PeakedAbiltyManager PeakedAbilty = MyXML.LoadXml<PeakedAbiltyManager>(_www.assetBundle.LoadAsset("q_peakedness") as TextAsset);
        for (int i = 0; i < PeakedAbilty.PeakednessexpList.Count; i++)
        {
            PeakedAbiltyList.Add(PeakedAbilty.PeakednessexpList[i]);
            PeakedAbiltyList[i].SetPropertyList();
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion
    #region ---强化装备配置表---
    /// <summary>
    /// Replaces GetEquimentManager with the parsed table and runs SetEquiment on each row.
    /// </summary>
    IEnumerator LoadGetEquimentXML()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_intensify");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        GetEquimentManager = MyXML.LoadXml<IntensifyManager>(_www.assetBundle.LoadAsset("q_intensify") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        int VectCount = GetEquimentManager.IntensifyList.Count;
        for (int i = 0; i < VectCount; i++)
        {
            GetEquimentManager.IntensifyList[i].SetEquiment();
        }
    }
    #endregion
    #region ---主角背包装备使用主角拿灵石可用详表---
    public Dictionary<int, UseLighting> StoneUseLightingList = new Dictionary<int, UseLighting>();

    /// <summary>
    /// Only type 1 rows are indexed, by lvvalue, and later rows replace earlier ones. uselight
    /// refers to the list row itself, so the EquipmentUseLight value set through it lands on the
    /// stored row.
    /// </summary>
    IEnumerator LoadUseLighting()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_light");
        UseLightingManager getuselight = new UseLightingManager();

        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        getuselight = MyXML.LoadXml<UseLightingManager>(_www.assetBundle.LoadAsset("q_light") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        int vectcount = getuselight.UseLightingList.Count;
        for (int i = 0; i < vectcount; i++)
        {
            UseLighting uselight = new UseLighting();
            uselight = getuselight.UseLightingList[i];
            uselight.EquipmentUseLight = MySingleton<Helper>.Instance.GstStringIntFrom(getuselight.UseLightingList[i].q_Equiptype);
            MySingleton<Helper>.Instance.GetDicFromString(getuselight.UseLightingList[i].Noread, uselight.CantUseLightWeapon);

            if (getuselight.UseLightingList[i].type == 1)
            {
                int Key = getuselight.UseLightingList[i].lvvalue;
                if (!StoneUseLightingList.ContainsKey(Key))
                {
                    StoneUseLightingList.Add(Key, getuselight.UseLightingList[i]);
                }
                else
                {
                    StoneUseLightingList[Key] = getuselight.UseLightingList[i];
                }
            }
        }
    }
    #endregion
    #region ---玩家套装---
    public Dictionary<int, Itemtpscroll> SuitEquimentDataXML = new Dictionary<int, Itemtpscroll>();

    /// <summary>
    /// SuitEquimentDataXML is not cleared first, and Add throws on a repeated ID. Each row's number
    /// and desc strings are handed to SetIDValue with its two lists.
    /// </summary>
    IEnumerator LoadSuitEquimentXML()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_suit");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        ItemtpscrollManager data = MyXML.LoadXml<ItemtpscrollManager>(_www.assetBundle.LoadAsset("q_suit") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        int Vct = data.ItemtpscrollList.Count;
        for (int i = 0; i < Vct; i++)
        {
            string StrValue = string.Empty;
            StrValue = data.ItemtpscrollList[i].number;
            MySingleton<Helper>.Instance.SetIDValue(StrValue, data.ItemtpscrollList[i].PartEquipmentList);
            StrValue = data.ItemtpscrollList[i].desc;
            MySingleton<Helper>.Instance.SetIDValue(StrValue, data.ItemtpscrollList[i].EquipmentRewardList);
            SuitEquimentDataXML.Add(data.ItemtpscrollList[i].ID, data.ItemtpscrollList[i]);
        }
    }

    #endregion
    #region ---公会建筑---
    public GuildBuildingManager GuildBuildingManagerXML = new GuildBuildingManager();
    IEnumerator LoadGuildBuildXML()
    {
        GuildBuildingManagerXML = new GuildBuildingManager();

        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_guildbuilding");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        GuildBuildingManagerXML = MyXML.LoadXml<GuildBuildingManager>(_www.assetBundle.LoadAsset("q_guildbuilding") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion
    #region---背包仓库---
    public GridsConfing GridsConfing = new GridsConfing();

    /// <summary>
    /// Splits grid rows by index. 1000 and above go to the depot list; everything below 1000 goes
    /// to the packet list, since the second test always holds. Both lists are cleared first.
    /// </summary>
    IEnumerator LoadPacketDepot()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_packetdepot");
        q_GridsConfing gridsconfig = new q_GridsConfing();
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        gridsconfig = MyXML.LoadXml<q_GridsConfing>(_www.assetBundle.LoadAsset("packetdepot") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;

        GridsConfing.packetgrids.girds.Clear();
        GridsConfing.depotgrids.girds.Clear();
        for (int i = 0; i < gridsconfig.girds.Count; i++)
        {
            if (gridsconfig.girds[i].index / 1000 >= 1)
            {
                GridsConfing.depotgrids.girds.Add(gridsconfig.girds[i]);
            }
            else if (gridsconfig.girds[i].index < 1000)
            {
                GridsConfing.packetgrids.girds.Add(gridsconfig.girds[i]);
            }
        }
    }

    /// <summary>
    /// Sums gem over list positions stratindex to endindex inclusive, in the packet list for type 1
    /// and the depot list otherwise, stopping early at the end of the list. Example: gems [5, 5,
    /// 10, 10] with start 1 and end 2 give 15. A start after the end gives 0.
    /// </summary>
    public int GetCost(int type, int stratindex, int endindex)
    {
        int cost = 0;
        if (1 == type)
        {
            for (int i = stratindex; i < GridsConfing.packetgrids.girds.Count && i <= endindex; i++)
            {

                cost += GridsConfing.packetgrids.girds[i].gem;
            }
        }
        else
        {
            for (int i = stratindex; i < GridsConfing.depotgrids.girds.Count && i <= endindex; i++)
            {

                cost += GridsConfing.depotgrids.girds[i].gem;
            }
        }
        return cost;
    }
    #endregion

    #region ---登录界面TIP---
    private LoadingTips loadingTipsList = new LoadingTips();

    IEnumerator LoadLoadingTips()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_loadingTips");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        loadingTipsList = MyXML.LoadXml<LoadingTips>(_www.assetBundle.LoadAsset("loadingTips") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;

    }

    /// <summary>
    /// Picks a random loading tip and resolves its text; an empty or missing tip list gives an
    /// empty string.
    /// </summary>
    public string GetLoadingTips()
    {
        if (loadingTipsList != null && loadingTipsList.TipsList.Count != 0)
        {
            int pos = UnityEngine.Random.Range(0, loadingTipsList.TipsList.Count);
            string loadingtips = GetString(loadingTipsList.TipsList[pos].strid);
            if (!loadingtips.Equals(string.Empty))
                return loadingtips;
            else
                return string.Empty;
        }
        return string.Empty;
    }

    #endregion

    #region---副本管理---
    public PhySicalPowerInfo phyPowerInfo = null;
    public int PhyPowerUseNum = -100;

    /// <summary>
    /// Indexed lookup that reports a miss; GetZoneInfo below scans the raw list and reports
    /// nothing.
    /// </summary>
    public ZoneInfo GetZoneInfoByID(int modelID)
    {
        if (ZoneInfoConfig.ContainsKey(modelID))
        {
            return ZoneInfoConfig[modelID];
        }
        else
        {
            Helper.LogError("找不到当前副本ID:" + modelID);
            return null;
        }
    }

    /// <summary>
    /// ZoneInfoConfig is replaced only after a successful download. Each zone's cost text and
    /// reward text are parsed before it is indexed by ZoneID with Add, which throws on a repeated
    /// id.
    /// </summary>
    IEnumerator LoadZoneConfige()
    {
        zoneConfig = new ZoneConfig();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_zone");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        ZoneInfoConfig = new Dictionary<int, ZoneInfo>();
        zoneConfig = MyXML.LoadXml<ZoneConfig>(_www.assetBundle.LoadAsset("q_zone") as TextAsset);

        for (int i = 0; i < zoneConfig.zoneInfoList.Count; i++)
        {
            zoneConfig.zoneInfoList[i].costConfig.SetCost(zoneConfig.zoneInfoList[i].Cost);
            zoneConfig.zoneInfoList[i].RewardGoodsNum = MySingleton<Helper>.Instance.StringToIntListAtReward(zoneConfig.zoneInfoList[i].RewardGood);
            ZoneInfoConfig.Add(zoneConfig.zoneInfoList[i].ZoneID, zoneConfig.zoneInfoList[i]);
        }
        _www.assetBundle.Unload(false);
        _www = null;

    }

    /// <summary>
    /// Linear scan over zoneConfig's list; null on a miss, with no report.
    /// </summary>
    public ZoneInfo GetZoneInfo(int zoneid)
    {
        for (int i = 0; i < zoneConfig.zoneInfoList.Count; i++)
        {
            if (zoneConfig.zoneInfoList[i].ZoneID == zoneid)
            {
                return zoneConfig.zoneInfoList[i];
            }
        }
        return null;
    }
    #endregion

    #region ---福利系统---
    public Dictionary<int, WelfareSevenReward> sevenRewardDic = new Dictionary<int, WelfareSevenReward>();
    public Dictionary<int, OnlineReward> onlineRewardDic = new Dictionary<int, OnlineReward>();
    public Dictionary<int, ThirtyReward> thirtyRewardDic = new Dictionary<int, ThirtyReward>();

    /// <summary>
    /// The three welfare getters call Helper.Log on a miss and return null.
    /// </summary>
    public WelfareSevenReward GetWelfareSevenLoginByID(int id)
    {
        if (sevenRewardDic.ContainsKey(id))
        {
            return sevenRewardDic[id];
        }
        Helper.Log("查无此ID:" + id);
        return null;
    }

    public OnlineReward GetWelfareOnlineByID(int id)
    {
        if (onlineRewardDic.ContainsKey(id))
        {
            return onlineRewardDic[id];
        }
        Helper.Log("查无此ID:" + id);
        return null;
    }
    public ThirtyReward GetWelfareThirtyByID(int id)
    {
        if (thirtyRewardDic.ContainsKey(id))
        {
            return thirtyRewardDic[id];
        }
        Helper.Log("查无此ID:" + id);
        return null;
    }

    /// <summary>
    /// The welfare config tables are replaced with empty dictionaries before the download, so
    /// lookups during a load miss. Reward text is parsed per day, and Add throws on a repeated
    /// DayID.
    /// </summary>
    IEnumerator LoadWelfareOnlineConfige()
    {
        onlineRewardDic = new Dictionary<int, OnlineReward>();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_online");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        WelfareOnlineConfig welfareOnlineConfig = MyXML.LoadXml<WelfareOnlineConfig>(_www.assetBundle.LoadAsset("q_online") as TextAsset);

        for (int i = 0; i < welfareOnlineConfig.onlineRewardList.Count; i++)
        {
            welfareOnlineConfig.onlineRewardList[i].RewardGoodsNum = MySingleton<Helper>.Instance.StringToIntListAtReward(welfareOnlineConfig.onlineRewardList[i].DayReward);
            onlineRewardDic.Add(welfareOnlineConfig.onlineRewardList[i].DayID, welfareOnlineConfig.onlineRewardList[i]);
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }

    /// <summary>
    /// Same pattern for the thirty-day table from q_addup.
    /// </summary>
    IEnumerator LoadWelfareThirtyConfige()
    {
        thirtyRewardDic = new Dictionary<int, ThirtyReward>();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_addup");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        WelfareThirtyConfig welfareThirtyConfig = MyXML.LoadXml<WelfareThirtyConfig>(_www.assetBundle.LoadAsset("q_addup") as TextAsset);

        for (int i = 0; i < welfareThirtyConfig.thirtyRewardList.Count; i++)
        {
            welfareThirtyConfig.thirtyRewardList[i].RewardGoodsNum = MySingleton<Helper>.Instance.StringToIntListAtReward(welfareThirtyConfig.thirtyRewardList[i].DayReward);
            thirtyRewardDic.Add(welfareThirtyConfig.thirtyRewardList[i].DayID, welfareThirtyConfig.thirtyRewardList[i]);
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }

    /// <summary>
    /// Same pattern for the login reward table from q_login, which feeds sevenRewardDic.
    /// </summary>
    IEnumerator LoadWelfareConfige()
    {
        sevenRewardDic = new Dictionary<int, WelfareSevenReward>();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_login");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        WelfareLoginConfig welfareLoginConfig = MyXML.LoadXml<WelfareLoginConfig>(_www.assetBundle.LoadAsset("q_login") as TextAsset);
        for (int i = 0; i < welfareLoginConfig.welfareLoginRewardList.Count; i++)
        {
            welfareLoginConfig.welfareLoginRewardList[i].RewardGoodsNum = MySingleton<Helper>.Instance.StringToIntListAtReward(welfareLoginConfig.welfareLoginRewardList[i].DayReward);
            sevenRewardDic.Add(welfareLoginConfig.welfareLoginRewardList[i].DayID, welfareLoginConfig.welfareLoginRewardList[i]);
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion

    #region ---打坐---
    public MeditationInfo Meditationinfo;
    public int MeditationNumAll = 0;
    public int MeditationTimers = 0;
    public List<RewardGoods_M> MeditationRewards = new List<RewardGoods_M>();
    public bool IsMeditation = false;
    public float MeditationDeltaTime = 0;
    /// <summary>
    /// goodsNum of the first meditation reward with this model id, or 0.
    /// </summary>
    public long GerMeditationReward(int modelID)
    {
        for (int i = 0; i < MeditationRewards.Count; i++)
        {
            if (MeditationRewards[i].goodsModelId == modelID)
            {
                return MeditationRewards[i].goodsNum;
            }
        }
        return 0;
    }

    IEnumerator LoadMeditationConfige()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_meditation");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        MeditationConfig meditationConfig = MyXML.LoadXml<MeditationConfig>(_www.assetBundle.LoadAsset("q_meditation") as TextAsset);

        meditationConfig.meditationInfo.RewardGoodsNum = MySingleton<Helper>.Instance.StringToIntListAtReward(meditationConfig.meditationInfo.Reward);
        Meditationinfo = meditationConfig.meditationInfo;
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion
    #region---野外BOSS---

    public Dictionary<int, OutSideBossInfo> OutSideBossInfoConfig = new Dictionary<int, OutSideBossInfo>();

    public OutSideBossInfo GetOutSideBossInfo(int id)
    {
        if (OutSideBossInfoConfig.ContainsKey(id))
        {
            return OutSideBossInfoConfig[id];
        }
        return null;
    }

    /// <summary>
    /// The table is replaced only after a successful download; reward text is parsed per boss and
    /// Add throws on a repeated ID.
    /// </summary>
    IEnumerator LoadOutBossConfig()
    {
        OutSideBossConfig outBossConfig = new OutSideBossConfig();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_fieldboss");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        OutSideBossInfoConfig = new Dictionary<int, OutSideBossInfo>();

        outBossConfig = MyXML.LoadXml<OutSideBossConfig>(_www.assetBundle.LoadAsset("q_fieldboss") as TextAsset);

        for (int i = 0; i < outBossConfig.outsideBossList.Count; i++)
        {
            outBossConfig.outsideBossList[i].RewardGoodsNum = MySingleton<Helper>.Instance.StringToIntListAtReward(outBossConfig.outsideBossList[i].Goods);
            OutSideBossInfoConfig.Add(outBossConfig.outsideBossList[i].ID, outBossConfig.outsideBossList[i]);
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }

    #endregion

    #region ---体力功能---
    IEnumerator LoadPhysicalPowerConfig()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_physicalpower");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        PhysicalPowerConfig phyPowerConfig = MyXML.LoadXml<PhysicalPowerConfig>(_www.assetBundle.LoadAsset("q_physicalpower") as TextAsset);
        phyPowerInfo = phyPowerConfig.phyInfo;
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion

    #region---称号管理---

    public Dictionary<int, TittleInfo> TittleInfoConfig = new Dictionary<int, TittleInfo>();

    public TittleInfo GetTittleInfoByID(int id)
    {
        if (TittleInfoConfig.ContainsKey(id))
        {
            return TittleInfoConfig[id];
        }
        return null;
    }
    IEnumerator LoadTittleConfig()
    {
        TittleConfig tittleConfig = new TittleConfig();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_title");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        TittleInfoConfig = new Dictionary<int, TittleInfo>();

        tittleConfig = MyXML.LoadXml<TittleConfig>(_www.assetBundle.LoadAsset("q_title") as TextAsset);

        for (int i = 0; i < tittleConfig.tittleInfoList.Count; i++)
        {
            TittleInfoConfig.Add(tittleConfig.tittleInfoList[i].TittleID, tittleConfig.tittleInfoList[i]);
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }

    /// <summary>
    /// Reports only misses with a positive id; 0 and negative ids return null silently.
    /// </summary>
    public TittleInfo GetTittleInfo(int id)
    {
        if (TittleInfoConfig.ContainsKey(id))
        {
            return TittleInfoConfig[id];
        }
        else
        {
            if (id > 0)
                Helper.LogError("查无此ID:" + id);
            return null;
        }
    }

    /// <summary>
    /// Scans the titles the player owns and keeps the configured title of Type 15 with the highest
    /// TittleID, then returns its TittleName text. With no such title, text 700153 is returned.
    /// </summary>
    public string GetMaxAreanTitle()
    {
        string showStr = UnitySingleton<DataManager>.Instance.GetString(700153); //无称号
        TittleInfo tinfo = null;
        int maxTitleId = 0;
        int maxStr = 0;
        foreach (var info in titleInfoDic.Values)
        {
            tinfo = GetTittleInfo(info.titleid);
            if (tinfo.Type == 15 && tinfo.TittleID > maxTitleId)
            {
                maxTitleId = tinfo.TittleID;
                maxStr = tinfo.TittleName;
            }
        }
        if (maxStr != 0)
        {
            showStr = UnitySingleton<DataManager>.Instance.GetString(maxStr);
        }
        return showStr;
    }
    #endregion
    #region---成就管理---

    public Dictionary<int, AchievementInfo> AchievementInfoConfig = new Dictionary<int, AchievementInfo>();
    public Dictionary<int, int> AchTypeByIDs = new Dictionary<int, int>();
    public Dictionary<int, AchLeft> AchleftConfig = new Dictionary<int, AchLeft>();

    /// <summary>
    /// Two downloads in sequence. q_ach rows are keyed by AchID. q_achkfd rows are keyed by
    /// AchShowID, with a second map from AchType to AchShowID. If the second download fails, the
    /// first table is already in place.
    /// </summary>
    IEnumerator LoadAchievementConfig()
    {
        AchievementConfig achievementConfig = new AchievementConfig();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_ach");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        AchievementInfoConfig = new Dictionary<int, AchievementInfo>();
        achievementConfig = MyXML.LoadXml<AchievementConfig>(_www.assetBundle.LoadAsset("q_ach") as TextAsset);
        for (int i = 0; i < achievementConfig.achievementInfoList.Count; i++)
        {
            achievementConfig.achievementInfoList[i].RewardGoodsNum = MySingleton<Helper>.Instance.StringToIntListAtReward(achievementConfig.achievementInfoList[i].AchReward);
            AchievementInfoConfig.Add(achievementConfig.achievementInfoList[i].AchID, achievementConfig.achievementInfoList[i]);
        }
        _www.assetBundle.Unload(false);
        _www = null;
        string url1 = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_achkfd");
        WWW _www1 = new WWW(url1);
        yield return _www1;
        if (_www1.error != null)
        {
            Helper.LogError(_www1.error);
            yield break;
        }

        AchleftConfig = new Dictionary<int, AchLeft>();
        AchTypeByIDs = new Dictionary<int, int>();
        AchLeftConfig achLeftConfig = MyXML.LoadXml<AchLeftConfig>(_www1.assetBundle.LoadAsset("q_achkfd") as TextAsset);
        for (int i = 0; i < achLeftConfig.achLeftList.Count; i++)
        {
            AchleftConfig.Add(achLeftConfig.achLeftList[i].AchShowID, achLeftConfig.achLeftList[i]);
            AchTypeByIDs.Add(achLeftConfig.achLeftList[i].AchType, achLeftConfig.achLeftList[i].AchShowID);
        }
        _www1.assetBundle.Unload(false);
        _www1 = null;
    }

    public AchievementInfo GetAchievementByID(int id)
    {
        if (AchievementInfoConfig.ContainsKey(id))
        {
            return AchievementInfoConfig[id];
        }
        return null;
    }
    #endregion

    #region---pk---

    public PKConfig pc = new PKConfig();

    /// <summary>
    /// Quality 1 to 7 map to bracketed hex color tags; any other value gives an empty string.
    /// </summary>
    public string GetNameColor(byte Quality)
    {
        string colorname = string.Empty;
        switch (Quality)
        {
            case 1:
                colorname = "[ffffff]";
                break;
            case 2:
                colorname = "[1eff00]";
                break;
            case 3:
                colorname = "[0070dd]";
                break;
            case 4:
                colorname = "[a335ee]";
                break;
            case 5:
                colorname = "[ff8000]";
                break;
            case 6:
                colorname = "[ff0000]";
                break;
            case 7:
                colorname = "[e5cc80]";
                break;
        }
        return colorname;
    }

    /// <summary>
    /// Quality 1 to 6 map to language ids 610660 to 610665 in order; 7 and other values give an
    /// empty string.
    /// </summary>
    public string GetNameQuailty(byte Quality)
    {
        string qualityname = string.Empty;
        switch (Quality)
        {
            case 1:
                qualityname = UnitySingleton<DataManager>.Instance.GetString(610660);
                break;
            case 2:
                qualityname = UnitySingleton<DataManager>.Instance.GetString(610661);
                break;
            case 3:
                qualityname = UnitySingleton<DataManager>.Instance.GetString(610662);
                break;
            case 4:
                qualityname = UnitySingleton<DataManager>.Instance.GetString(610663);
                break;
            case 5:
                qualityname = UnitySingleton<DataManager>.Instance.GetString(610664);
                break;
            case 6:
                qualityname = UnitySingleton<DataManager>.Instance.GetString(610665);
                break;
            case 7:
                break;
        }
        return qualityname;
    }


    /// <summary>
    /// States 0, 1, 3 and 4 have tags; 2 and any other value give an empty string.
    /// </summary>
    public string GetPKColor(int state)
    {
        string color = string.Empty;
        switch (state)
        {
            case 0:
                color = "[ffffff]";
                break;
            case 1:
                color = "[ffff00]";
                break;
            case 3:
                color = "[ff0000]";
                break;
            case 4:
                color = "[1eff00]";
                break;
        }
        return color;
    }

    public string _GetPKColor(int state)
    {
        string str = string.Empty;
        PKState info = null;
        // The config row is chosen by the main player's bAttackModel, not by state, and the last
        // matching row is kept. state only picks the color tag, and the text is closed with "[-]".
        // No match gives an empty string.
        for (int i = 0; i < pc.pkInfo.Count; i++)
        {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bAttackModel == pc.pkInfo[i].State)
            {
                info = pc.pkInfo[i];
            }

        }
        if (info != null)
        {
            str = GetPKColor(state) + GetString(info.SignID) + "[-]";
        }
        return str;
    }


    IEnumerator LoadPKConfige()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_PKState");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        pc = MyXML.LoadXml<PKConfig>(_www.assetBundle.LoadAsset("PKState") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion
    #region---宝石---

    public InlayCost inlayCost = new InlayCost();

    IEnumerator LoadInlayCost()
    {
        inlayCost = new InlayCost();
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_goodsinlay");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        inlayCost = MyXML.LoadXml<InlayCost>(_www.assetBundle.LoadAsset("q_goodsinlay") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion
    #region ---战斗力设置---

    public GoodForceXml GoodFightForce = new GoodForceXml();

    public Dictionary<EGOODS_ADDON_PRO, float> GoodForce_Knight = new Dictionary<EGOODS_ADDON_PRO, float>();
    public Dictionary<EGOODS_ADDON_PRO, float> GoodForce_Magic = new Dictionary<EGOODS_ADDON_PRO, float>();
    public Dictionary<EGOODS_ADDON_PRO, float> GoodForce_Hunter = new Dictionary<EGOODS_ADDON_PRO, float>();
    public Dictionary<EGOODS_ADDON_PRO, float> GoodForce_MadWarrior = new Dictionary<EGOODS_ADDON_PRO, float>();
    public Dictionary<EGOODS_ADDON_PRO, float> GoodForce_Creed = new Dictionary<EGOODS_ADDON_PRO, float>();

    /// <summary>
    /// Each row's Occupation selects the weight table it fills: 1 Knight, 2 Magic, 3 Hunter, 4
    /// Creed, 5 MadWarrior; other values are ignored. SetGoodFightForce clears the table first, so
    /// with several rows for one occupation the last row wins.
    /// </summary>
    IEnumerator LoadGoodFightForce()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_Force");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        GoodFightForce = MyXML.LoadXml<GoodForceXml>(_www.assetBundle.LoadAsset("q_Force") as TextAsset);
        int vecnum = GoodFightForce.GoodForceList.Count;
        for (int i = 0; i < vecnum; i++)
        {
            switch (GoodFightForce.GoodForceList[i].Occupation)
            {
                case 1:
                    SetGoodFightForce(GoodFightForce.GoodForceList[i], GoodForce_Knight);
                    break;
                case 2:
                    SetGoodFightForce(GoodFightForce.GoodForceList[i], GoodForce_Magic);
                    break;
                case 3:
                    SetGoodFightForce(GoodFightForce.GoodForceList[i], GoodForce_Hunter);
                    break;
                case 4:
                    SetGoodFightForce(GoodFightForce.GoodForceList[i], GoodForce_Creed);
                    break;
                case 5:
                    SetGoodFightForce(GoodFightForce.GoodForceList[i], GoodForce_MadWarrior);
                    break;
                default:
                    break;
            }
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }
    /// <summary>
    /// Writes twenty fixed EGOODS_ADDON_PRO keys, one per stat field of the row, after clearing the
    /// table; a new stat needs its key added here.
    /// </summary>
    private void SetGoodFightForce(GoodForce goodforce, Dictionary<EGOODS_ADDON_PRO, float> dictionary)
    {
        dictionary.Clear();
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_HP_VALUE_ADD, goodforce.HP);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_MP_VALUE_ADD, goodforce.MP);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_ATK_PHY_VALUE_ADD, goodforce.Physicalattack_max);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_ATK_ELE_VALUE_ADD, goodforce.Magicattack_max);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_ADDTION_ARMOR_VALUE_ADD, goodforce.Physicaldefense);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_RESIST_VALUE_ADD, goodforce.Magicdefense);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_HIT_VALUE_ADD, goodforce.Hit);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_DODGE_VALUE_ADD, goodforce.Dodge);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_TEN_VALUE_ADD, goodforce.Toughness);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_CT_Frame_ADD, goodforce.Crit);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_CT_VALUE_ADD, goodforce.Critpower);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_METAL_PHY_ADD, goodforce.Damagepenetration);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_MOFAJIANFEI_ADD, goodforce.Damagereduction_Magic);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_WULIJIANFEI_ADD, goodforce.Damagereduction_Physics);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_WUIFANSHANG_ADD, goodforce.Antiinjury_Physics);
        dictionary.Add(EGOODS_ADDON_PRO.EGAP_MOFAFANSHANG_ADD, goodforce.Antiinjury_Magic);
        dictionary.Add(EGOODS_ADDON_PRO.Bare_Hit, goodforce.Bare_Hit);
        dictionary.Add(EGOODS_ADDON_PRO.Bare_Dodge, goodforce.Bare_Dodge);
        dictionary.Add(EGOODS_ADDON_PRO.Bare_Critpower, goodforce.Bare_Critpower);
        dictionary.Add(EGOODS_ADDON_PRO.Bare_Speed, goodforce.Bare_Speed);
    }
    #endregion
    #region---引导---
    /// <summary>
    /// Finished guide indexes, each stored with itself as the value.
    /// </summary>
    private Dictionary<int, int> OverGuideList = new Dictionary<int, int>();

    /// <summary>
    /// Trigger key ("type_trigger") to guide index.
    /// </summary>
    private Dictionary<string, int> GuideIndexList = new Dictionary<string, int>();

    private Dictionary<int, GuideData> GuideDataList = new Dictionary<int, GuideData>();

    /// <summary>
    /// Parses the '_'-joined list that SetGuideOver saves. Example: "_3_7" splits into "", "3" and
    /// "7"; the empty part fails TryParse and is skipped, leaving {3, 7}.
    /// </summary>
    public void InitGuide(string s)
    {
        OverGuideList.Clear();
        string[] str = s.Split('_');
        for (int i = 0; i < str.Length; i++)
        {
            int value = 0;
            if (int.TryParse(str[i], out value))
            {
                OverGuideList[value] = value;
            }
        }
    }

    /// <summary>
    /// A repeated guide Index is skipped entirely. The trigger key is TriggerType + "_" + Trigger,
    /// the same format GetGuideKey builds; when two guides share a key, the first keeps it.
    /// </summary>
    IEnumerator LoadGuide()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_guide");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        GuideSet guideSet = MyXML.LoadXml<GuideSet>(_www.assetBundle.LoadAsset("guide") as TextAsset);
        IEnumerator<GuideData> t = guideSet.GuideList.GetEnumerator();
        while (t.MoveNext())
        {
            GuideData data = t.Current;
            if (GuideDataList.ContainsKey(data.Index))
            {
                Helper.LogError("引导ID重复：" + data.Index);
                continue;
            }
            GuideDataList.Add(data.Index, data);


            if (!GuideIndexList.ContainsKey(data.TriggerType + "_" + data.Trigger))
            {
                GuideIndexList.Add(data.TriggerType + "_" + data.Trigger, data.Index);
            }
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }

    public GuideData GetGuideData(int Index)
    {
        if (GuideDataList.ContainsKey(Index))
        {
            return GuideDataList[Index];
        }
        Helper.LogError("not found this guide index: " + Index);
        return null;
    }

    public GuideData GetGuideData(string key)
    {
        if (GuideIndexList.ContainsKey(key))
        {
            return GetGuideData(GuideIndexList[key]);
        }
        Helper.LogError("not found this guide: " + key);
        return null;
    }

    /// <summary>
    /// True when a guide is triggered by this key and its index is not yet recorded as finished.
    /// </summary>
    public bool HasThisGuide(int level)
    {
        string key = GetGuideKey(level);

        return GuideIndexList.ContainsKey(key) && !OverGuideList.ContainsKey(GuideIndexList[key]);
         
    }

    public bool HasThisGuide(GuideTriggerType tType, int group, int task)
    {
        string key = GetGuideKey(tType, group, task);

        return GuideIndexList.ContainsKey(key) && !OverGuideList.ContainsKey(GuideIndexList[key]);

    }

    public string GetGuideKey(int lv)
    {

        // Example: level 10 gives the number of GUIDETYPE_TOLEVEL, then "_", then "10".
        return ((int)GuideTriggerType.GUIDETYPE_TOLEVEL).ToString() + "_" + lv.ToString();
    }

    public string GetGuideKey(GuideTriggerType tType, int group, int task)
    {
        // Example: group 2 and task 15 give the type number, "_", then "2,15".
        return ((int)tType).ToString() + "_" + group.ToString() + "," + task.ToString();
    }

    /// <summary>
    /// A negative index clears all finished guides and saves an empty string. Otherwise the index
    /// is recorded and the whole set is rewritten as "_" plus each key, so {3, 7} becomes "_3_7".
    /// The key combines the main player's DisName, "K_GO" and the chosen server id.
    /// </summary>
    public void SetGuideOver(int index)
    {
        string str = string.Empty;
        if (index < 0)
        {
            OverGuideList.Clear();
            Helper.LogError("清理引导信息");
        }
        else
        {
            OverGuideList[index] = index;

            foreach (var key in OverGuideList.Keys)
            {
                str = str + "_" + key;
            }
        }

        LocalSetting.SetString(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().DisName + "K_GO" + UnitySingleton<GameApp>.Instance.ChoseServerInfo.id, str);

    }
    #endregion
    #region---策划额外加的提示信息---
    public TipMessageConfig tipMessage = new TipMessageConfig();
    IEnumerator LoadTipMessage()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_TipMessageConfig");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        tipMessage = MyXML.LoadXml<TipMessageConfig>(_www.assetBundle.LoadAsset("TipMessageConfig") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }

    #endregion
    #region---公会系统---

    public GuildInformation GuildInfo = new GuildInformation();

    public Dictionary<int, GuildInfo> GuildInfoList = new Dictionary<int, GuildInfo>();

    /// <summary>
    /// GuildInfoList is cleared after the download and keyed by Level, first row per level kept.
    /// </summary>
    IEnumerator LoadGuildInfo()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_guild");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        GuildInfo = MyXML.LoadXml<GuildInformation>(_www.assetBundle.LoadAsset("q_guild") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        GuildInfoList.Clear();
        if (GuildInfo.GuildList.Count != 0)
        {
            for (int i = 0; i < GuildInfo.GuildList.Count; i++)
            {
                if (!GuildInfoList.ContainsKey(GuildInfo.GuildList[i].Level))
                {
                    GuildInfoList.Add(GuildInfo.GuildList[i].Level, GuildInfo.GuildList[i]);
                }
            }
        }



    }
    #endregion
    #region --- 玩家转职信息XML  转职任务 ID ---

    private ChangeJob ChangeJobInfo = new ChangeJob();

    public byte GetmyGuildJob()
    {
        // Job byte of the main player's own member entry; without one, GDT_OTHER.
        if (MyTradeMenber.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID))
        {
            return MyTradeMenber[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID].byJob;
        }
        else
        {
            return (byte)DepartmentType.GDT_OTHER;
        }
    }

    IEnumerator LoadChangeJobInfo()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_ChangeJob");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        ChangeJobInfo = MyXML.LoadXml<ChangeJob>(_www.assetBundle.LoadAsset("ChangeJob") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }

    /// <summary>
    /// TaskValueList stays null until this finishes, and meanwhile the quest checks in
    /// _FunctionCanUse let gates pass.
    /// </summary>
    IEnumerator LoadTaskValue()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_taskvalue");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        TaskValueList = MyXML.LoadXml<TaskValue>(_www.assetBundle.LoadAsset("q_taskvalue") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }

    /// <summary>
    /// A new list on each call with the job items of this occupation; if ChangeJobInfo is null, the
    /// list is empty.
    /// </summary>
    public List<JobItem> GetMyOccJobItem(int occ)
    {
        List<JobItem> item = new List<JobItem>();

        if (ChangeJobInfo != null)
        {
            for (int i = 0; i < ChangeJobInfo.ItemList.Count; i++)
            {
                if (ChangeJobInfo.ItemList[i].OccType == occ)
                {
                    item.Add(ChangeJobInfo.ItemList[i]);
                }
            }
        }
        
        return item;
    }

    /// <summary>
    /// The last job item whose ModelID matches the main player's ModelID supplies the title; with
    /// no match, text 610647 is returned.
    /// </summary>
    public string GetJobString()
    {
        string str = UnitySingleton<DataManager>.Instance.GetString(610647); //未知
        for (int i = 0; i < ChangeJobInfo.ItemList.Count; i++)
        {
            if (ChangeJobInfo.ItemList[i].ModelID == UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ModelID)
            {
                str = UnitySingleton<DataManager>.Instance.GetString(ChangeJobInfo.ItemList[i].TitleNameID);
            }
        }
        return str;
    }

    /// <summary>
    /// Builds a MonsterAttribute from an NPC message. Ids, model, name, position, camp and angle
    /// are copied. type is forced to MOTYPE_GOODS, and the rest take fixed defaults: speed 0, level
    /// 0, hp and max hp 100, scale 1. Buffs are copied into fresh BuffAttribute1 objects after the
    /// list is cleared.
    /// </summary>
    public com.game.proto.MonsterAttribute MonsterAttribute(com.game.proto.NpcAttribute data)
    {
        com.game.proto.MonsterAttribute info = new com.game.proto.MonsterAttribute();
        info.id = data.npcId;
        info.modelId = data.npcModelId;
        info.type = (int)MOTYPE.MOTYPE_GOODS;
        info.npcRes = data.npcRes;
        info.MonsertName = data.npcName;
        info.m_fPosX = data.x;
        info.m_fPosZ = data.z;
        info.m_fSpeed = 0;
        info.m_wState = 0;
        info.m_btCamp = (byte)data.npcCamp;
        info.nLevel = 0;
        info.wHp = 100;
        info.angle = data.angle;
        info.maxHp = 100;
        info.canAttactBySelf = 0;
        info.fScale = 1;
        info.buffs.Clear();
        for (int i = 0; i < data.buffs.Count; i++)
        {
            com.game.proto.BuffAttribute1 buff = new com.game.proto.BuffAttribute1();
            buff.buffId = data.buffs[i].buffId;
            buff.bufflv = data.buffs[i].bufflv;
            buff.remain = data.buffs[i].remain;
            info.buffs.Add(buff);
        }
        return info;
    }
    #endregion
    #region---弹窗货币信息---
    public CurrencyConfig CurrencyInfo = new CurrencyConfig();


    IEnumerator LoadCurrencyConfig()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_CurrencyData");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        CurrencyInfo = MyXML.LoadXml<CurrencyConfig>(_www.assetBundle.LoadAsset("CurrencyData") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion
    #region---mountEffect---
    /// <summary>
    /// Waits for AssetManager.Down to fetch the effect, then creates UIMount.effectobj only if none
    /// exists. An instance whose name starts with "New Game Object" is destroyed and the field
    /// reset to null. Otherwise it is placed at the origin with unit scale, renamed to ename and
    /// deactivated. The asset is unloaded with AssetType 7 in every case.
    /// </summary>
    public IEnumerator LoadMountUIEffect(string ename)
    {
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(ename, AssetType.Effect));
        if (UIMount.effectobj == null)
        {
            UIMount.effectobj = Instantiate(UnitySingleton<AssetManager>.Instance.GetResource(ename, AssetType.Effect)) as GameObject;
            if (!UIMount.effectobj.name.StartsWith("New Game Object"))
            {
                UIMount.effectobj.transform.localPosition = new Vector3(0f, 0f, 0f);
                UIMount.effectobj.transform.localScale = Vector3.one;
                UIMount.effectobj.name = ename;
                UIMount.effectobj.SetActive(false);
            }
            else
            {
                Destroy(UIMount.effectobj);
                UIMount.effectobj = null;
            }
        }
        UnitySingleton<AssetManager>.Instance.Unload(ename, (AssetType)7);
    }
    #endregion
    #region---VipConfigerInfo---
    public VipConfiger VipConfigerInfo = new VipConfiger();

    IEnumerator LoadVipConfiger()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_VipConfiger");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        VipConfigerInfo = MyXML.LoadXml<VipConfiger>(_www.assetBundle.LoadAsset("q_VipConfiger") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }

    public enum VIPRIVILEGE
    {
        MONSTEREXP = 1, // 怪物经验%
        MONSTERGOLD = 2, // 怪物金币%
        ALCHEMYNUM = 3, // 点金次数%
        ZONEPOWER = 4, // 副本体力上限
        SHOPSALE = 5, // 购物满折
        DISTANCESHOP = 6, // 远程购物
        DISTANCEBIG = 7, // 远程购物数量放大
        WORLDTRANSMIT = 8, // 世界传送
        GUILDPRAY = 9, // 公会魔王祈福
        ARENACHALLENGENUM = 10,//竞技场免费挑战次数
        ZONEGOLDNUM = 11,//金币副本次数
        ZONEEXPNUM = 12,//经验副本次数
        BONFIREEXP = 13,//篝火经验
        ACTIVITYTASKNUM = 14,//可完成活动任务
        OPENVIPSHOP = 15,//开启VIP商店

    }


    /// <summary>
    /// _Value of the first privilege of this type in the row for viplevel. A missing row or type
    /// gives 0, which cannot be told apart from a configured 0.
    /// </summary>
    public float GetVipRivilege(int viplevel, int type)
    {
        for (int i = 0; i < VipConfigerInfo.VipList.Count; i++)
        {
            if (VipConfigerInfo.VipList[i].VipLevel == viplevel)
            {

                for (int j = 0; j < VipConfigerInfo.VipList[i].RiviegeList.Count; j++)
                {
                    if (VipConfigerInfo.VipList[i].RiviegeList[j]._Type == type)
                    {
                        return VipConfigerInfo.VipList[i].RiviegeList[j]._Value;
                    }
                }
            }
        }
        return 0.0f;
    }
    /// <summary>
    /// First VIP row with this level, or null.
    /// </summary>
    public VipInfo GetVipInfoLevel(int level)
    {
        for (int i = 0; i < VipConfigerInfo.VipList.Count; i++)
        {
            if (VipConfigerInfo.VipList[i].VipLevel == level)
            {
                return VipConfigerInfo.VipList[i];
            }
        }
        return null;
    }

    #endregion
    #region---战场配置表---
    public WarConfiger WarInfo = new WarConfiger();

    public List<BattleRankInfo> WarInfoList = new List<BattleRankInfo>();

    /// <summary>
    /// Side names compared with the winning guild name in ShowAreaOccupy to pick Owner 1 or 2.
    /// </summary>
    public string Atradename = string.Empty;
    public string Btradename = string.Empty;
    IEnumerator LoadWarConfiger()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_battle");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        WarInfo = MyXML.LoadXml<WarConfiger>(_www.assetBundle.LoadAsset("q_battle") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }

    /// <summary>
    /// Applies partial updates: a zero killNum, deathNum or tagNum in the message leaves the stored
    /// value alone, so zero means no change. Players not yet in WarInfoList are ignored. Side
    /// scores and resources are taken as sent, then the list is re-sorted.
    /// </summary>
    public void ChangeWarInfo(ResBattleChangeInfoMessage msg)
    {
        for (int j = 0; j < msg.changeInfo.Count; j++)
        {
            for (int i = 0; i < WarInfoList.Count; i++)
            {
                if (WarInfoList[i].playerID == msg.changeInfo[j].playerID)
                {
                    if (msg.changeInfo[j].killNum != 0)
                    {
                        WarInfoList[i].killNum = msg.changeInfo[j].killNum;
                    }
                    if (msg.changeInfo[j].deathNum != 0)
                    {
                        WarInfoList[i].deathNum = msg.changeInfo[j].deathNum;
                    }
                    if (msg.changeInfo[j].tagNum != 0)
                    {
                        WarInfoList[i].tagNum = msg.changeInfo[j].tagNum;
                    }
                    break;
                }
            }
        }

        AGroupSkillNum = msg.groupAScore;
        BGroupSkillNum = msg.groupBScore;
        groupAResource = msg.groupAResource;
        groupBResource = msg.groupBResource;
        SortWarInfoList();
    }

    /// <summary>
    /// More kills come first; with equal kills, fewer deaths come first, and equal deaths give -1.
    /// Example: (5 kills, 2 deaths) against (5, 3) gives -1.
    /// </summary>
    private int ComperWarInfo(BattleRankInfo infoA, BattleRankInfo infoB)
    {
        if (infoA.killNum > infoB.killNum)
        {
            return -1;
        }
        else if (infoA.killNum < infoB.killNum)
        {
            return 1;
        }
        else if (infoA.killNum == infoB.killNum)
        {
            return infoA.deathNum <= infoB.deathNum ? -1 : 1;
        }
        return -1;
    }

    public void SortWarInfoList()
    {
        WarInfoList.Sort(ComperWarInfo);
    }

    /// <summary>
    /// Adds the player's killNum to their side's score on every call, including when the player is
    /// already listed. The stored record is then updated or the new one appended.
    /// </summary>
    public void AddWarInfo(BattleRankInfo info)
    {
        bool BHaveInfo = false;

        if (info.isA == true)
        {
            AGroupSkillNum += info.killNum;
        }
        else
        {
            BGroupSkillNum += info.killNum;
        }

        for (int i = 0; i < WarInfoList.Count; i++)
        {
            if (WarInfoList[i].playerID == info.playerID)
            {

                Helper.LogError("名字:" + info.name + "队伍:" + info.isA);
                WarInfoList[i].isA = info.isA;
                WarInfoList[i].killNum = info.killNum;
                WarInfoList[i].deathNum = info.deathNum;
                WarInfoList[i].tagNum = info.tagNum;
                BHaveInfo = true;
                break;
            }
        }
        if (BHaveInfo == false)
        {
            WarInfoList.Add(info);
        }
    }

    /// <summary>
    /// Resets the list, timer, scores and resources. WarStartTime, the trade war ids and
    /// TradeWarAreaList are left as they are.
    /// </summary>
    public void ClearWarInfo()
    {
        WarInfoList.Clear();

        WarLastTime = 0;
        AGroupSkillNum = 0;
        BGroupSkillNum = 0;

        groupAResource = 0;
        groupBResource = 0;
        groupAResourceMax = 0;
        groupBResourceMax = 0;
    }

    /// <summary>
    /// false for a player not in the list, the same answer as for side B.
    /// </summary>
    public bool GetWarPlayerIsA(long playerid)
    {
        for (int i = 0; i < WarInfoList.Count; i++)
        {
            if (WarInfoList[i].playerID == playerid)
            {
                return WarInfoList[i].isA;
            }
        }
        return false;
    }
    #endregion
    #region ---活跃度---

    public Dictionary<int, Liveness> LivenessData = new Dictionary<int, Liveness>();

    /// <summary>
    /// LivenessData is cleared after the download and filled with Add, which throws on a repeated
    /// ID.
    /// </summary>
    IEnumerator LoadLivenessManager()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_liveness");
        WWW _www = new WWW(url);

        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        LivenessManager obj = MyXML.LoadXml<LivenessManager>(_www.assetBundle.LoadAsset("q_liveness") as TextAsset);
        LivenessData.Clear();
        for (int i = 0; i < obj.LivenessList.Count; i++)
        {
            LivenessData.Add(obj.LivenessList[i].ID, obj.LivenessList[i]);
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }

    #endregion
    #region ---活跃度奖励领取---

    public Dictionary<int, Livenessaward> LivenessawardData = new Dictionary<int, Livenessaward>();

    /// <summary>
    /// Each award row runs SetList on its Reward text before it is indexed by ID.
    /// </summary>
    IEnumerator LoadLivenessawardManager()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_livenessaward");
        WWW _www = new WWW(url);

        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        LivenessawardManager obj = MyXML.LoadXml<LivenessawardManager>(_www.assetBundle.LoadAsset("q_livenessaward") as TextAsset);
        LivenessawardData.Clear();
        for (int i = 0; i < obj.LivenessawardList.Count; i++)
        {
            obj.LivenessawardList[i].SetList(obj.LivenessawardList[i].Reward);
            LivenessawardData.Add(obj.LivenessawardList[i].ID, obj.LivenessawardList[i]);
        }
        _www.assetBundle.Unload(false);
        _www = null;
    }

    #endregion

    #region---祭坛---

    public string migupayvalue = string.Empty;

    public List<LuckyRewards> myluckgoodslist = new List<LuckyRewards>();
    public List<LuckyRewards> myworldluckgoodslist = new List<LuckyRewards>();

    public Dictionary<int, UICallBackActionInfo> UICallBackActionInfoList = new Dictionary<int, UICallBackActionInfo>();

    #endregion
    #region---时装继承---
    public Dictionary<int, InheritItem> InheritData = new Dictionary<int, InheritItem>();

    /// <summary>
    /// Cost and success rate text are parsed per row, which is then upserted by Level, last row
    /// winning.
    /// </summary>
    IEnumerator LoadInheritManager()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_inherit");
        WWW _www = new WWW(url);

        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        InheritManager obj = MyXML.LoadXml<InheritManager>(_www.assetBundle.LoadAsset("q_inherit") as TextAsset);
        InheritData.Clear();
        for (int i = 0; i < obj.InheritList.Count; i++)
        {
            obj.InheritList[i].SetCostList(obj.InheritList[i].Cost);
            obj.InheritList[i].SetSucessRate(obj.InheritList[i].SucessRate);
            if (!InheritData.ContainsKey(obj.InheritList[i].Level))
            {
                InheritData.Add(obj.InheritList[i].Level, obj.InheritList[i]);
            }
            else
            {
                InheritData[obj.InheritList[i].Level] = obj.InheritList[i];
            }

        }
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion
    #region---公会星级---
    public Dictionary<int, guildLv> GuildLvList = new Dictionary<int, guildLv>();

    /// <summary>
    /// Type and order text are parsed per row, which is then upserted by Level, last row winning.
    /// </summary>
    IEnumerator LoadGuildLvManager()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_guildLv");
        WWW _www = new WWW(url);

        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        guildLvManager obj = MyXML.LoadXml<guildLvManager>(_www.assetBundle.LoadAsset("q_guildLv") as TextAsset);
        GuildLvList.Clear();

        for (int i = 0; i < obj.guildLvList.Count; i++)
        {
            obj.guildLvList[i].SetType(obj.guildLvList[i].sType);
            obj.guildLvList[i].SetOrder(obj.guildLvList[i].sOrder);
            if (!GuildLvList.ContainsKey(obj.guildLvList[i].Level))
            {
                GuildLvList.Add(obj.guildLvList[i].Level, obj.guildLvList[i]);
            }
            else
            {
                GuildLvList[obj.guildLvList[i].Level] = obj.guildLvList[i];
            }
        }

        _www.assetBundle.Unload(false);
        _www = null;
    }

    private void DDD()
    {
        // Reads GuildLvList with keys 1 to Count and passes every UseList and OrderList entry to
        // Helper.LogError.
        for (int i = 0; i < GuildLvList.Count; i++)
        {
            for (int j = 0; j < GuildLvList[i + 1].UseList.Count; j++)
            {
                Helper.LogError("++++++++++++++++++++++++++" + GuildLvList[i + 1].UseList[j]);
            }
            for (int k = 0; k < GuildLvList[i + 1].OrderList.Count; k++)
            {
                Helper.LogError("++++++++++++++++++++++++++" + GuildLvList[i + 1].OrderList[k]);
            }
        }
    }

    public guildLv ReadDictionaryOfSocietyActivity(int level)
    {
        // Returns GuildLvList[level] only when level is between 1 and Count, because the loop is
        // just that range test; a key missing inside that range makes the indexer throw.
        for (int i = 0; i < GuildLvList.Count; i++)
        {
            if (i + 1 == level)
            {
                return GuildLvList[level];
            }
        }
        return null;
    }

    #endregion
    #region---爬塔---
    public BrushTowerConfig BrushTowerInfo = new BrushTowerConfig();

    IEnumerator LoadBrushTowerConfiger()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_zone_tower");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        BrushTowerInfo = MyXML.LoadXml<BrushTowerConfig>(_www.assetBundle.LoadAsset("q_zone_tower") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }

    /// <summary>
    /// Uses the tower UI's current pass number as an index into BrushList. With no tower UI, or an
    /// index past the end, 10 is returned.
    /// </summary>
    public int GetCurTowerMonsterNum()
    {
        if (UnitySingleton<UIManager>.Instance.GetUIBrushTower() != null)
        {
            int pos = UnitySingleton<UIManager>.Instance.GetUIBrushTower().GetCurPassNum();
            if (pos < BrushTowerInfo.BrushList.Count)
            {
                return BrushTowerInfo.BrushList[pos].MonsterNum;
            }
        }
        return 10;
    }
    #endregion
    #region---脚本播放boss电影---
    public BossMovieConfig BossMovieData = new BossMovieConfig();

    IEnumerator LoadBossMovieConfig()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_bossmovieconfig");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        BossMovieData = MyXML.LoadXml<BossMovieConfig>(_www.assetBundle.LoadAsset("bossmovieconfig") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }

    public BossMoveInfo GetBossMovieInfo(int mapid)
    {
        for (int i = 0; i < BossMovieData.BossmovieList.Count; i++)
        {

            if (BossMovieData.BossmovieList[i].MapID == mapid)
            {
                return BossMovieData.BossmovieList[i];
            }
        }
        return null;
    }
    #endregion
    #region---钻石换现金(充钱送道具金币钻石)---
    public List<Dictionary<int, Chargemoney>> ChargemoneyTable = new List<Dictionary<int, Chargemoney>>();
    public List<Dictionary<int, Chargemoney>> ChargemoneyOralTable = new List<Dictionary<int, Chargemoney>>();

    /// <summary>
    /// One dictionary per type number from 1 to the highest type is added to both tables, with type
    /// t at position t-1. Each row is then filed into ChargemoneyOralTable by type and ID, later
    /// rows replacing earlier ones. Example: types 1 and 3 give three dictionaries, and a type 3
    /// row lands at position 2.
    /// </summary>
    IEnumerator LoadChargemoney()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_chargemoney");
        ChargemoneyManager getuselight = new ChargemoneyManager();

        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        getuselight = MyXML.LoadXml<ChargemoneyManager>(_www.assetBundle.LoadAsset("q_chargemoney") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        ChargemoneyTable.Clear();
        ChargemoneyOralTable.Clear();
        int vectcount = getuselight.ChargemoneyList.Count;
        int max = 0;

        for (int i = 0; i < vectcount; i++)
        {
            if (max < getuselight.ChargemoneyList[i].type)
            {
                max = getuselight.ChargemoneyList[i].type;
            }
        }

        for (int i = 0; i < max; i++)
        {
            ChargemoneyTable.Add(new Dictionary<int, Chargemoney>());
            ChargemoneyOralTable.Add(new Dictionary<int, Chargemoney>());
        }
        max = ChargemoneyTable.Count;
        for (int i = 0; i < vectcount; i++)
        {
            if (getuselight.ChargemoneyList[i].type <= max)
            {
                if (ChargemoneyOralTable[getuselight.ChargemoneyList[i].type - 1].ContainsKey(getuselight.ChargemoneyList[i].ID))
                {
                    ChargemoneyOralTable[getuselight.ChargemoneyList[i].type - 1][getuselight.ChargemoneyList[i].ID] = getuselight.ChargemoneyList[i];
                }
                else
                {
                    ChargemoneyOralTable[getuselight.ChargemoneyList[i].type - 1].Add(getuselight.ChargemoneyList[i].ID, getuselight.ChargemoneyList[i]);
                }
            }

        }
    }

    /// <summary>
    /// Searches the type tables in order and returns the first entry with this id, or null.
    /// </summary>
    public Chargemoney GetChargemoneyItemFromId(int id)
    {
        for (int i = 0, max = ChargemoneyOralTable.Count; i < max; i++)
        {
            if (ChargemoneyOralTable[i].ContainsKey(id))
            {
                return ChargemoneyOralTable[i][id];
            }
        }
        return null;
    }
    #endregion

    #region---传送---
    private Dictionary<int, TransfInfo> transferDic = new Dictionary<int, TransfInfo>();

    /// <summary>
    /// Reports a miss and returns null; GetTransfZoneName below returns an empty string instead.
    /// </summary>
    public TransfInfo GetTransfInfo(int id)
    {
        if (transferDic.ContainsKey(id))
        {
            return transferDic[id];
        }
        Helper.LogError("副本传送 :" + id);
        return null;
    }

    public string GetTransfZoneName(int id)
    {
        if (transferDic.ContainsKey(id))
        {
            return UnitySingleton<DataManager>.Instance.GetString(transferDic[id].ZoneName);
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// transferDic is replaced before the download and filled with Add, which throws on a repeated
    /// TranID.
    /// </summary>
    IEnumerator LoadTransferInfo()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_transfer");
        TransferConfig tranCon = new TransferConfig();
        transferDic = new Dictionary<int, TransfInfo>();

        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        tranCon = MyXML.LoadXml<TransferConfig>(_www.assetBundle.LoadAsset("q_transfer") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        for (int i = 0; i < tranCon.transfInfoList.Count; i++)
        {
            transferDic.Add(tranCon.transfInfoList[i].TranID, tranCon.transfInfoList[i]);
        }
    }
    #endregion


    #region---悬赏---
    /// <summary>
    /// Amounts under 10,000 are matched in wanteddiamondList and others in wantedmoneyList, by
    /// exact goodnum. The matching descid goes to GetString for the %w placeholder, and 0 is
    /// returned if none matches. wantcon must already be loaded.
    /// </summary>
    public int WantedTittleID(int money)
    {
        if (money < 10000)
        {

            for (int i = 0; i < UnitySingleton<DataManager>.Instance.wantcon.wantedInfo.wanteddiamondList.Count; i++)
            {
                if (money == UnitySingleton<DataManager>.Instance.wantcon.wantedInfo.wanteddiamondList[i].goodnum)
                {
                    return UnitySingleton<DataManager>.Instance.wantcon.wantedInfo.wanteddiamondList[i].descid;
                }
            }
        }
        else
        {
            for (int i = 0; i < UnitySingleton<DataManager>.Instance.wantcon.wantedInfo.wantedmoneyList.Count; i++)
            {
                if (money == UnitySingleton<DataManager>.Instance.wantcon.wantedInfo.wantedmoneyList[i].goodnum)
                {
                    return UnitySingleton<DataManager>.Instance.wantcon.wantedInfo.wantedmoneyList[i].descid;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// wantcon becomes an empty WantedConfig before the download. Afterwards the money and diamond
    /// lists are built from Reward and Reward2 through Helper.
    /// </summary>
    IEnumerator LoadWantedConfig()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_bounty");
        wantcon = new WantedConfig();
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        wantcon = MyXML.LoadXml<WantedConfig>(_www.assetBundle.LoadAsset("q_bounty") as TextAsset);
        wantcon.wantedInfo.wantedmoneyList = MySingleton<Helper>.Instance.GetWantedMoneyList(wantcon.wantedInfo.Reward);
        wantcon.wantedInfo.wanteddiamondList = MySingleton<Helper>.Instance.GetWantedMoneyList(wantcon.wantedInfo.Reward2);
        _www.assetBundle.Unload(false);
        _www = null;
    }


    #endregion

    #region---表情配置表---

    public Dictionary<string, string> FaceDic = new Dictionary<string, string>();

    /// <summary>
    /// FaceDic is not cleared first, and Add throws on a repeated FaceIndex.
    /// </summary>
    IEnumerator LoadFaceData()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_FaceData");
        FaceData faceinfo = new FaceData();
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        faceinfo = MyXML.LoadXml<FaceData>(_www.assetBundle.LoadAsset("FaceData") as TextAsset);
        for (int i = 0; i < faceinfo.FaceList.Count; i++)
        {
            FaceDic.Add(faceinfo.FaceList[i].FaceIndex, faceinfo.FaceList[i].FaceIcon);
        }
        _www.assetBundle.Unload(false);
        _www = null;
        faceinfo = null;
    }
    #endregion


    #region---比较麻烦的函数---
    /// <summary>
    /// 时装 武器可见
    /// </summary>
    /// <param name="QuickEquip"></param>
    /// <returns></returns>
    public bool bMagcShowLight(Equipment QuickEquip)
    {
        // Only counts when a weapon is equipped. With MagcIndex set, that goods' BSelfShowLight
        // decides; without it, the weapon goods' own flag decides. Either way the flag must equal
        // 1, and a goods that cannot be found gives false.
        if (QuickEquip.CharEuipID[(int)EGOODS_ADDON_PRO.EGP_WEAPON] != 0)
        {

            if (QuickEquip.MagcIndex != 0)
            {
                GoodsData good = UnitySingleton<GoodsManager>.Instance.GetGoods(QuickEquip.MagcIndex);
                if (good != null && good.BSelfShowLight == 1)
                {
                    return true;
                }
            }
        }
        if (QuickEquip.CharEuipID[(int)EGOODS_ADDON_PRO.EGP_WEAPON] != 0)
        {
            if (QuickEquip.MagcIndex == 0)
            {
                GoodsData good = UnitySingleton<GoodsManager>.Instance.GetGoods(QuickEquip.CharEuipID[(int)EGOODS_ADDON_PRO.EGP_WEAPON]);
                if (good != null && good.BSelfShowLight == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }
    #endregion
    #region---采矿数据表---
    public Dictionary<int, MiningData> MiningDataList = new Dictionary<int, MiningData>();
    /// <summary>
    /// Each row's Itemsdisplay is split on ';' and parsed with int.Parse, so it must be a plain
    /// list such as "101;102". Rows are upserted by Model, last row winning.
    /// </summary>
    IEnumerator LoadMiningConfig()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_q_fairyland");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        MiningConfig miningConfig = MyXML.LoadXml<MiningConfig>(_www.assetBundle.LoadAsset("q_fairyland") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        for (int i = 0; i < miningConfig.miningDatas.Count; i++)
        {
            MiningData data = miningConfig.miningDatas[i];
            string[] str = data.Itemsdisplay.Split(';');
            for (int j = 0; j < str.Length; j++)
            {
                data.RewardDatas.Add(int.Parse(str[j]));
            }

            if (MiningDataList.ContainsKey(data.Model))
            {
                MiningDataList[data.Model] = data;
            }
            else
            {
                MiningDataList.Add(data.Model, data);
            }
        }
    }

    #endregion
    #region---副本BOSS---
    public ZoneBossConfig ZoneBossData = new ZoneBossConfig();

    IEnumerator LoadZoneBossInfo()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_ZoneBossInfo");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        ZoneBossData = MyXML.LoadXml<ZoneBossConfig>(_www.assetBundle.LoadAsset("ZoneBossInfo") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
    }
    #endregion
    #region---天使神殿,砍怪---

    public int CurChoseItemIndex = -1;
    #endregion
    #region---魔神降临---

    public string objNormalTarget = string.Empty;

    #endregion
    #region---developer===
    /// <summary>
    /// Cleared by both ClearChatData and ClaerPlayerData.
    /// </summary>
    public List<ChatInfo> ChatList = new List<ChatInfo>();
    public List<ChatInfo> ChatBottomList = new List<ChatInfo>();

    public bool CanTouchMove = true;
    #endregion
    #region---未使用协议---

    public List<string> WorldTips = new List<string>();
    public List<string> BroadcastTip = new List<string>();

    public Hashtable allChannelSelect = new Hashtable();
    #endregion
    #region ---摇钱树数据---

    public Queue<RollGoodsInfo> rollGoodsQunue = new Queue<RollGoodsInfo>();
    #endregion
    #region ---组队信息管理---

    /// <summary>
    /// Cleared together with teamquest and the roster by ClearTeamData.
    /// </summary>
    public List<Team_Invite> teamInvite = new List<Team_Invite>(); //队邀请

    /// <summary>
    /// Pending team requests, at most one per playerID through AddTeamQuest.
    /// </summary>
    public List<ResAddTeamRelationMessage> teamquest = new List<ResAddTeamRelationMessage>(); //自动组队  
    #endregion
    #region---PlayerSkill---
    //玩家技能列表
    public Dictionary<int, RobotRoleSkillInfo> PlayerSkillIndex = new Dictionary<int, RobotRoleSkillInfo>();

    /// <summary>
    /// The main player's learned skills by id, filled through AddSkillInfo and
    /// UpdateMainPlayerSkill. mainPlayerSkillList holds the same ids in the order first added.
    /// </summary>
    public Dictionary<int, com.game.proto.SkillInfo> mianPlayerSkillIndex = new Dictionary<int, com.game.proto.SkillInfo>();
    public List<int> mainPlayerSkillList = new List<int>();

    public List<int> SkillPlayerActive = new List<int>();
    public List<int> SkillPlayerState = new List<int>();
    public List<int> SkillPlayerPassivity = new List<int>();
    public List<int> SkillNewLearn = new List<int>();
    //技能索引
    public Dictionary<int, int> skillPoint = new Dictionary<int, int>();
    /// <summary>
    /// Skill point row number to row, filled by LoadSkillPoint alongside skillPoint.
    /// </summary>
    public Dictionary<int, SPoint> SkillPointInfo = new Dictionary<int, SPoint>();
    #endregion
    #region---7日登陆请求---
    public ResWelfareTsLevelMessage LevelReward = new ResWelfareTsLevelMessage();
    #endregion
    #region---野外BOSS---
    /// <summary>
    /// Boss id to the bossRelive value from the server, as kept by the field boss methods.
    /// </summary>
    public Dictionary<int, long> OutSideBossRefushInfo = new Dictionary<int, long>();
    #endregion
    #region ---运营活动--

    public List<Chargemoney> ChargemoneyOnlyPay = new List<Chargemoney>();

    #endregion
    #region---称号成就---
    public Dictionary<int, com.game.proto.TitleInfo> titleInfoDic = new Dictionary<int, com.game.proto.TitleInfo>();
    public Dictionary<int, com.game.proto.AchInfo> achInfoDic = new Dictionary<int, com.game.proto.AchInfo>();
    #endregion
    #region---福利系统---

    /// <summary>
    /// Day id to the server's dayvalue for each welfare table. A refresh zeroes days before
    /// applying the message.
    /// </summary>
    public Dictionary<int, int> onlineRewardInfoDic = new Dictionary<int, int>();
    public Dictionary<int, int> thirtyRewardInfoDic = new Dictionary<int, int>();
    public Dictionary<int, int> sevenRewardInfoDic = new Dictionary<int, int>();

    #endregion
    #region---存储仓库---
    /// <summary>
    /// Storage goods, each ID held at most once by AddStorageGoods, kept in PackegPos order by
    /// SortStorage.
    /// </summary>
    public List<Goods> StorageGoods = new List<Goods>();
    #endregion
    #region---公会战---
    public Dictionary<uint, string> leaderwarjoinplayers = new Dictionary<uint, string>();
    /// <summary>
    /// 阵营战
    /// </summary>
    public Dictionary<uint, string> campFightJoinPlayer = new Dictionary<uint, string>();
    #endregion
    #region---交易委托---
    public Dictionary<string, string> delegoods = new Dictionary<string, string>();
    #endregion
}
