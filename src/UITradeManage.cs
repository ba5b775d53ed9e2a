/*
 * Drives a guild-style "trade" panel with tabs for info, members, buildings, guild list, quests
 * and war, plus pop-up sub-panels for join requests, invites, notice editing, donations, money
 * tree, card draw, prayer and the guild boss. InitCompnent must run before almost everything else,
 * because it looks up every widget by hierarchy path on first use and caches it in fields. Display
 * data is read from the shared DataManager state, and player actions become protobuf requests sent
 * through NetManager. Server replies come back through the public refresh methods, which redraw
 * the affected widgets. Tab changes go through NewShowIntype and NewHideUIIntype, keyed by
 * curShowUI, and the member, audit and invite lists keep hidden row objects in pools for reuse
 * instead of destroying them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using com.game.proto;
using System;
using System.Collections;

/// <summary>
/// ���Ź���
/// </summary>
public class UITradeManage : UIController
{
    /// <summary>
    /// Guards the one-time widget lookup in InitCompnent; it is set true before the lookups run, so
    /// a second call skips them even if the first threw part way.
    /// </summary>
    private bool bInit = false;

    /// <summary>
    /// Set by Show and cleared by Hide; several public refresh entry points return at once while it
    /// is false, so server updates that arrive while the panel is closed leave the widgets
    /// untouched.
    /// </summary>
    public bool IsShow = false;

    // �����ְλ�Ƿ���Ȩ��
    private bool bBoss = false;

    //��ť
    private UnityEngine.GameObject objCheck = null;     //�˵�btn�����
    private UnityEngine.GameObject objDetail = null;    //����ϵͳ��Ա�����Ϣ

    //���Ź���UI
    private int curShowUI = 0;
    //���ɳ�Ա
    private UnityEngine.GameObject objMember = null;
    //�������
    private UnityEngine.GameObject objAudit = null;                 //������ؽ���object
    private UnityEngine.GameObject btnAudit = null;                 //������ؽ���object

    //�������
    private UnityEngine.GameObject objInvite = null;                //�������ؽ���object
    private UIInput inputInviteName = null;                         //������������

    //�������
    private UnityEngine.GameObject objNotice = null;                //������ؽ���object
    private UIInput inputNotice = null;                             //�����������

    //ID�б�
    private Dictionary<string, UnityEngine.GameObject> auditIndex = new Dictionary<string, UnityEngine.GameObject>();   //�������
    /// <summary>
    /// Maps a member's playerid to the row object currently shown for that member; AddMember fills
    /// it and ClearTradeMember empties it into memberhideIndex.
    /// </summary>
    private Dictionary<long, UnityEngine.GameObject> memberIndex = new Dictionary<long, UnityEngine.GameObject>();      //��Ա���
    /// <summary>
    /// Pool of inactive member rows; AddMember takes from index 0 before it clones the itemMember
    /// template, so rows are reused across redraws.
    /// </summary>
    private List<UnityEngine.GameObject> memberhideIndex = new List<UnityEngine.GameObject>();
    /// <summary>
    /// Pool of inactive join-request rows, used by AddOneAudit the same way memberhideIndex is used
    /// by AddMember.
    /// </summary>
    private List<UnityEngine.GameObject> audithideIndex = new List<UnityEngine.GameObject>();
    /// <summary>
    /// Pool of inactive invite rows; clearIniviteList rebuilds it from the grid's children and
    /// AddInviteItem consumes it from the front.
    /// </summary>
    private List<UnityEngine.GameObject> InviteIndex = new List<UnityEngine.GameObject>();

    private UIGrid gridMember = null;
    private UIGrid gridLogs = null;
    private UIGrid gridAudit = null;
    private UIGrid gridInvite = null;

    /// <summary>
    /// Template row for join requests, deactivated in InitCompnent; AddOneAudit clones it when the
    /// pool is empty.
    /// </summary>
    private UnityEngine.GameObject auditobject = null;  //���ؼ���,����Ҫʱ����

    private UISlider sliderExp = null;                      //��������
    /// <summary>
    /// Makes OrderActive run only on the first ShowDetail call for this controller, since it
    /// reparents the activity items into the grid and later redraws keep that order.
    /// </summary>
    private bool isorder = false;

    //����
    public TradeQuest tradequest;
    /// <summary>
    /// Root object of the quest tab; NewHideUIIntype deactivates it after calling Hide on the
    /// tradequest component found on it.
    /// </summary>
    private UnityEngine.GameObject TradeQuest;

    public UITradewar tradewar;

    /// <summary>
    /// Resized to six entries in InitCompnent, one per ActivitiesItem0 to ActivitiesItem5 child;
    /// the initial five-slot array is replaced there.
    /// </summary>
    UnityEngine.Transform[] ActivitiesItemList = new UnityEngine.Transform[5];

    /// <summary>
    /// Five card slots Card0 to Card4 under LuckDraw; ShowDrawCard and S2LDrawCard index it with
    /// the card's position in the shared draw data.
    /// </summary>
    UnityEngine.Transform[] CardList = new UnityEngine.Transform[5];

    /// <summary>
    /// ������Ϣ
    /// </summary>
    private UITexture MainInfoBG = null;        //������Ϣ����
    //Get
    private UnityEngine.Transform TradeInfoPanel = null;

    /// <summary>
    /// Tab toggles; each NewShowIntype case sets its toggle's value to true, so the tab bar matches
    /// a tab opened from code and not only one opened by a click.
    /// </summary>
    private UIToggle Checkbox_Info = null;
    private UIToggle Checkbox_Member = null;
    private UIToggle Checkbox_Building = null;
    private UIToggle Checkbox_List = null;
    private UIToggle Checkbox_TradeQuest = null;
    private UIToggle Checkbox_TradeWar = null;

    //����Ϣ
    private UILabel gold = null;
    private UILabel leader = null;
    private UILabel name = null;
    private UILabel nextlv = null;
    private UILabel member = null;
    private UILabel levellabel = null;
    private UILabel Contribution = null;
    private UILabel PayGold = null;
    private UILabel PayStone = null;
    private UILabel Position = null;
    private UILabel Label_Notice = null;
    private UILabel level = null;
    //Buff
    private UILabel buffshow = null;
    private UnityEngine.Transform Btn_GetBuff = null;
    private UILabel buffgettip = null;

    //���׻
    private UIGrid ActiveUigrid = null;

    //Member
    //ButtonBottom
    private UnityEngine.GameObject ButtonBottom = null;
    private UnityEngine.GameObject ButtonRight = null;

    //��Ա
    private Item_TradeMember CheckMember = null;

    /// <summary>
    /// Template row cloned by AddMember; it sits beside the grid rather than under it and is
    /// deactivated, so showMember's pooling scan of the grid never picks it up.
    /// </summary>
    UnityEngine.GameObject itemMember = null;
    UnityEngine.GameObject itemInvite = null;
    UnityEngine.Transform btn_fired = null;
    UnityEngine.Transform btn_kick = null;
    UnityEngine.Transform btn_uppos = null;
    UnityEngine.Transform btn_abdication = null;
    UnityEngine.Transform btn_sendfighter;

    //contribute
    UnityEngine.GameObject Contribute = null;
    private UILabel label_contributeMoney = null;
    private UILabel label_contributeStone = null;
    private UILabel label_contributeMoneyCount = null;
    private UILabel label_contributeStoneCount = null;

    //���׻
    private UIGrid TradeActivitiesUIGrid;

    //money tree
    UnityEngine.Transform[] Reward = new UnityEngine.Transform[2];
    /// <summary>
    /// Like Reward just above, holds two slots; SetReward fills them in order with each good that
    /// has a positive count and a known GoodsData, so two such goods per reply fit.
    /// </summary>
    UnityEngine.Transform[] RewardBuilding = new UnityEngine.Transform[2];

    private UnityEngine.Transform MoneyTree = null;
    private UITexture m_tree = null;
    private UILabel Label_MoneyTreewaternum = null;
    private UILabel Label_MoneyTreetime = null;
    private UILabel Label_MoneyTreeeranvual = null;
    private UISlider MoneyTree_WaterValue = null;
    private float MoneyTree_watervalue = 0;
    private UILabel TouchReward = null;
    /// <summary>
    /// Seconds left on the money tree cooldown; Update counts it down by frame time, and
    /// ShowMoneyTree recomputes it from server time each time the panel opens.
    /// </summary>
    private float MoneyTree_cooltime = 0;
    /// <summary>
    /// Effect objects keyed by asset name; LoadEffect adds them once its download finishes, so
    /// every user checks ContainsKey first because a lookup made before the load ends finds
    /// nothing.
    /// </summary>
    private Dictionary<string, UnityEngine.GameObject> EffectObjects = new Dictionary<string, UnityEngine.GameObject>();

    //�齱
    private UnityEngine.Transform DrawCard = null;
    /// <summary>
    /// Seconds left before the next card draw, counted down in Update and set from server time by
    /// ShowDrawCard and S2LDrawCard.
    /// </summary>
    private float DrawCard_cooltime = 0;
    private UILabel DrawCard_UIcooltime = null;

    //���ý���
    private UnityEngine.Transform tradeBuilding = null;
    private UITexture BuildingTexture = null;
    private UILabel Btn_TradeBuilding = null;
    private UnityEngine.Transform Btn_BuildingUp = null;
    private UnityEngine.Transform Btn_Reduce = null;
    private UILabel TradeBuilding_curlv = null;
    private UILabel TradeBuilding_maxlv = null;
    private UILabel TradeBuilding_time = null;
    private UILabel TradeBuilding_desc = null;
    private UnityEngine.Transform TradeBuilding_gold = null;
    private UnityEngine.Transform TradeBuilding_stone = null;
    private UnityEngine.Transform TradeBuilding_contribute = null;
    private UILabel TradeBuildingName = null;
    /// <summary>
    /// Four cost or condition labels; ShowBuilding hides them all and then shows at most four
    /// entries with key "4" taken from the building's table data.
    /// </summary>
    private UnityEngine.Transform[] TradeBuilding_Condition = new UnityEngine.Transform[4];
    /// <summary>
    /// Six building toggles Btn_building0 to Btn_building5; ShowBuilding selects slot type-1
    /// because building types are numbered from 1.
    /// </summary>
    private UnityEngine.Transform[] TradeBuilding = new UnityEngine.Transform[6];
    /// <summary>
    /// Seconds left on the selected building's timer; when Update brings it to zero it also writes
    /// 0 into CurBuilding.BuildingLvUpTime.
    /// </summary>
    private float TradeBuilding_coolingtime = 0;

    private UnityEngine.GameObject Checkbox_MemberTweenColor = null;
    /// <summary>
    /// The building record taken from MyTradeInfo.tradeBuilding, so when Update clears its
    /// BuildingLvUpTime it changes the shared data, not a private copy.
    /// </summary>
    private com.game.proto.TradeBuilding CurBuilding = null;
    private UnityEngine.Transform ReduceWindow = null;
    /// <summary>
    /// Building type shown, with 0 for none; ShowBuilding returns early when asked for the type
    /// already shown, and HideBuilding resets it so the next visit to the tab redraws.
    /// </summary>
    public int CurBuildingIndex = 0;

    //��
    private UnityEngine.Transform TradePrayPanel = null;
    /// <summary>
    /// Three prayer slots and their parallel label arrays below, indexed by PrayType minus one, so
    /// PrayType 1 to 3 map to slots 0 to 2.
    /// </summary>
    private UnityEngine.Transform[] PrayList = new UnityEngine.Transform[3];
    private UnityEngine.Transform[] PrayReward = new UnityEngine.Transform[3];
    private UILabel[] PrayGoldList = new UILabel[3];
    private UILabel[] PrayConList = new UILabel[3];
    private UILabel[] PreyTypeList = new UILabel[3];
    private UILabel[] PrayRewardLabelList = new UILabel[3];

    //GuildBoss
    private UnityEngine.Transform GuildBoss = null;
    private UILabel GuildBossDesc = null;
    private UILabel GuildBossGold = null;
    private UILabel GuildBossExp = null;
    private UILabel GuildBossExperience = null;
    private UnityEngine.Transform[] GuildBossReward = new UnityEngine.Transform[4];
    /// <summary>
    /// Good ids behind the four boss reward icons; a click on "guildbossreward" plus a digit shows
    /// the tip for the id stored at that index, and 0 marks an empty slot.
    /// </summary>
    private int[] GuildBossRewardGoodId = new int[4];
    /// <summary>
    /// Zone id of the first configured zone with ZoneType 4, found by ShowGuildBoss and sent by the
    /// Btn_GuildBossYes handler.
    /// </summary>
    private int curGuildBoss = 0;

    /// <summary>
    /// Eight rows make one page of the guild list; ShowPage hides all of them and then fills up to
    /// eight from tradeInfoList.
    /// </summary>
    private Item_TradeList[] TradeList = new Item_TradeList[8];
    private UnityEngine.Transform TradeListShow = null;
    private UILabel ListPage = null;
    /// <summary>
    /// Page count computed by ShowPage, at least 1.
    /// </summary>
    private int pagenum = 1;
    /// <summary>
    /// Page shown, with 0 for none; NewHideUIIntype resets it so that ShowPage's same-page early
    /// return does not skip the first draw after the tab is reopened.
    /// </summary>
    private int CurPage = 0;

    /// <summary>
    /// State of the online-only filter on the member list; it is reset to false whenever the member
    /// list is reopened, and the matching check mark is shown or hidden to match.
    /// </summary>
    bool check_showonline = false;
    UnityEngine.Transform Check_ShowonLine;

    //�л���ť
    UnityEngine.GameObject Checkbox_MemberRED;
    private UnityEngine.GameObject newui_tree;
    private UnityEngine.GameObject newui_tree_w;
    private UnityEngine.GameObject newui_lianjing;

    //����
    private UnityEngine.Transform RewardShow = null;
    private UnityEngine.Transform RewardShow_reward = null;
    private UnityEngine.Transform RewardShow_building = null;
    private UILabel RewardTip = null;
    private UILabel RewardBuildingTip = null;

    //�����Ա
    private UILabel labTradeName = null;
    private UILabel labLv = null;
    private UILabel labRank = null;
    private UILabel labPNum = null;
    private UILabel labExp = null;
    private UILabel labNotice = null;
    private UILabel labBlessLv = null;
    private UnityEngine.GameObject objBtn1 = null;
    private UnityEngine.GameObject objBtn2 = null;
    private UnityEngine.GameObject objbtnInvite = null;
    private UnityEngine.GameObject objbtnAudit = null;
    private UnityEngine.GameObject objBtnOption = null;
    private UnityEngine.GameObject objbtn_outgoing = null;
    private UILabel labBtn1 = null;
    private UILabel labBtn2 = null;
    private UISprite sprRank = null;
    /// <summary>
    /// Id of the member picked for the right-click actions, or 0 when none is picked or the player
    /// clicked their own row; Hide and Btn_CloseMember reset it.
    /// </summary>
    private long curMemberID = 0;

    //�ҵģ���ɫ����
    private UnityEngine.GameObject HumanQualityHouse = null;
    private UIHumanQuanlityHouse _UIHumanQuanlityHouse = null;

    //ˢ�����Ա������Ϣ
    private bool bInitMemberInfo;

    /// <summary>
    /// Guild level cached on every InitCompnent call and in LevelUp; the buff text multiplies it as
    /// 2 * (GuildBuildingLv + levelint).
    /// </summary>
    private int levelint = 0;

    /// <summary>
    /// Building level added into the buff formula; this class only reads it, so other code must set
    /// it before the info tab draws.
    /// </summary>
    public int GuildBuildingLv;


    /// <summary>
    /// Only sets bInitMemberInfo on its first call; later calls return at once.
    /// </summary>
    private void InitMemberInfoCompent()
    {
        if (bInitMemberInfo)
            return;

        bInitMemberInfo = true;
    }

    /// <summary>
    /// ��ʾ������
    /// </summary>
    /// <param name="member"></param>
    private void showMemberInfo(TradeMemberInfo member)
    {
        curMemberID = member.charid;
        if (bBoss)
        {
        }
    }

    //��ȡְλ����
    private string GetJobName(com.game.proto.FAMILYJOB job)
    {
        // Looks up the display name for three FAMILYJOB values; any other value returns an empty
        // string.
        string jobstr = string.Empty;
        switch (job)
        {
            case com.game.proto.FAMILYJOB.FAMILYJOB_SHAIKH:
                {
                    jobstr = UnitySingleton<DataManager>.Instance.GetString(700154);
                    break;
                }
            case com.game.proto.FAMILYJOB.FAMILYJOB_ADJUTAN:
                {
                    jobstr = UnitySingleton<DataManager>.Instance.GetString(700155);
                    break;
                }
            case com.game.proto.FAMILYJOB.FAMILYJOB_MASS:
                {
                    jobstr = UnitySingleton<DataManager>.Instance.GetString(700156);
                    break;
                }
        }
        return jobstr;
    }

    /// <summary>
    /// ��ʾ��Ա
    /// </summary>
    private void showMember()
    {
        // On the first draw the pool is empty, so every Item_TradeMember row already under the
        // grid is moved into it; memberIndex is then cleared because those rows now belong to the
        // pool.
        if (memberhideIndex.Count == 0)
        {
            if (gridMember.transform.childCount > 0)
            {
                int count = gridMember.transform.childCount;
                for (int i = 0; i < count; i++)
                {
                    if (gridMember.transform.GetChild(i).GetComponent<Item_TradeMember>() != null)
                    {
                        memberhideIndex.Add(gridMember.transform.GetChild(i).gameObject);
                    }
                }
                if (memberhideIndex.Count > 0)
                    memberIndex.Clear();
            }
        }
        objMember.SetActive(true);

        //��ʾ
        List<TradeMemberInfo> list = new List<TradeMemberInfo>();
        // Copies the member dictionary's values into a list, since a dictionary cannot be sorted
        // in place.
        foreach (TradeMemberInfo member in UnitySingleton<DataManager>.Instance.MyTradeMenber.Values)
        {
            list.Add(member);
        }
        // _SortMember orders rows by byJob ascending and, within the same job, puts the higher
        // contribution first.
        list.Sort(_SortMember);

        // Passes each member's sorted position and the total count, which AddMember uses to build
        // the row name and to decide whether dragging is enabled.
        for (int i = 0; i < list.Count; i++)
        {
            AddMember(list[i], i, list.Count);
        }

        // Moves the grid back to its top position so a redrawn list starts from the first row;
        // repositionNow asks the grid to lay out its children again.
        gridMember.transform.localPosition = new UnityEngine.Vector3(0, 143, -1);
        gridMember.repositionNow = true;
    }

    /// <summary>
    /// Walks only the rows in memberIndex; with isonline true it hides every row whose member is
    /// offline, and with false it shows every row again.
    /// </summary>
    private void showMemberOnLine(bool isonline)
    {
        foreach (UnityEngine.GameObject var in memberIndex.Values)
        {
            Item_TradeMember item = var.GetComponent<Item_TradeMember>();
            if (item != null)
            {
                if (isonline && !item.isOnline)
                {
                    var.SetActive(false);
                }
                else
                {
                    var.SetActive(true);
                }
            }
        }
        gridMember.repositionNow = true;
    }

    /// <summary>
    /// Returns -1 when A has the lower byJob, or the same byJob and more contribution, and 1
    /// otherwise, never 0; for example, job 1 against job 4 gives -1, and two job-4 members with 50
    /// and 80 contribution give 1, placing the 80 first.
    /// </summary>
    private int _SortMember(TradeMemberInfo mA, TradeMemberInfo mB)
    {
        if (mA.byJob < mB.byJob)
            return -1;

        if (mA.byJob == mB.byJob && mA.uFamilyContribute > mB.uFamilyContribute)
            return -1;

        return 1;
    }

    /// <summary>
    /// ��ӳ�Ա
    /// </summary>
    private void AddMember(TradeMemberInfo member, int pos, int count)
    {
        Item_TradeMember item;
        UnityEngine.GameObject temp;
        // Takes the first pooled row if there is one; otherwise it clones the template under the
        // grid with unit scale and zero position, so the grid can place it.
        if (memberhideIndex.Count == 0)
        {
            temp = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(itemMember);
            item = temp.transform.GetComponent<Item_TradeMember>();
            item.transform.parent = gridMember.transform;
            item.transform.localScale = UnityEngine.Vector3.one;
            item.transform.localPosition = UnityEngine.Vector3.zero;
        }
        else
        {
            temp = memberhideIndex[0];
            memberhideIndex.RemoveAt(0);
            item = temp.transform.GetComponent<Item_TradeMember>();
        }
        item.SetData(member, false);
        item.gameObject.SetActive(true);

        // Zero-pads positions below 10, so names such as "Member_03_<charid>" and
        // "Member_12_<charid>" sort in the same order as pos up to 99; OnUIEvent checks the
        // "Member_" prefix on click.
        if (pos < 10)
        {
            item.transform.name = "Member_0" + pos.ToString() + "_" + member.charid.ToString();
        }
        else
        {
            item.transform.name = "Member_" + pos.ToString() + "_" + member.charid.ToString();
        }
        // With fewer than six members UIDragObject is disabled on the row, so a short list cannot
        // be dragged; six or more enables it.
        if (count < 6)
        {
            item.transform.GetComponent<UIDragObject>().enabled = false;
        }else
        {
            item.transform.GetComponent<UIDragObject>().enabled = true;
        }
        // Keys the row by playerid, which is not the charid used in the row name; a repeated
        // playerid replaces the earlier row mapping instead of throwing.
        if (memberIndex.ContainsKey(member.playerid))
        {
            memberIndex[member.playerid] = item.gameObject;
        }
        else
        {
            memberIndex.Add(member.playerid, item.gameObject);
        }
    }

    /// <summary>
    /// Does nothing while the panel is closed; otherwise it makes sure the widgets exist and opens
    /// tab type 2 through NewShowIntype, which returns early if that tab is already current.
    /// </summary>
    public void ShowMember()
    {
        if (!IsShow)
            return;
        InitCompnent();
        NewShowIntype(2);
    }

    //�������׳�Ա
    private void ClearTradeMember()
    {

        // Nothing to do when no rows are shown, so the pool keeps whatever it already holds.
        if (memberIndex.Count <= 0)
        {
            return;
        }
        else
        {
            // The pool is reset to exactly the rows hidden here, each deactivated before being
            // added.
            memberhideIndex.Clear();

            foreach (long var in memberIndex.Keys)
            {
                memberIndex[var].SetActive(false);
                memberhideIndex.Add(memberIndex[var]);
            }

            memberIndex.Clear();
        }
    }

    public void UpdateMember()
    {
        if (!IsShow)
            return;
        // Rebuilds the list only when the member tab is the current UI type, so a member-list
        // change while another tab is open is not drawn until that tab is next shown.
        if (UnitySingleton<UIManager>.Instance.CurType == (int)_EUITradeType.Member)
        {
            ClearTradeMember();
            showMember();
        }
    }

    private void ClearTradeLog()
    {
    }

    //��˽���
    private void showAudit()
    {
        // Activates the audit panel, and on the first draw moves every Item_TradeAudit row already
        // under the grid into the deactivated pool.
        objAudit.SetActive(true);
        int count = gridAudit.transform.childCount;
        if(count > 0)
        {
            if (audithideIndex.Count == 0)
            {
                for (int i = 0; i < count; i++)
                {
                    if (gridAudit.transform.GetChild(i).GetComponent<Item_TradeAudit>() != null)
                    {
                        gridAudit.transform.GetChild(i).gameObject.SetActive(false);
                        audithideIndex.Add(gridAudit.transform.GetChild(i).gameObject);
                    }

                }
                if (audithideIndex.Count > 0)
                    auditIndex.Clear();
            }
        }

        // When the member count equals the Maxmember for the guild's level, no requests are drawn;
        // TradeJoinCount is zeroed and the pending list cleared, so ShowJoinEffect then hides the
        // red markers. For example, at a level allowing 30 members, a guild with 30 returns here.
        if ((DataManager.Instance.MyTradeMenber.Count == DataManager.Instance.GuildInfoList[DataManager.Instance.MyTradeInfo.level].Maxmember))
        {
            Helper.LogError("��������");
            DataManager.Instance.TradeJoinCount = 0;
            DataManager.Instance.auditTrade.Clear();
            return;
        }

        int num = DataManager.Instance.auditTrade.Count;
        bool isMove = false;
        // More than four pending requests turns isMove on, which AddOneAudit uses to enable each
        // row's BoxCollider; four or fewer leave it disabled.
        if(num > 4)
        {
            isMove = true;
        }
        else
        {
            isMove = false;
        }
        for (int i = 0; i < num; i++)
        {
            AddOneAudit(DataManager.Instance.auditTrade[i], isMove);
        }
        // If the grid has a SpringPosition it springs back to (-7, 162); otherwise it jumps there
        // at once.
        UnityEngine.Vector3 target = new UnityEngine.Vector3(-7, 162, 0);

        SpringPosition sp = gridAudit.GetComponent<SpringPosition>();
        if(sp == null)
        {
            gridAudit.transform.localPosition = target;
        }
        else
        {
            sp.target = target;
            sp.enabled = true;
        }

        gridAudit.repositionNow = true;
    }

    /// <summary>
    /// Redraws join requests only while the panel is shown on the audit type: it pools the current
    /// rows first and then rebuilds from DataManager.auditTrade.
    /// </summary>
    public void ShowAuditMsg()
    {
        if (IsShow && UnitySingleton<UIManager>.Instance.CurType == (int)_EUITradeType.Audit)
        {
            ClearTradeAudit();
            showAudit();
        }
    }

    //�������׻��Ƿ�������
    private void ClearTradeAudit()
    {
        // Hides and pools every row in auditIndex that carries an Item_TradeAudit, then empties
        // the index; if the index is already empty the pool keeps its contents.
        if (auditIndex.Count <= 0)
            return;
        else
        {
            audithideIndex.Clear();
            foreach (string var in auditIndex.Keys)
            {
                if (auditIndex[var].transform.GetComponent<Item_TradeAudit>() != null)
                {
                    auditIndex[var].SetActive(false);
                    audithideIndex.Add(auditIndex[var]);
                }
            }
            auditIndex.Clear();
        }
    }

    //���һ���˶���
    public void AddOneAudit(AuditTradePlayer addP, bool iscanmove)
    {
        // Draws a row only while the panel is shown on the audit type; in every case it asks the
        // grid to lay out again.
        if (IsShow && UnitySingleton<UIManager>.Instance.CurType == (int)_EUITradeType.Audit)
        {
            //�Ե�ǰλ�����ɽ����б�
            UnityEngine.GameObject temp;
            Item_TradeAudit item;
            
            if (audithideIndex.Count == 0)
            {
                temp = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(auditobject);
                item = temp.transform.GetComponent<Item_TradeAudit>();
                item.transform.parent = gridAudit.transform;
                item.transform.localScale = UnityEngine.Vector3.one;
                item.transform.localPosition = UnityEngine.Vector3.zero;
            }else
            {
                temp = audithideIndex[0];
                item = temp.transform.GetComponent<Item_TradeAudit>();
                audithideIndex.RemoveAt(0);
            }

            // The BoxCollider follows iscanmove, which showAudit sets true only when more than
            // four requests are pending.
            if (iscanmove)
                temp.transform.GetComponent<UnityEngine.BoxCollider>().enabled = true;
            else
                temp.transform.GetComponent<UnityEngine.BoxCollider>().enabled = false;
            item.SetData(addP);
            item.gameObject.SetActive(true);

            // Rows are keyed by applicant name, so a second request under the same name replaces
            // the mapping rather than throwing.
            if (auditIndex.ContainsKey(addP.szApplyerName))
            {
                auditIndex[addP.szApplyerName] = item.gameObject;
            }
            else
            {
                auditIndex.Add(addP.szApplyerName, item.gameObject);
            }
        }
        gridAudit.repositionNow = true;
    }


    //ɾ��һ���˶���
    public void DeleOneAudit(string name)
    {
        // Ignored unless the audit type is current; this is checked before the full-guild test, so
        // that test only runs on the audit view.
        if (UnitySingleton<UIManager>.Instance.CurType != (int)_EUITradeType.Audit)
            return;
        // Same full-guild rule as showAudit: once the member count reaches Maxmember every request
        // row is pooled, the join counter zeroed and the pending list cleared.
        if ((DataManager.Instance.MyTradeMenber.Count == DataManager.Instance.GuildInfoList[DataManager.Instance.MyTradeInfo.level].Maxmember))
        {
            ClearTradeAudit();
            DataManager.Instance.TradeJoinCount = 0;
            DataManager.Instance.auditTrade.Clear();
            return;
        }
        // A name not in auditIndex is ignored; a known row goes back to the pool and the grid is
        // laid out at once.
        if (IsShow && auditIndex.ContainsKey(name))
        {
            if(null!= auditIndex[name])
            {
                audithideIndex.Add(auditIndex[name]);
                auditIndex[name].SetActive(false);
                gridAudit.Reposition();
            }
            auditIndex.Remove(name);
        }
    }

    /// <summary>
    /// ��Ծ��
    /// </summary>
    private void ClearTradeActive()
    {
    }

    private void showActive()
    {
    }

    public void UpdateTradeDeedForGod()
    {
    }

    //��ʼ���ؼ���
    private void InitCompnent()
    {
        // levelint is refreshed on every call, even after the first, so later buff calculations
        // see the current guild level; everything below runs only once.
        levelint = UnitySingleton<DataManager>.Instance.MyTradeInfo.level;
        if (bInit)
            return;

        // The flag is set before the path lookups, so any missing child makes Transform.Find
        // return null and the next GetComponent or gameObject access throws part way through.
        InitMemberInfoCompent();
        bInit = true;

        /// <summary>
        ///  �̶�ui���ؼ���
        /// </summary>
        objCheck = transform.Find("BtnCheck_").gameObject;
        objMember = transform.FindChild("TradeMember").gameObject;
        objAudit = transform.FindChild("TradeAudit").gameObject;
        objInvite = transform.FindChild("tradeInvite").gameObject;
        /// �̹�ui���ؼ���ʼ��

        //��ɫ����
        HumanQualityHouse = transform.FindChild("HumanQualityHouse").gameObject;
        _UIHumanQuanlityHouse = HumanQualityHouse.transform.GetComponent<UIHumanQuanlityHouse>();

        //�л�
        Checkbox_MemberRED = transform.FindChild("BtnCheck_/2Checkbox_Member/Red").gameObject;
        // The member-tab red marker starts hidden; ShowJoinEffect turns it on when join requests
        // are pending.
        Checkbox_MemberRED.SetActive(false);

        //����
        tradewar = transform.FindChild("TradeWar").GetComponent<UITradewar>();


        inputInviteName = objInvite.transform.FindChild("Input_Name").GetComponent<UIInput>();

        gridInvite = objInvite.transform.FindChild("Panel/Grid").GetComponent<UIGrid>();

        UnityEngine.Transform tmp = objMember.transform.FindChild("ManagerDetail").transform;
        objDetail = tmp.gameObject;

        objNotice = transform.FindChild("TradeNotice").gameObject;
        inputNotice = objNotice.transform.FindChild("Input_Notice").GetComponent<UIInput>();

        ///Member
        objBtn1 = objMember.transform.FindChild("ButtonBottom/Btn_1").gameObject;
        objBtn2 = objMember.transform.FindChild("ButtonBottom/Btn_2").gameObject;
        objbtnInvite = objMember.transform.FindChild("ButtonBottom/Btn_Invite").gameObject;
        objbtnAudit = objMember.transform.FindChild("ButtonBottom/Checkbox_Audit").gameObject;
        objbtn_outgoing = objMember.transform.FindChild("ButtonBottom/btn_outgoing").gameObject;

        labBtn1 = objMember.transform.Find("ButtonBottom/Btn_1/Label").GetComponent<UILabel>();
        labBtn2 = objMember.transform.Find("ButtonBottom/Btn_2/Label").GetComponent<UILabel>();
        //������Ϣ
        //Get
        TradeInfoPanel = transform.FindChild("TradeInfo");

        Checkbox_Info = transform.FindChild("BtnCheck_/1Checkbox_Info").GetComponent<UIToggle>();
        Checkbox_Member = transform.FindChild("BtnCheck_/2Checkbox_Member").GetComponent<UIToggle>();
        Checkbox_Building = transform.FindChild("BtnCheck_/3Checkbox_Building").GetComponent<UIToggle>();
        Checkbox_List = transform.FindChild("BtnCheck_/4Checkbox_List").GetComponent<UIToggle>();

        Checkbox_TradeQuest = transform.FindChild("BtnCheck_/5Checkbox_Quest").GetComponent<UIToggle>();
        Checkbox_TradeWar = transform.FindChild("BtnCheck_/6Checkbox_War").GetComponent<UIToggle>();

        //����Ϣ
        gold = transform.FindChild("TradeInfo/Information/gold/gold").GetComponent<UILabel>();
        leader = transform.FindChild("TradeInfo/Information/leader/leader").GetComponent<UILabel>();
        name = transform.FindChild("TradeInfo/Information/name/name").GetComponent<UILabel>();
        member = transform.FindChild("TradeInfo/Information/member/member").GetComponent<UILabel>();
        levellabel = transform.FindChild("TradeInfo/Information/level/level").GetComponent<UILabel>();
        nextlv = transform.FindChild("TradeInfo/Information/nextlv").GetComponent<UILabel>();

        //contribute
        //����
        Contribute = transform.FindChild("TradeInfo/Contribute").gameObject;
        Contribution = transform.FindChild("TradeInfo/Myself/Contribution").GetComponent<UILabel>();
        PayGold = transform.FindChild("TradeInfo/Myself/PayGold").GetComponent<UILabel>();
        PayStone = transform.FindChild("TradeInfo/Myself/PayStone").GetComponent<UILabel>();
        Position = transform.FindChild("TradeInfo/Myself/Position").GetComponent<UILabel>();

        //����
        Label_Notice = transform.FindChild("TradeInfo/Notice/Label_Notice").GetComponent<UILabel>();
        level = transform.FindChild("TradeInfo/TradeBuff/level").GetComponent<UILabel>();


        //Buff
        buffshow = transform.FindChild("TradeInfo/TradeBuff/buffshow").GetComponent<UILabel>();
        Btn_GetBuff = transform.FindChild("TradeInfo/TradeBuff/Btn_GetBuff");
        buffgettip = transform.FindChild("TradeInfo/TradeBuff/label").GetComponent<UILabel>();

        //Member
        //ButtonBottom
        ButtonBottom = transform.FindChild("TradeMember/ButtonBottom").gameObject;
        ButtonRight = transform.FindChild("TradeMember/ButtonRight").gameObject;
        btn_fired = ButtonRight.transform.FindChild("btn_fired");
        btn_kick = ButtonRight.transform.FindChild("btn_kick");
        btn_uppos = ButtonRight.transform.FindChild("btn_uppos");
        btn_abdication = ButtonRight.transform.FindChild("btn_abdication");
        //sendfighter
        btn_sendfighter = ButtonRight.transform.FindChild("btn_sendfighter");
        //contribute
        label_contributeMoney = Contribute.transform.FindChild("Btn_ContributeGold/label").GetComponent<UILabel>();
        label_contributeStone = Contribute.transform.FindChild("Btn_ContributeStone/label").GetComponent<UILabel>();
        label_contributeMoneyCount = Contribute.transform.FindChild("Btn_ContributeGold/times").GetComponent<UILabel>();
        label_contributeStoneCount = Contribute.transform.FindChild("Btn_ContributeStone/times").GetComponent<UILabel>();
        //����ֻ
        TradeActivitiesUIGrid = TradeInfoPanel.FindChild("TradeActivities/Panel/Gurid").GetComponent<UIGrid>();
        //���������ϵ
        MoneyTree = transform.FindChild("MoneyTree");
        m_tree = MoneyTree.transform.FindChild("tree").GetComponent<UITexture>();
        Label_MoneyTreewaternum = MoneyTree.FindChild("waternum").GetComponent<UILabel>();
        Label_MoneyTreetime = MoneyTree.FindChild("time").GetComponent<UILabel>();
        Label_MoneyTreeeranvual = MoneyTree.FindChild("eranvual").GetComponent<UILabel>();
        MoneyTree_WaterValue = MoneyTree.FindChild("ExpSlider").GetComponent<UISlider>();
        TouchReward = MoneyTree.FindChild("TouchReward").GetComponent<UILabel>();

        //�齱
        DrawCard = transform.FindChild("LuckDraw");
        DrawCard_UIcooltime = DrawCard.FindChild("time").GetComponent<UILabel>();
        // Caches the five card slots Card0 to Card4 that ShowDrawCard and S2LDrawCard address by
        // index.
        for (int i = 0; i < 5; i++)
        {
            CardList[i] = DrawCard.FindChild("CardList/Card" + i);
        }

        //���ý���
        tradeBuilding = transform.FindChild("TradeBuilding");
        BuildingTexture = tradeBuilding.FindChild("Content/buildingbg").GetComponent<UITexture>();
        Btn_TradeBuilding = tradeBuilding.FindChild("Btn_BuildingUp/Label").GetComponent<UILabel>();
        Btn_BuildingUp = tradeBuilding.FindChild("Btn_BuildingUp");
        Btn_Reduce = tradeBuilding.FindChild("Btn_BuildReduce");
        TradeBuilding_curlv = tradeBuilding.FindChild("Content/contentlab/curlv").GetComponent<UILabel>();
        TradeBuilding_maxlv = tradeBuilding.FindChild("Content/contentlab/maxlv").GetComponent<UILabel>();
        TradeBuilding_time = tradeBuilding.FindChild("Content/contentlab/time").GetComponent<UILabel>();
        TradeBuilding_desc = tradeBuilding.FindChild("Content/contenttext/desc").GetComponent<UILabel>();
        TradeBuilding_gold = tradeBuilding.FindChild("Content/con1/gold");
        TradeBuilding_stone = tradeBuilding.FindChild("Content/con1/stone");
        TradeBuilding_contribute = tradeBuilding.FindChild("Content/con1/contribute");
        TradeBuildingName = tradeBuilding.FindChild("Content/contenttext/name").GetComponent<UILabel>();

        // Building buttons are cached in order, so slot i holds Btn_building followed by the digit
        // i.
        for (int i = 0; i < 6; i++)
        {
            TradeBuilding[i] = tradeBuilding.FindChild("Building/Btn_building" + i);
        }
        // Condition labels start hidden; ShowBuilding shows only the ones it fills.
        for (int i = 0; i < 4; i++)
        {
            TradeBuilding_Condition[i] = tradeBuilding.FindChild("Content/con1/Condition" + i);
            TradeBuilding_Condition[i].gameObject.SetActive(false);
        }
        ReduceWindow = tradeBuilding.FindChild("ReduceWindow");



        //��
        TradePrayPanel = transform.FindChild("PrayPanel");
        /// <summary>
        ///  ��������
        /// </summary>
        PrayList[0] = TradePrayPanel.FindChild("pray1");
        PrayList[1] = TradePrayPanel.FindChild("pray2");
        PrayList[2] = TradePrayPanel.FindChild("pray3");
        PrayReward[0] = TradePrayPanel.FindChild("Btn_PrayGetEarn1");
        PrayReward[1] = TradePrayPanel.FindChild("Btn_PrayGetEarn2");
        PrayReward[2] = TradePrayPanel.FindChild("Btn_PrayGetEarn3");
        PrayGoldList[0] = PrayList[0].FindChild("value1").GetComponent<UILabel>();
        PrayGoldList[1] = PrayList[1].FindChild("value1").GetComponent<UILabel>();
        PrayGoldList[2] = PrayList[2].FindChild("value1").GetComponent<UILabel>();

        PrayConList[0] = PrayList[0].FindChild("value2").GetComponent<UILabel>();
        PrayConList[1] = PrayList[1].FindChild("value2").GetComponent<UILabel>();
        PrayConList[2] = PrayList[2].FindChild("value2").GetComponent<UILabel>();
        PreyTypeList[0] = PrayList[0].FindChild("PreyType").GetComponent<UILabel>();
        PreyTypeList[1] = PrayList[1].FindChild("PreyType").GetComponent<UILabel>();
        PreyTypeList[2] = PrayList[2].FindChild("PreyType").GetComponent<UILabel>();
        PrayRewardLabelList[0] = PrayReward[0].FindChild("Label").GetComponent<UILabel>();
        PrayRewardLabelList[1] = PrayReward[1].FindChild("Label").GetComponent<UILabel>();
        PrayRewardLabelList[2] = PrayReward[2].FindChild("Label").GetComponent<UILabel>();

        //GuildBoss
        GuildBoss = transform.FindChild("GuildBoss");
        GuildBossDesc = GuildBoss.FindChild("desc").GetComponent<UILabel>();
        GuildBossGold = GuildBoss.FindChild("Reward/gold").GetComponent<UILabel>();
        GuildBossExp = GuildBoss.FindChild("Reward/exp").GetComponent<UILabel>();
        GuildBossExperience = GuildBoss.FindChild("Reward/experience").GetComponent<UILabel>();

        for (int i = 0; i < 4; i++)
        {
            GuildBossReward[i] = GuildBoss.FindChild("Reward/guildbossreward" + i);
        }
        //List
        TradeListShow = transform.FindChild("TradeListShow");
        // All eight list rows start hidden until ShowPage fills a page.
        for (int i = 0; i < 8; i++)
        {
            TradeList[i] = TradeListShow.FindChild("TradeListPanel/Item_Trade" + i).GetComponent<Item_TradeList>();
            TradeList[i].gameObject.SetActive(false);
        }
        ListPage = TradeListShow.FindChild("Title/Page").GetComponent<UILabel>();

        //����
        RewardShow = transform.FindChild("RewardShow");
        RewardShow_reward = transform.FindChild("RewardShow/Reward");
        RewardShow_building = transform.FindChild("RewardShow/BuildingReward");
        RewardTip = RewardShow.FindChild("Reward/label").GetComponent<UILabel>();
        Reward[0] = RewardShow.FindChild("Reward/reward1");
        Reward[1] = RewardShow.FindChild("Reward/reward2");
        RewardBuildingTip = RewardShow.FindChild("BuildingReward/label").GetComponent<UILabel>();
        RewardBuilding[0] = RewardShow.FindChild("BuildingReward/reward1");
        RewardBuilding[1] = RewardShow.FindChild("BuildingReward/reward2");
        
        Check_ShowonLine = objMember.transform.FindChild("check_showonline/check");
        Checkbox_MemberTweenColor = transform.FindChild("TradeMember/ButtonBottom/Checkbox_Audit/Red").gameObject;

        TradeQuest = transform.FindChild("TradeQuest").gameObject;
        tradequest = TradeQuest.transform.GetComponent<TradeQuest>();
        //���׻

        ActivitiesItemList = new UnityEngine.Transform[6];
        // Six activity items, ActivitiesItem0 to ActivitiesItem5, matching the six activity click
        // cases in OnUIEvent and the indices used by OrderActive and ShowActiveList.
        for (int i = 0; i < 6; i++)
        {
            ActivitiesItemList[i] = TradeInfoPanel.FindChild("TradeActivities/Panel/other/ActivitiesItem" + i);
        }
        ActiveUigrid = TradeInfoPanel.FindChild("TradeActivities/Panel/Gurid").GetComponent<UIGrid>();

        //������Ϣ����
        MainInfoBG = transform.FindChild("TradeInfo/TradeBuff/bg").GetComponent<UITexture>();
        // The background texture coroutine runs on the NetManager singleton, so it is not stopped
        // if this panel's object is deactivated before the load finishes.
        UnitySingleton<NetManager>.Instance.StartCoroutine(Helper.SetTexture("GH_bg", MainInfoBG));

        //itemInvite
        itemInvite = objInvite.transform.FindChild("Item_TradeInvite").gameObject;
        // The invite template is hidden; clones made from it are activated explicitly in
        // AddInviteItem.
        itemInvite.SetActive(false);

        //audit
        auditobject = objAudit.transform.FindChild("ItemTradeAudit").gameObject;
        // The audit template is hidden for the same reason; AddOneAudit activates each clone it
        // uses.
        auditobject.SetActive(false);

        gridAudit = objAudit.transform.FindChild("AuditPanel/Grid").GetComponent<UIGrid>();

        gridMember = objMember.transform.Find("MemberPanel/Grid").GetComponent<UIGrid>();
        itemMember = objMember.transform.FindChild("MemberPanel/Item_TradeMember").gameObject;
        // The member template is hidden; AddMember activates each row it fills.
        itemMember.SetActive(false);

    }

    public void Show()
    {
        // IsShow is set before anything is drawn, because ShowMember, UpdateTradeInfo,
        // ShowTradeNotice and other entry points check it.
        IsShow = true;
        base.gameObject.SetActive(true);
        InitCompnent();
        Checkbox_MemberTweenColor.gameObject.SetActive(false);
        Checkbox_MemberRED.SetActive(false);
        check_showonline = false;
        Check_ShowonLine.gameObject.SetActive(false);
        // An automatic quest request opens the quest tab; otherwise curShowUI picks the tab, and
        // since Hide leaves it at 0, a reopened panel lands on the info tab.
        if (UnitySingleton<UIManager>.Instance.isAutoTradeTasks)
        {
            NewShowIntype((int)_EUITradeType.Task);
        }else
        {
            if (curShowUI == 0)
            {
                NewShowIntype((int)_EUITradeType.Info);
            }
            else
            {
                NewShowIntype(curShowUI);
            }
        }
        // The automatic-quest flag is used once and cleared, so the next Show follows the normal
        // choice.
        UnitySingleton<UIManager>.Instance.isAutoTradeTasks = false;
        // The info labels are refreshed even when another tab was chosen, so they are current when
        // the player switches to info.
        ShowDetail();

#region �����˵�
        // Recomputes bBoss and the bottom member buttons from the main player's job.
        ChangeTheJobShow();
#endregion

        ShowTradeNotice();
        
        // Starts loading the money-tree effects; LoadEffects skips names already in EffectObjects,
        // so repeated Show calls after a finished load do not clone them again.
        EffectLoad();
        showmenu();
    }

    //չ�ֲ˵�
    private void showmenu()
    {
        //	trademoudle
        if (!UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip((int)_EFunction.TradeMoudle))
        {
            // The quest tab button is shown only while the TradeMoudle function is usable, and the
            // check gives no tip.
            transform.FindChild("BtnCheck_/5Checkbox_Quest").gameObject.SetActive(false);
        }
        else
        {
            transform.FindChild("BtnCheck_/5Checkbox_Quest").gameObject.SetActive(true);
        }
    }

    //������ϵͳ��Ϣ
    public void UpdateTradeInfo()
    {
        // Ignored while the panel is closed; otherwise it refreshes the info labels through
        // ShowDetail.
        if (!IsShow)
            return;
        InitCompnent();

        ShowDetail();

    }

    /// <summary>
    /// Clears content by the raw curShowUI values 1 to 4 and always resets curShowUI to 0;
    /// showIntype calls it before switching.
    /// </summary>
    private void hideUIIntype()
    {
        switch (curShowUI)
        {
            case 1:
                ClearTradeMember();
                objMember.SetActive(false);
                break;
            case 2:
                ClearTradeActive();
                break;
            case 3:
                ClearTradeLog();
                break;
            case 4:
                ClearTradeAudit();
                objAudit.SetActive(false);
                break;
        }
        curShowUI = 0;
    }

    /// <summary>
    /// Returns at once when asked for the type already shown; otherwise it clears the old type,
    /// records the new one, and for info only sets the info toggle.
    /// </summary>
    public void showIntype(int showType)
    {
        if (showType == curShowUI)
            return;
        hideUIIntype();

        curShowUI = showType;

        switch (showType)
        {
            case (int)_EUITradeType.Info:
                Checkbox_Info.value = true;
                break;
            case (int)_EUITradeType.Active:
                showActive();
                break;
            case (int)_EUITradeType.Log:
                //��ʷ��¼
                break;
            case (int)_EUITradeType.Audit:                         //�������
                break;
        }
    }

    /// <summary>
    /// Makes sure the widgets exist, then switches through showIntype; the following switch does no
    /// further work for info.
    /// </summary>
    public void ShowTradeUIByType(int type)
    {
        InitCompnent();
        showIntype(type);

        switch (type)
        {
            case (int)_EUITradeType.Info:                          //������Ϣ

                break;
        }
    }

    /// <summary>
    /// Hides the tab bar; CloseActiveUI shows it again, and Hide calls that.
    /// </summary>
    public void ShowGodDeed()
    {
        InitCompnent();
        objCheck.SetActive(false);
    }

    public override void OnMessageBox(int index, EBtnType btnType)
    {
        // Every box answer other than OK is ignored; index is the id this class passed to
        // CreateTip with itself as the listener.
        if (btnType != EBtnType.OK)
        {
            return;
        }

        switch (index)
        {
            case (int)TradeMessageBoxType.TradeLeave:
                {
                    ReqGuildLeaveMessage msg = new ReqGuildLeaveMessage();
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
                    break;
                }
            case (int)TradeMessageBoxType.TradeDies:
                {
                    ReqGuildRemoveMessage msg = new ReqGuildRemoveMessage();
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
                    break;
                }
            case (int)TradeMessageBoxType.TradeKickSureTip:
                {
                    // The kick targets the row picked in OnUIEvent; with no picked row nothing is
                    // sent, and after sending the action menu is hidden.
                    if (CheckMember != null)
                    {
                        ReqGuildKickMemberMessage msg = new ReqGuildKickMemberMessage();
                        msg.playerId = CheckMember.playerID;
                        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
                        ButtonRight.SetActive(false);
                    }
                    break;
                }
            // Id 1234 is the confirm id used by the "1Btn_1" and "1Btn_2" handlers.
            case 1234:
                SendOutTrade();
                break;
            // Id 710298 comes from WaterTree's confirm box when the tree is cooling, and leads to
            // the type 2 money tree request.
            case 710298:
                RemoveCoolTimeMoneyTree();
                break;
            //��ӱ���
            case 700161:
                {
                    // Id 700161 comes from the Btn_AddFriend handler; the friend request uses the
                    // name of the member stored under curMemberID.
                    UnitySingleton<NetManager>.Instance.AddRelation(UnitySingleton<DataManager>.Instance.MyTradeMenber[curMemberID].szCharName, E_NRELATION_TYPE.NRELATION_FRIEND);
                    break;
                }
            case (int)TradeMessageBoxType.TradeChangejobTip:
                // Confirms the handover opened from btn_abdication: job 1 is requested for
                // curMemberID, and nothing is sent when no row is picked or the own row was
                // picked.
                if (CheckMember != null && curMemberID != 0)
                {
                    ReqGuildJobUpdateMessage msg = new ReqGuildJobUpdateMessage();
                    msg.memberId = curMemberID;
                    msg.guildJob = 1;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
                }
                break;
        }
    }

    public override void OnUIEvent(UnityEngine.GameObject obj, EUIEvent envent)
    {
        if (envent == EUIEvent.OnClick)
        {
            // Only clicks on objects with an Item_TradeMember open the action menu; for any other
            // object CheckMember stays null and the method returns.
            CheckMember = null;
            CheckMember = obj.transform.GetComponent<Item_TradeMember>();
            if (CheckMember == null)
                return;
            // The clicked row's toggle is selected, the action buttons are rebuilt for the
            // player's own job, and the menu is shown.
            obj.transform.GetComponent<UIToggle>().value = true;
            MemberRight();
            ButtonRight.SetActive(true);
            if (obj.name.StartsWith("Member_"))
            {
                Item_TradeMember member = obj.transform.GetComponent<Item_TradeMember>();
                if (member != null)
                {
                    // Clicking one's own row leaves curMemberID at 0, so the handlers that check
                    // curMemberID for a current member do nothing for it.
                    if (member.playerID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
                    {
                        curMemberID = 0;
                        return;
                    }
                    else
                    {
                        curMemberID = member.playerID;
                    }
                }
            }
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        if (name.StartsWith("Member_"))
        {
            if (envent == EUIEvent.OnClick)
            {

            }
        }

        // Card clicks are passed on by name; DrawCurCard reads the slot digit after "Card".
        if (name.StartsWith("Card"))
        {
            DrawCurCard(name);
        }

        if (name.StartsWith("Btn_building"))
        {
            // "Btn_building" has 12 characters, so the digit after it is the slot index;
            // "Btn_building3" gives 3 and shows building type 4. Only one digit is read.
            int type = int.Parse(name.Substring(12, 1));
            ShowBuilding(type + 1);
        }
        

        if (name.StartsWith("Btn_PrayGetEarn"))
        {
            // "Btn_PrayGetEarn" has 15 characters; "Btn_PrayGetEarn2" sends reward type 2, and the
            // 1-based digit is passed as is.
            int type = int.Parse(name.Substring(15, 1));
            PrayGetEarn(type);
        }

        if(name.StartsWith("pray"))
        {
            // "pray2" gives 2, sent unchanged as the 1-based prayer type.
            int idx = int.Parse(name.Substring(4, 1));
            PrayItem(idx);
        }
        if (name.StartsWith("guildbossreward"))
        {
            // "guildbossreward" has 15 characters; "guildbossreward1" shows the tip for the id
            // stored in slot 1.
            int id = int.Parse(name.Substring(15, 1));
            MySingleton<Helper>.Instance.ShowGoodTip(GuildBossRewardGoodId[id]);
        }
        switch(name)
        {
            case "1Checkbox_Info":
                {
                    NewShowIntype((int)_EUITradeType.Info);
                    // The buff value is 2 * (GuildBuildingLv + levelint); with building level 2 at
                    // guild level 3 it is 10, put into all three placeholders of the text for that
                    // level.
                    int temp = 2 * (GuildBuildingLv + levelint);
                    // Only guild levels 1 to 5 have a text here; any other level leaves the
                    // previous buff text.
                    switch (levelint)
                    {
                        case 1:
                            {
                                buffshow.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(610579), temp, temp, temp);
                                break;
                            }

                        case 2:
                            {
                                buffshow.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(610580), temp, temp, temp);
                                break;
                            }
                        case 3:
                            {
                                buffshow.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(610581), temp, temp, temp);
                                break;
                            }
                        case 4:
                            {
                                buffshow.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(610582), temp, temp, temp);
                                break;
                            }
                        case 5:
                            {
                                buffshow.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(610583), temp, temp, temp);
                                break;
                            }
                    }
                    CloseInvite();
                    UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Info;

                    break;
                }
            case "2Checkbox_Member":
                {
                    // The UI type is set before the list is drawn, because UpdateMember and the
                    // audit entry points test it.
                    UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Member;
                    // Sends a relation list request with argument 0 before the member list is
                    // drawn.
                    UnitySingleton<NetManager>.Instance.SendReqRelationList(0);
                    NewShowIntype((int)_EUITradeType.Member);
                    check_showonline = false;
                    Check_ShowonLine.gameObject.SetActive(check_showonline);
                    break;
                }
            case "3Checkbox_Building":
                {
                    NewShowIntype((int)_EUITradeType.Building);
                    UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Building;
                    break;
                }
            case "4Checkbox_List":
                {
                    NewShowIntype((int)_EUITradeType.List);
                    UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.List;
                    break;
                }
            case "5Checkbox_Quest":
                {
                    NewShowIntype((int)_EUITradeType.Task);
                    UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Task;
                    break;
                }
            case "6Checkbox_War":
                {
                    NewShowIntype((int)_EUITradeType.War);
                    UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.War;
                    break;
                }
            case "Audit_Back":
                {
                    // Returns from join requests to members: the request rows are pooled, the
                    // member list redrawn, the red markers re-evaluated and the online filter
                    // cleared.
                    UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Member;
                    ClearTradeAudit();
                    showMember();
                    objAudit.SetActive(false);
                    ShowJoinEffect();
                    check_showonline = false;
                    Check_ShowonLine.gameObject.SetActive(check_showonline);
                    break;
                }
            case "Checkbox_Audit":
                {
                    ClearTradeMember();
                    // The UI type is set to audit before the join list request goes out, because
                    // ShowAuditMsg and AddOneAudit only draw while it is audit.
                    UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Audit;
                    objMember.SetActive(false);
                    ReqGuildJoinListMessage msg = new ReqGuildJoinListMessage();
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
                    break;
                }
            case "Btn_1":
                // Any job other than 1 gets a leave confirmation (TradeLeave); job 1 only gets a
                // tip.
                if (PlayerManager.Instance.GetMainPlayer().myTrade.szFamilyJob != 1)
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(false, (int)TradeMessageBoxType.TradeLeave, UnitySingleton<DataManager>.Instance.GetString(700152), this);
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_Leave0));
                }
                break;

            case "Btn_2":
                // Only job 1 is offered the disband confirmation (TradeDies); other jobs get no
                // response.
                if (PlayerManager.Instance.GetMainPlayer().myTrade.szFamilyJob == 1)
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(false, (int)TradeMessageBoxType.TradeDies, UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_Dies), this);
                }
                break;
            case "btn_kick":
                // Kicking needs a picked row; job-1 members and the player's own row get a tip,
                // and any other member gets the TradeKickSureTip confirmation.
                if (CheckMember != null)
                {
                    if (CheckMember.guildjob == 1)
                    {

                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_Kick0));
                    }
                    else if (CheckMember.playerID == PlayerManager.Instance.GetMainPlayer().ID)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_Myself));
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(false, (int)TradeMessageBoxType.TradeKickSureTip, UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_idKick), this);
                    }
                }
                break;
            case "btn_uppos":
                // The outcome depends on the player's job and the picked member's job; see
                // ChangePos and FirePos.
                ChangePos();
                break;
            case "btn_fired":
                FirePos();
                break;
            case "closebtnright":
                ButtonRight.SetActive(false);
                break;
            //�رհ�ť
            case "btn_close":
                {
                    ButtonRight.SetActive(false);
                    break;
                }
            case "btn_outgoing":
                {
                    // Only jobs 2 and 3 send this job update request, and no fields are set on it.
                    if (isPos(3) || isPos(2))
                    {
                        ReqGuildJobUpdateMessage msg = new ReqGuildJobUpdateMessage();
                        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
                    }
                    break;
                }
            case "btn_abdication":
            {
                // Only job 1 can hand over, and only to a current member; otherwise a tip is
                // shown.
                if (isPos(1))
                {
                    if (DataManager.Instance.MyTradeMenber.ContainsKey(curMemberID))
                    {
                        string nameText = string.Format(UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_Change), DataManager.Instance.MyTradeMenber[curMemberID].szCharName);
                        UnitySingleton<UIManager>.Instance.CreateTip(false, (int)TradeMessageBoxType.TradeChangejobTip, nameText, this);
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_ChangMiss));
                    }
                }
            }
                break;
            //���Ӻ���
            case "Btn_FriendList":
                {
                    // Pools the current invite rows, then lists friends who can be invited.
                    clearIniviteList();
                    ShowInviteListByType(1);
                    break;
                }
            //��������б�
            case "Btn_RoundList":
                {
                    clearIniviteList();
                    ShowInviteListByType(2);
                    break;
                }
            //invite
            case "Btn_Invite":
                {
                    // Opening the invite view sets its UI type; showinvitepancel returns early if
                    // the panel is closed or the invite view is already open.
                    UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Invite;
                    showinvitepancel();
                    break;
                }
            //����ȡ��
            case "Btn_CancelInvite":
                {
                    // Cancelling pools the invite rows and returns to the member list with the
                    // online filter cleared.
                    CloseInvite();
                    objMember.SetActive(true);
                    check_showonline = false;
                    Check_ShowonLine.gameObject.SetActive(check_showonline);
                    UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Member;
                    break;
                }
            //�������
            case "Btn_SendOneInvite":
                {
                    SendInviteName();
                    break;
                }
            //�ر�btn
            case "Btn_CloseContribute":
                {
                    Contribute.SetActive(false);
                    break;
                }
            case "Btn_ContributeGold":
                {
                    SendContribute(0);
                    break;
                }
            case "Btn_ContributeStone":
                {
                    SendContribute(1);
                    break;
                }
            case "Btn_Contribute":
                {
                    Contribute.SetActive(true);
                    // Each donation label shows the amount for the guild's level, and the counts
                    // show used against allowed, for example "(1/3)".
                    label_contributeMoney.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_MoneyCanWei) + UnitySingleton<DataManager>.Instance.GuildInfoList[UnitySingleton<DataManager>.Instance.MyTradeInfo.level].ContributeMoney;
                    label_contributeStone.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_MoneyCanWei) + UnitySingleton<DataManager>.Instance.GuildInfoList[UnitySingleton<DataManager>.Instance.MyTradeInfo.level].ContributeStone;
                    label_contributeMoneyCount.text = "(" + UnitySingleton<DataManager>.Instance.MyTradeInfo.moneycount.ToString() + "/" + UnitySingleton<DataManager>.Instance.GuildInfoList[UnitySingleton<DataManager>.Instance.MyTradeInfo.level].Moneydonate + ")";
                    label_contributeStoneCount.text = "(" + UnitySingleton<DataManager>.Instance.MyTradeInfo.stonecount.ToString() + "/" + UnitySingleton<DataManager>.Instance.GuildInfoList[UnitySingleton<DataManager>.Instance.MyTradeInfo.level].Diamonddonate + ")";
                    break;
                }
            //�����������
            case "Btn_Updata":
                {
                    //�ظ���
                    if (isPos(1))
                    {
                        // Only job 1 sends the guild level-up request; other jobs get no response.
                        ReqGuildLevelUpMessage msg = new ReqGuildLevelUpMessage();
                        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
                    }
                    break;
                }
            //member
            case "Checkbox_Member":
                {
                    // This name and the two below go through the older showIntype path rather than
                    // NewShowIntype.
                    showIntype((int)_EUITradeType.Info);
                    CloseInvite();
                    UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Info;
                    break;
                }
            case "Checkbox_Log":
                {
                    showIntype((int)_EUITradeType.Log);
                    UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Log;
                    break;
                }
            //active
            case "Checkbox_Acive":
                {
                    showIntype((int)_EUITradeType.Active);
                    UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Active;
                    break;
                }

            case "Btn_Option":
                {
                    // Only job 1 may edit the notice; the editor opens with the current notice
                    // text copied into both the label and the input.
                    if (isPos(1))
                    {
                        objNotice.SetActive(true);
                        objNotice.transform.FindChild("Input_Notice/Label").GetComponent<UILabel>().text = Label_Notice.text;
                        inputNotice.value = Label_Notice.text;
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(750100));
                    }
                    break;
                }
            /////����
            case "Btn_NoticeCancel":
            case "Btn_CloseNotice":
                {
                    objNotice.SetActive(false);
                    break;
                }
            //ȷ��
            case "Btn_MakeSure":
                {
                    // The notice must be at most 190 bytes in CONST.MyEncoding, a limit on bytes
                    // rather than characters.
                    if (CONST.MyEncoding.GetByteCount(inputNotice.value) > 190)
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(true, (int)_EString.Trade_noticeLen);
                        return;
                    }
                    string words = string.Empty;
                    // Special characters or words caught by the word check also block sending;
                    // words receives the match but is not used.
                    if (MySingleton<Helper>.Instance.CheckStrSpecial(inputNotice.value) ||
                        MySingleton<Helper>.Instance.CheckWords(inputNotice.value, out words))
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(true, (int)_EString.Trade_noticeSpecial);
                        return;
                    }

                    //�ڷ��Ͱ���ύਅ׷����Ϸ����⡭��������������������

                    SendNotice();
                    // The editor closes only after a send, so a rejected notice keeps it open for
                    // editing.
                    objNotice.SetActive(false);
                    break;
                }
            case "1Btn_1":
                {
                    //���˻���
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob == 1)
                    {
                        // Job 1 gets a refusal tip; other jobs get the leave confirmation with id
                        // 1234.
                        UnitySingleton<UIManager>.Instance.CreateTip(false, (int)_EString.Trade_noChange);
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(false, 1234, UnitySingleton<DataManager>.Instance.GetString(700152), this);
                    }
                    break;
                }
            case "1Btn_2":
                {
                    // Without bBoss this asks for confirmation with id 1234; with it, the notice
                    // editor is closed.
                    if (!bBoss)
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(false, 1234, UnitySingleton<DataManager>.Instance.GetString(700152), this);
                    }
                    else
                    {
                        objNotice.SetActive(false);
                    }

                    break;
                }
            case "btn_3":
                {
                    // Reopens the trade panel on the info type through UIManager.
                    UnitySingleton<UIManager>.Instance.ShowTradeInType((int)_EUITradeType.Info);
                    break;
                }
            case "Btn_CloseMember":
                {
                    curMemberID = 0;
                    break;
                }
            case "Btn_ChangeJob":
                {
                    SendChangejob();
                    break;
                }
            case "Btn_abdication":
                break;
            case "btn_cha":
                {
                    // Uses the picked row's player id.
                    UnitySingleton<NetManager>.Instance.CheckRoleInfo(CheckMember.playerID, (int)E_CHECK_REQUEST_TYPE.E_CHECK_REQUEST_ROLE);
                    break;
                }
            case "btn_group":
                {
                    UnitySingleton<NetManager>.Instance.SendReqAddTeam(CheckMember.playerID);
                    break;
                }
            case "btn_friend":
                {
                    // A friend request for one's own row is refused with a tip.
                    if (CheckMember.playerID != UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID)
                        UnitySingleton<NetManager>.Instance.AddRelation(CheckMember.DesName, E_NRELATION_TYPE.NRELATION_FRIEND);
                    else
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710450));
                    break;
                }
            //�����
            case "check_showonline":
                {
                    // Flips the filter, mirrors it on the check mark and hides offline rows or
                    // shows all rows.
                    check_showonline = !check_showonline;
                    Check_ShowonLine.gameObject.SetActive(check_showonline);
                    showMemberOnLine(check_showonline);
                    UnityEngine.Vector3 target = new UnityEngine.Vector3(0, 159, 0);

                    // If the grid has a SpringPosition it springs back to (0, 159); without one
                    // the grid stays where it is.
                    SpringPosition sp = gridMember.transform.GetComponent<SpringPosition>();
                    if (sp != null)
                    {
                        sp.target = target;
                        sp.enabled = true;
                    }
                    break;
                }
            case "Btn_CloseActivityUI":
                {
                    CloseActiveUI();
                    break;
                }
            case "btn_sendfighter":
                if (CheckMember != null)
                {
                    // Sends the picked member as a fighter with argument 1; nothing is sent with
                    // no row picked.
                    UnitySingleton<NetManager>.Instance.SendFighter(CheckMember.playerID, 1);
                }
                break;


            case "Btn_BeTeam":
                break;
            case "Btn_Shop":
                break;
            case "Btn_AddFriend":
                {
                    // Does nothing unless curMemberID is a current member; the own row leaves it at 0.
                    if (!DataManager.Instance.MyTradeMenber.ContainsKey(curMemberID))
                        break;
                    if (UnitySingleton<DataManager>.Instance.GetFriend(DataManager.Instance.MyTradeMenber[curMemberID].szCharName) == null)
                    {
                        string nameText = UnitySingleton<DataManager>.Instance.GetString(700161, DataManager.Instance.MyTradeMenber[curMemberID].szCharName);
                        UnitySingleton<UIManager>.Instance.CreateTip(false, 700161, nameText, this);
                    }
                    else
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_AddFriend));
                    break;
                }
            //������������
            case "Btn_InviteAll":
                {
                    // Sends an invite from every row in the invite grid, then closes the invite
                    // view.
                    SendAllInvite();
                    objInvite.SetActive(false);
                    break;
                }
            case "Btn_TakeOut":
                break;
            case "Btn_Look":
                {
                    // Uses curMemberID, which stays 0 for the player's own row.
                    UnitySingleton<NetManager>.Instance.CheckRoleInfo(curMemberID, (int)E_CHECK_REQUEST_TYPE.E_CHECK_REQUEST_ROLE);
                    break;
                }

            //���׻
            case "ActivitiesItem0":
                {
                    // Each activity opens only if CheckActiveMenu finds its menu unlocked at the
                    // guild's level; the guild boss also needs IsMatchType to be false.
                    if (CheckActiveMenu((int)_ETradeActiveMenu.GuildBoss) && !DataManager.Instance.IsMatchType())
                        ShowGuildBoss();
                    break;
                }
            case "ActivitiesItem1":
                {
                    // The money tree opens only if its menu is unlocked at the guild's level.
                    if (CheckActiveMenu((int)_ETradeActiveMenu.MoneyTree))
                        ShowMoneyTree();
                    break;
                }
            case "Btn_WaterTree":
                {
                    WaterTree();
                    break;
                }
            case "Btn_TreeCanel":
                {
                    MoneyTree.gameObject.SetActive(false);
                    break;
                }
            case "tree":
                {
                    RewardMoneyTree();
                    break;
                }
            case "ActivitiesItem2":
                {
                    if (CheckActiveMenu((int)_ETradeActiveMenu.Shop))
                    {
                        // The guild shop is requested from the server rather than drawn here.
                        ReqShopDataMessage msg = new ReqShopDataMessage();
                        msg.shopType = ShopType.GuildShop;
                        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));
                    }
                    break;
                }
            case "ActivitiesItem3":
                {
                    // Prayer opens only if its menu is unlocked; ShowTradePrayPanel fills it from
                    // shared data.
                    if (CheckActiveMenu((int)_ETradeActiveMenu.Pray))
                        ShowTradePrayPanel();
                    break;
                }
            case "ActivitiesItem4":
                {
                    // The card game opens only if its menu is unlocked at the guild's level.
                    if (CheckActiveMenu((int)_ETradeActiveMenu.Game))
                        ShowDrawCard();
                    break;
                }
                //��ɫ����
            case "ActivitiesItem5":
                {
                    // The quality house panel opens only if its menu is unlocked.
                    if (CheckActiveMenu((int)_ETradeActiveMenu.JYQW))
                        ShowHumanQuanlityHouse();
                    break;
                }
            case "Btn_DrawCanel":
                {
                    DrawCard.gameObject.SetActive(false);
                    break;
                }
            case "Btn_BuildingUp":
                {
                    BuildingUp();
                    break;
                }
            case "Btn_BuildReduce":
                {
                    // The speed-up window only opens; BuildReduce sends the request and closes it.
                    ReduceWindow.gameObject.SetActive(true);
                    break;
                }
            case "Btn_BuildPayClose":
                {
                    ReduceWindow.gameObject.SetActive(false);
                    break;
                }
            case "Btn_BuildPayGold":
                {
                    // 0 pays with gold and 1 with stone; BuildReduce sends type 3 or 4.
                    BuildReduce(0);
                    break;
                }
            case "Btn_BuildPayStone":
                {
                    BuildReduce(1);
                    break;
                }
            //��
            case "Btn_PrayCanel":
                {
                    TradePrayPanel.gameObject.SetActive(false);
                    break;
                }
            case "Btn_GuildBossCanel":
                {
                    GuildBoss.gameObject.SetActive(false);
                    break;
                }
            case "Btn_GuildBossYes":
                {
                    // Enters the zone found by the last ShowGuildBoss call; it is 0 if that never
                    // ran.
                    UnitySingleton<NetManager>.Instance.SendReqEnterGuildZoneMessage(curGuildBoss);
                    break;
                }
            case "Btn_GetBuff":
                {
                    // Asks for the guild buff; GetBuff greys the button when the server confirms.
                    ReqGuildBuffMessage msg = new ReqGuildBuffMessage();
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));
                    break;
                }
            case "checkleft":
                {
                    // ShowPage clamps the page into 1 to pagenum, so paging past either end
                    // redraws nothing.
                    ShowTradeList(CurPage - 1);
                    break;
                }
            case "checkright":
                {
                    ShowTradeList(CurPage + 1);
                    break;
                }
        }
    }

    //���ϵͳ��Ϣ
    void CloseActiveUI()
    {
        // Shows the tab bar again after ShowGodDeed hid it.
        objCheck.SetActive(true);
    }

    /// <summary>
    /// Public wrapper that opens the prayer panel without the unlock check used by the activity
    /// click.
    /// </summary>
    public void ShowTradePrayPanelUI()
    {
        ShowTradePrayPanel();
    }


    //�ε�
    void SendChangejob()
    {
        if (curMemberID != 0)
        {
            if (DataManager.Instance.MyTradeMenber.ContainsKey(curMemberID))
            {
            }
        }
    }
	
	void SendOutTrade()
	{
	}


    public void Hide()
    {
        if (!IsShow)
            return;
        // IsShow is cleared first, so refresh calls that arrive during teardown return early.
        IsShow = false;
        CloseActiveUI();
        // Hiding the current tab also resets curShowUI to 0, so the next Show opens the info tab
        // unless the automatic-quest flag is set.
        NewHideUIIntype();
        curMemberID = 0;
        // Called again after the tab teardown so the member rows are pooled even when another tab
        // was current.
        ClearTradeMember();
        objMember.SetActive(false);
        GuildBoss.gameObject.SetActive(false);
        clearIniviteList();
        base.gameObject.SetActive(false);
    }

    public override void OnUpdatePage(int index)
    {
        switch (curShowUI)
        {
            case (int)_EUITradeType.Info:
                break;
            case (int)_EUITradeType.Log:
                break;
            case (int)_EUITradeType.List:
                break;
        }
    }
    //Menber//Active//Log
    public void NewShowIntype(int showType)
    {
        // Asking for the current type does nothing, so a redraw of the same tab must first clear
        // curShowUI, as Hide does.
        if (showType == curShowUI)
            return;
        // The old tab is torn down before curShowUI changes, because NewHideUIIntype switches on
        // the old value.
        NewHideUIIntype();
        curShowUI = showType;
        switch (showType)
        {
            case (int)_EUITradeType.Info:                     //������Ϣ
                // The info case also sets UIManager's UI type, so updataContribute, which only
                // works on info, refreshes there.
                UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Info;
                TradeInfoPanel.gameObject.SetActive(true);
                Checkbox_Info.value = true;
                ShowDetail();
                break;
            case (int)_EUITradeType.Member:                    //���ɳ�Ա
                // The action menu is closed, the list drawn, then the bottom buttons and the
                // action buttons rebuilt for the player's job.
                ButtonRight.SetActive(false);
                Checkbox_Member.value = true;
                showMember();
                ChangeTheJobShow();
                MemberRight();
                break;
            case (int)_EUITradeType.Building:                         //����
                // Starts on building type 1; ShowBuilding returns early only if that type is
                // already shown.
                ShowBuilding(1);
                Checkbox_Building.value = true;
                break;
            case (int)_EUITradeType.List:                      //�����б�
                // Opens page 1; CurPage was reset to 0 when the tab was last hidden, so the page
                // always draws.
                ShowTradeList(1);
                Checkbox_List.value = true;
                break;
            case (int)_EUITradeType.Task:                       //������;
                tradequest.Show();
                Checkbox_TradeQuest.value = true;
                break;
            case (int)_EUITradeType.War:                          //�������
                tradewar.Show();
                Checkbox_TradeWar.value = true;
                break;
        }
    }

    /// <summary>
    /// Tears down whatever curShowUI names; the member case also hides the audit, invite and action
    /// menus that open on top of the member list.
    /// </summary>
    private void NewHideUIIntype()
    {
        switch (curShowUI)
        {
            case (int)_EUITradeType.Info:
                //����Ϣ
                TradeInfoPanel.gameObject.SetActive(false);

                break;

            case (int)_EUITradeType.Member:
                ClearTradeMember();
                objMember.SetActive(false);
                objAudit.SetActive(false);
                objInvite.SetActive(false);
                ButtonRight.SetActive(false);
                break;

            case (int)_EUITradeType.Building:

                HideBuilding();
                break;
            case (int)_EUITradeType.List:
                // Resetting the page makes the next ShowTradeList(1) draw again.
                CurPage = 0;
                TradeListShow.gameObject.SetActive(false);
                break;

            case (int)_EUITradeType.Task:
                tradequest.Hide();
                TradeQuest.SetActive(false);
                break;
            case (int)_EUITradeType.War:
                tradewar.Hide();
                tradewar.transform.gameObject.SetActive(false);
                break;
        }
        // Always leaves curShowUI at 0, so NewShowIntype treats whatever follows as a change.
        curShowUI = 0;
    }

    /// <summary>
    /// չʾ�����б�
    /// </summary>
    public void showQuest()
    {
        // Opens the quest tab and records its UI type.
        NewShowIntype((int)_EUITradeType.Task);
        UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Task;

    }

    /// <summary>
    /// ��Ա�����Ҽ��˵�
    /// </summary>
    void MemberRight()
    {
      
        // Every action button is hidden first; job 1 then sees all five, job 2 all but abdication,
        // and any other job none.
        btn_fired.gameObject.SetActive(false);
        btn_kick.gameObject.SetActive(false);
        btn_uppos.gameObject.SetActive(false);
        btn_abdication.gameObject.SetActive(false);
        btn_sendfighter.gameObject.SetActive(false);

        // Uses DataManager's job value, while ChangeTheJobShow reads the main player's job from
        // PlayerManager.
        switch (UnitySingleton<DataManager>.Instance.GetmyGuildJob())
        {
            case 1:
                btn_fired.gameObject.SetActive(true);
                btn_kick.gameObject.SetActive(true);
                btn_uppos.gameObject.SetActive(true);
                btn_abdication.gameObject.SetActive(true);
                btn_sendfighter.gameObject.SetActive(true);
                break;
            case 2:
                btn_fired.gameObject.SetActive(true);
                btn_kick.gameObject.SetActive(true);
                btn_uppos.gameObject.SetActive(true);
                btn_sendfighter.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// True when DataManager reports the player's guild job equal to pos.
    /// </summary>
    private bool isPos(byte pos)
    {
        if (UnitySingleton<DataManager>.Instance.GetmyGuildJob() == pos)
        {
            return true;
        }
        return false;
    }
    //��������//50ǲ1
    void ChangePos()
    {
        
        //�������
        if (CheckMember != null)
        {
            // The target job becomes the picked member's job minus one; a job-1 player may promote
            // a job-3 member to 2, but a job-2 member would become 1, so a tip is shown instead.
            int pos = CheckMember.guildjob;
                        //ѡ��С��50�����ܽ�����ߵ�����
                        pos -= 1;
                        if (isPos(1))
                        {
                            if (pos > 1)
                            {
                                ReqGuildJobUpdateMessage msg = new ReqGuildJobUpdateMessage();
                                msg.memberId = CheckMember.playerID;
                                msg.guildJob = pos;
                                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
                            }
                            else
                            {
                                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_NoAfter));
                            }
                            return;
                        }
                        // A job-2 player may only promote members whose new job is above 2, so a
                        // job-4 member becomes 3 and a job-3 member is refused; other jobs do
                        // nothing.
                        if (isPos(2))
                        {
                            //ǲ������ǲ��������
                            if (pos > 2)
                            {
                                ReqGuildJobUpdateMessage msg = new ReqGuildJobUpdateMessage();
                                msg.memberId = CheckMember.playerID;
                                msg.guildJob = pos;
                                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
                            }
                            else
                            {
                                UnitySingleton<UIManager>.Instance.CreateTip(true, (int)_EString.Trade_NoAfter);
                            }
                            return;
                        }
        }
    }
    //�Ե��˵����////�����,һ�鲿��,50��,50ǲ��
    void FirePos()
    {
        // Demotion always sends job 4; a job-1 player may demote anyone above job 1, a job-2
        // player anyone above job 2, and other jobs do nothing.
        if (CheckMember != null)
        {
            int pos = CheckMember.guildjob;
            if (isPos(1))
            {
                if (pos > 1)
                {
                    ReqGuildJobUpdateMessage msg = new ReqGuildJobUpdateMessage();
                    msg.memberId = CheckMember.playerID;
                    msg.guildJob = 4;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_NoDemote));
                }
                return;
            }
            if (isPos(2))
            {
                if (pos > 2)
                {
                    ReqGuildJobUpdateMessage msg = new ReqGuildJobUpdateMessage();
                    msg.memberId = CheckMember.playerID;
                    msg.guildJob = 4;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(true, (int)_EString.Trade_NoDemote);
                }
                return;
            }
        }
    }

    //ְλ���˸ı�
    public void ChangeMemberJobShow(long id)
    {
        // Refreshes the bottom buttons and, if the member's row is shown, redraws it from the
        // stored member data.
        ChangeTheJobShow();
        if(memberIndex.ContainsKey(id))
        {
            memberIndex[id].GetComponent<Item_TradeMember>().SetData(UnitySingleton<DataManager>.Instance.MyTradeMenber[id], false);
        }
    }
    /// <summary>
    /// bBoss follows whether the main player's job is 1, and every bottom button is hidden before
    /// the job switch turns some back on.
    /// </summary>
    private void ChangeTheJobShow()
    {
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob == 1)
        {
            bBoss = true;
        }
        else
        {
            bBoss = false;
        }
            objBtn1.SetActive(false);
            objBtn2.SetActive(false);
            objbtnInvite.SetActive(false);
            objbtnAudit.SetActive(false);
            objbtn_outgoing.SetActive(false);
        // Job 1 sees leave, disband, invite and audit; jobs 2 and 3 see leave, invite, audit and
        // the outgoing button; job 4 only sees leave; any other value leaves them all hidden.
        switch (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob)
        {

            //������,��ԱֻҪ��������һ��С�ĽǱ�ȡ����ذ�ť
            case 1:
                //��ְ
                objBtn1.SetActive(true);
                //���
                objBtn2.SetActive(true);
                //�α�
                objbtnInvite.SetActive(true);
                //��˹���
                objbtnAudit.SetActive(true);

                objbtn_outgoing.SetActive(false);

                break;
            case 2:
                objBtn1.SetActive(true);
                objBtn2.SetActive(false);
                objbtnInvite.SetActive(true);
                objbtnAudit.SetActive(true);
                objbtn_outgoing.SetActive(true);
                break;
            case 3:
                objBtn1.SetActive(true);
                objBtn2.SetActive(false);
                objbtnInvite.SetActive(true);
                objbtnAudit.SetActive(true);
                objbtn_outgoing.SetActive(true);
                break;
            case 4:
                objBtn1.SetActive(true);
                objBtn2.SetActive(false);
                objbtnInvite.SetActive(false);
                objbtnAudit.SetActive(false);
                objbtn_outgoing.SetActive(false);
                break;
        }
    }

#region ������� 


#region ����������
    public void ShowInviteList(TradeRecommendList inviteList)
    {
    }
#endregion

#region ��������б�
    /// <summary>
    /// Returns early if the panel is closed or the invite view already open, so friends are not
    /// listed twice.
    /// </summary>
    private void showinvitepancel()
    {
        if(!IsShow)
            return;
        if(objInvite.activeSelf)
            return;
        objMember.SetActive(false);
        objInvite.SetActive(true);
        inputInviteName.value = string.Empty;
        objInvite.transform.FindChild("Input_Name/Label").GetComponent<UILabel>().text = string.Empty;
        // The invite view starts on the friends list, type 1.
        ShowInviteListByType(1);
    }

    /// <summary>
    /// ��ʾ�����б�
    /// </summary>
    /// <param name="type">1������ 2������</param>
    public void ShowInviteListByType(int type)
    {
        // Type 1 lists friends, and any other value lists nearby players.
        int count = 0;
        if (type == 1)
        {
            count = DataManager.Instance.FriendList.Count;
            for (int i = 0; i < count; i++)
            {
                // Friends already in a guild or below level 20 are skipped.
                if (DataManager.Instance.FriendList[i].guildId != 0 || DataManager.Instance.FriendList[i].level < 20)
                {
                    continue;
                }
                TradeInviteInfo infor = new TradeInviteInfo();

                infor.szCharName = DataManager.Instance.FriendList[i].playerName;
                infor.charid = DataManager.Instance.FriendList[i].playerID;
                infor.level = DataManager.Instance.FriendList[i].level;
                infor.guildid = DataManager.Instance.FriendList[i].guildId;

                AddInviteItem(infor);
            }
        }
        else
        {
            count = UnitySingleton<MonsterManager>.Instance.RoundPlayer.Count;
            foreach (long key in UnitySingleton<MonsterManager>.Instance.RoundPlayer.Keys)
            {
                // Nearby players are listed when they have no guild info or a guild id of 0.
                if (UnitySingleton<MonsterManager>.Instance.RoundPlayer[key].guildinfo != null && UnitySingleton<MonsterManager>.Instance.RoundPlayer[key].guildinfo.guildid != 0)
                {
                     continue;
                }
                TradeInviteInfo infor = new TradeInviteInfo();
                infor.szCharName = UnitySingleton<MonsterManager>.Instance.RoundPlayer[key].name;
                infor.charid = UnitySingleton<MonsterManager>.Instance.RoundPlayer[key].id;
                infor.level = UnitySingleton<MonsterManager>.Instance.RoundPlayer[key].level;
                infor.guildid = 0;
                AddInviteItem(infor);
            }
        }
        gridInvite.repositionNow = true;
        // The grid is moved back to its top position after layout is requested.
        gridInvite.transform.localPosition = new UnityEngine.Vector3(0, 115, -14);
    }

    /// <summary>
    /// ���һ���˵�������б���
    /// </summary>
    /// <param name="infor"></param>
    private void AddInviteItem(TradeInviteInfo infor)
    {
        UnityEngine.GameObject temp;
        Item_TradeInvite item;
        // An empty pool means a new clone is parented under the grid; otherwise the first pooled
        // row is reused.
        if (InviteIndex.Count == 0)
        {
            temp = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(itemInvite);
            item = temp.transform.GetComponent<Item_TradeInvite>();
            if (item != null)
            {
                item.SetData(infor);

                item.transform.parent = gridInvite.transform;
                item.transform.localScale = UnityEngine.Vector3.one;
                item.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
                item.gameObject.SetActive(true);
            }
        }
        else
        {
            // A pooled row is taken off the pool only if it has an Item_TradeInvite; one without
            // it stays at index 0.
            temp = InviteIndex[0];
            item = temp.transform.GetComponent<Item_TradeInvite>();
            if (item != null)
            {
                InviteIndex.RemoveAt(0);
                item.SetData(infor);
                item.gameObject.SetActive(true);

            }
        }
    }

    /// <summary>
    /// Calls SendInvite on every child of the invite grid, then pools them all.
    /// </summary>
    private void SendAllInvite()
    {
        int count = gridInvite.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            gridInvite.transform.GetChild(i).GetComponent<Item_TradeInvite>().SendInvite();
        }
        clearIniviteList();
    }

    /// <summary>
    /// ����б�
    /// </summary>
    private void clearIniviteList()
    {
        // A grid with no children leaves the pool as it is; otherwise the pool is rebuilt to hold
        // every invite row, each deactivated.
        int count = gridInvite.transform.childCount;
        if (count == 0)
            return;
        InviteIndex.Clear();
        for (int i = 0; i < count; i++)
        {
            if (gridInvite.transform.GetChild(i).GetComponent<Item_TradeInvite>() != null)
            {
                gridInvite.transform.GetChild(i).gameObject.SetActive(false);
                InviteIndex.Add(gridInvite.transform.GetChild(i).gameObject);
            }

        }
    }


    /// <summary>
    /// Pools the invite rows and hides the invite view.
    /// </summary>
    private void CloseInvite()
    {
        clearIniviteList();
        objInvite.SetActive(false);
    }
#endregion

    /// <summary>
    /// ��������뷢��
    /// </summary>
    private void SendInviteName()
    {
        // An empty name sends nothing and gives no tip.
        if (!string.IsNullOrEmpty(inputInviteName.value))
        {
            // Names longer than 30 characters are refused with a tip before any request is made.
            if (inputInviteName.value.Length > 30)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700122));
                return;
            }

            ReqGuildInviteMessage msg = new ReqGuildInviteMessage();
            msg.playerName = inputInviteName.value;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
        }
    }
#endregion

    #region contbute
    /// <summary>
    /// Type 0 donates the gold amount and type 1 the stone amount configured for the guild's level.
    /// </summary>
    void SendContribute(int type)
    {
        ReqGuildContributeMessage msg = new ReqGuildContributeMessage();
        msg.memberId = PlayerManager.Instance.GetMainPlayer().ID;
        msg.type = type;
        if(type == 0)
        {
            msg.num = UnitySingleton<DataManager>.Instance.GuildInfoList[DataManager.Instance.MyTradeInfo.level].ContributeMoney;
        }else
        {
            msg.num = UnitySingleton<DataManager>.Instance.GuildInfoList[DataManager.Instance.MyTradeInfo.level].ContributeStone;
        }
        Helper.LogError("trade:::::::" + msg.num);
        // The UI type is set to info before sending, so updataContribute, which returns on any
        // other type, draws the server's reply.
        UnitySingleton<UIManager>.Instance.CurType = (int)_EUITradeType.Info;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
    }
    #endregion

    /// <summary>
    /// Refreshes the info labels after a level change: next-level text or the max text, buff, gold,
    /// activity states, member capacity and level.
    /// </summary>
    public void LevelUp()
    {
        //����
        //��һ������
        if (UnitySingleton<DataManager>.Instance.GuildInfoList.ContainsKey(DataManager.Instance.MyTradeInfo.level + 1))
        {
            nextlv.text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.GuildInfoList[DataManager.Instance.MyTradeInfo.level + 1].Yyid);
        }
        else
        {
            nextlv.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.All_Max);
        }
        
        //����buff
        int bufid = UnitySingleton<DataManager>.Instance.GuildInfoList[DataManager.Instance.MyTradeInfo.level].Buffdescribe;
        
        //��ǰ���
        gold.text = UnitySingleton<DataManager>.Instance.MyTradeInfo.money.ToString();

        // levelint is updated before the buff formula uses it, so the text reflects the new level.
        levelint = DataManager.Instance.MyTradeInfo.level;
        if(bufid != 0)
        {
            // The buff text is only rewritten when the level's Buffdescribe id is nonzero;
            // otherwise the old text stays.
            int temp = 2 * (GuildBuildingLv + levelint);
            buffshow.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(bufid), temp, temp, temp);
            Helper.LogError(buffshow.text);
        }
        ShowActiveList();

        member.text = UnitySingleton<DataManager>.Instance.MyTradeMenber.Count.ToString() + "/" + UnitySingleton<DataManager>.Instance.GuildInfoList[UnitySingleton<DataManager>.Instance.MyTradeInfo.level].Maxmember.ToString();
        //����
        levellabel.text = UnitySingleton<DataManager>.Instance.MyTradeInfo.level.ToString() +UnitySingleton<DataManager>.Instance.GetString((int)_EString.All_Level);

    }
    //����
    long _contributemax;
    /// <summary>
    /// Makes sure the widgets exist, then returns unless the info type is current.
    /// </summary>
    public void updataContribute(long pid, long contributemax)
    {
        InitCompnent();
        if (UnitySingleton<UIManager>.Instance.CurType != (int)_EUITradeType.Info)
            return;
        
        //����
        gold.text = UnitySingleton<DataManager>.Instance.MyTradeInfo.money.ToString();
        //info
        long mainid = PlayerManager.Instance.GetMainPlayer().ID;
        // A tip is shown only when the donation was made by the main player; ShowDetail passes 0
        // so it shows none.
        if(pid == mainid)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0,UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_AddContri));
        }

        Helper.LogError("update:::::::::::::::::::::" + UnitySingleton<DataManager>.Instance.MyTradeMenber.ContainsKey(mainid));
        //����
        if (UnitySingleton<DataManager>.Instance.MyTradeMenber.ContainsKey(mainid))
        {
            
            label_contributeMoneyCount.text = "(" + UnitySingleton<DataManager>.Instance.MyTradeInfo.moneycount.ToString() + "/" + UnitySingleton<DataManager>.Instance.GuildInfoList[UnitySingleton<DataManager>.Instance.MyTradeInfo.level].Moneydonate + ")";
            label_contributeStoneCount.text = "(" + UnitySingleton<DataManager>.Instance.MyTradeInfo.stonecount.ToString() + "/" + UnitySingleton<DataManager>.Instance.GuildInfoList[UnitySingleton<DataManager>.Instance.MyTradeInfo.level].Diamonddonate + ")";
            Contribution.text = UnitySingleton<DataManager>.Instance.MyTradeMenber[mainid].uFamilyContribute.ToString() + "/" + contributemax.ToString();
            PayGold.text = UnitySingleton<DataManager>.Instance.MyTradeMenber[mainid].Contributegold.ToString();
            PayStone.text = UnitySingleton<DataManager>.Instance.MyTradeMenber[mainid].Contributestone.ToString();
            // contributemax is kept so ShowDetail can show contribution against it later.
            _contributemax = contributemax;
        }
    }

    #region actve

    /// <summary>
    /// Reparents the activity items into the grid in the order the level's OrderList gives; indices
    /// past the six items are skipped, and a level missing from GuildLvList gives an empty list.
    /// </summary>
    void OrderActive()
    {
        if(ActiveUigrid!=null)
        {

            guildLv lvtemp = new guildLv();
            if (UnitySingleton<DataManager>.Instance.GuildLvList.ContainsKey(DataManager.Instance.MyTradeInfo.level))
            {
                lvtemp = UnitySingleton<DataManager>.Instance.GuildLvList[DataManager.Instance.MyTradeInfo.level];
            }
            if (lvtemp != null)
            {
                for(int i = 0; i < lvtemp.OrderList.Count;i++)
                {
                    if(lvtemp.OrderList[i] < ActivitiesItemList.Length)
                    ActivitiesItemList[lvtemp.OrderList[i]].parent = ActiveUigrid.transform;
                }
            }
        }
        // The grid is asked to lay out again after the reparenting.
        ActiveUigrid.repositionNow = true;
    }

    /// <summary>
    /// True if the menu is in the UseList of the guild's level; otherwise the first level found in
    /// GuildLvList that unlocks it is named in a tip and false is returned.
    /// </summary>
    bool CheckActiveMenu(int po)
    {
        guildLv lvtemp = new guildLv();
        if (UnitySingleton<DataManager>.Instance.GuildLvList.ContainsKey(DataManager.Instance.MyTradeInfo.level))
        {
            lvtemp = UnitySingleton<DataManager>.Instance.GuildLvList[DataManager.Instance.MyTradeInfo.level];
        }
        if (lvtemp != null)
        {
            for (int i = 0; i < lvtemp.UseList.Count; i++)
            {
                if (lvtemp.UseList[i] == po)
                    return true;
            }
        }

        // Levels are visited in the dictionary's enumeration order, and the first match is named
        // in the tip; with no match there is no tip.
        foreach (int lv in UnitySingleton<DataManager>.Instance.GuildLvList.Keys)
        {
            lvtemp = UnitySingleton<DataManager>.Instance.GuildLvList[lv];
            for (int i = 0; i < lvtemp.UseList.Count; i++)
            {
                if (lvtemp.UseList[i] == po)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, string.Format(UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_InActive), lv.ToString()));
                        
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Every item first gets the locked sprite and a "Lv.N" label from Rebacklv; items in the
    /// level's UseList then get the open sprite and lose the label.
    /// </summary>
    void ShowActiveList()
    {
        int hlv = Rebacklv(5);
        for(int i = 0;i < ActivitiesItemList.Length;i++)
        {
            ActivitiesItemList[i].FindChild("bg1").GetComponent<UISprite>().spriteName = "All_bed2hb";
        }
        for(int i = 0; i < ActivitiesItemList.Length;i++)
        {
            // An item that no level unlocks gets "Lv.0", since Rebacklv returns 0 when nothing
            // matches.
            ActivitiesItemList[i].FindChild("lv").GetComponent<UILabel>().text = "Lv." + Rebacklv(i).ToString();
            ActivitiesItemList[i].FindChild("lv").gameObject.SetActive(true);
        }

        //open
        guildLv lvtemp = new guildLv();
        if (UnitySingleton<DataManager>.Instance.GuildLvList.ContainsKey(DataManager.Instance.MyTradeInfo.level))
        {
            lvtemp = UnitySingleton<DataManager>.Instance.GuildLvList[DataManager.Instance.MyTradeInfo.level];
        }
        if (lvtemp != null)
        {
            for (int i = 0; i < lvtemp.UseList.Count; i++)
            {
                // Indices past the item array are skipped.
                if (lvtemp.UseList[i] < ActivitiesItemList.Length)
                {
                    ActivitiesItemList[lvtemp.UseList[i]].FindChild("bg1").GetComponent<UISprite>().spriteName = "All_bed2";
                    ActivitiesItemList[lvtemp.UseList[i]].FindChild("lv").gameObject.SetActive(false);
                }
            }
        }
        lvtemp = null;
    }

    /// <summary>
    /// Returns the first level key whose UseList contains id, in enumeration order, or 0 when none
    /// does.
    /// </summary>
    int Rebacklv(int id)
    {
        int count = 0;
        foreach(int i in UnitySingleton<DataManager>.Instance.GuildLvList.Keys)
        {
            count = UnitySingleton<DataManager>.Instance.GuildLvList[i].UseList.Count;
            for (int j = 0; j < count;j++ )
            {
                if(id == UnitySingleton<DataManager>.Instance.GuildLvList[i].UseList[j])
                    return i;
            }
        }
        return 0;
    }
    #endregion

    /// <summary>
    /// Redraws the info tab from shared data and hides the donation pop-up.
    /// </summary>
    void ShowDetail()
    {
        Contribute.gameObject.SetActive(false);
        level.text = string.Empty;

        TradeActivitiesUIGrid.Reposition();

        // Only job 1 asks the server for the pending join count.
        if (PlayerManager.Instance.GetMainPlayer().myTrade.szFamilyJob == 1)
        {
            ReqAskJoinGuildCountMessage msg = new ReqAskJoinGuildCountMessage();
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
        }

        //�жϻ�ȡbuff״̬
        if (UnitySingleton<DataManager>.Instance.MyTradeInfo.isgetbuff)
        {
            // An already-taken buff disables the button's collider and greys it; otherwise it is
            // enabled and white.
            Btn_GetBuff.GetComponent<UnityEngine.BoxCollider>().enabled = false;          //����btn��ť
            Btn_GetBuff.FindChild("bg").GetComponent<UISprite>().color = UnityEngine.Color.grey;
            Btn_GetBuff.FindChild("label").GetComponent<UILabel>().color = UnityEngine.Color.grey;
            buffgettip.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Buff_Done);
        }
        else
        {
            Btn_GetBuff.GetComponent<UnityEngine.BoxCollider>().enabled = true;          //����btn��ť
            Btn_GetBuff.FindChild("bg").GetComponent<UISprite>().color = UnityEngine.Color.white;
            Btn_GetBuff.FindChild("label").GetComponent<UILabel>().color = UnityEngine.Color.white;
            buffgettip.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Buff_Get);
        }

        //����buff
        //����Ϣ
        int bufid = UnitySingleton<DataManager>.Instance.GuildInfoList[UnitySingleton<DataManager>.Instance.MyTradeInfo.level].Buffdescribe;
        
        if(bufid != 0)
        {
             // Same buff formula as in OnUIEvent, using the levelint last cached.
             int temp = 2 * (GuildBuildingLv + levelint);
            buffshow.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(bufid), temp, temp, temp);
        }

        

        gold.text = UnitySingleton<DataManager>.Instance.MyTradeInfo.money.ToString();
        leader.text = UnitySingleton<DataManager>.Instance.MyTradeInfo.szLeaderName;
        name.text = UnitySingleton<DataManager>.Instance.MyTradeInfo.familyName.ToString();
        // Capacity shows current members against Maxmember for the level, for example "18/30".
        member.text = UnitySingleton<DataManager>.Instance.MyTradeMenber.Count.ToString() + "/" + UnitySingleton<DataManager>.Instance.GuildInfoList[UnitySingleton<DataManager>.Instance.MyTradeInfo.level].Maxmember.ToString();
        //����
        levellabel.text = UnitySingleton<DataManager>.Instance.MyTradeInfo.level.ToString() + UnitySingleton<DataManager>.Instance.GetString((int)_EString.All_Level);

        ShowActiveList();
        //�������
        if(!isorder)
        {
            // The activity order is set once; later redraws keep it.
            OrderActive();
            isorder = true;
        }
        //��һ������
        if (UnitySingleton<DataManager>.Instance.GuildInfoList.ContainsKey(DataManager.Instance.MyTradeInfo.level + 1))
        {
            nextlv.text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.GuildInfoList[DataManager.Instance.MyTradeInfo.level + 1].Yyid);
        }
        else
        {
            nextlv.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.All_Max);
        }

        

        //�ҵ�
        long mainid = PlayerManager.Instance.GetMainPlayer().ID;
        // The player's own contribution and position are filled only when they are in the member
        // list; a byJob outside 1 to 4 leaves the position text unchanged.
        if (UnitySingleton<DataManager>.Instance.MyTradeMenber.ContainsKey(mainid))
        {
            Contribution.text = UnitySingleton<DataManager>.Instance.MyTradeMenber[mainid].uFamilyContribute.ToString() + "/" + _contributemax.ToString();
            switch (UnitySingleton<DataManager>.Instance.MyTradeMenber[mainid].byJob)
            {
                case 1:
                    Position.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_R_Leader);
                    break;
                case 2:
                    Position.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_R_Right);
                    break;
                case 3:
                    Position.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_R_Advise);
                    break;
                case 4:
                    Position.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_R_Normal);
                    break;
                default:
                    break;
            }
        }
        // Refreshes the donation labels with pid 0 so no donation tip appears.
        updataContribute(0, _contributemax);
    }

    /// <summary>
    /// Counts the three cooldowns down by frame time in seconds, showing the remaining time and
    /// clearing the label at zero.
    /// </summary>
    void Update()
    {
        //����
        if (MoneyTree_cooltime > 0)
        {
            // The money tree count also clears CoolingTime in the shared data when it reaches
            // zero.
            MoneyTree_cooltime -= UnityEngine.Time.deltaTime;
            if (MoneyTree_cooltime <= 0)
            {
                MoneyTree_cooltime = 0;
                // Once this is 0, WaterTree sends a water request instead of offering to skip the
                // cooldown.
                UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.CoolingTime = 0;
                Label_MoneyTreetime.text = string.Empty;
            }
            else
            {
                Label_MoneyTreetime.text = "("+MySingleton<Helper>.Instance.CheckCoolTime((int)MoneyTree_cooltime)+")";
            }
        }
        if (DrawCard_cooltime > 0)
        {
            DrawCard_cooltime -= UnityEngine.Time.deltaTime;
            if (DrawCard_cooltime <= 0)
            {
                DrawCard_cooltime = 0;
                DrawCard_UIcooltime.text = string.Empty;
            }
            else
            {
                DrawCard_UIcooltime.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_Cdtime) + MySingleton<Helper>.Instance.CheckCoolTime((int)DrawCard_cooltime);
            }
        }

        //����
        if(TradeBuilding_coolingtime>0)
        {
            // Only runs while a building timer was set by ShowBuilding.
            TradeBuilding_coolingtime -= UnityEngine.Time.deltaTime;
            if (TradeBuilding_coolingtime <= 0)
            {
                TradeBuilding_coolingtime = 0;
                // Clears the timer on the shared building record.
                CurBuilding.BuildingLvUpTime = 0;
                TradeBuilding_time.text = string.Empty;
            }
            else
            {
                TradeBuilding_time.text = "" + MySingleton<Helper>.Instance.CheckCoolTime((int)TradeBuilding_coolingtime);
            }
        }
    }

#region ��
    //��ɫ����
    void ShowHumanQuanlityHouse()
    {
        // Shows the quality house panel and lets its own controller fill it.
        HumanQualityHouse.SetActive(true);
        _UIHumanQuanlityHouse.Show();
    }
    /// <summary>
    /// Greys out and disables the buff button and shows the taken text; ShowDetail shows the same
    /// state while the buff flag is set.
    /// </summary>
    public void GetBuff()
    {
        Btn_GetBuff.GetComponent<UnityEngine.BoxCollider>().enabled = false;          //����btn��ť
        Btn_GetBuff.FindChild("bg").GetComponent<UISprite>().color = UnityEngine.Color.grey;
        Btn_GetBuff.FindChild("label").GetComponent<UILabel>().color = UnityEngine.Color.grey;
        buffgettip.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Buff_Done);
    }

    //�������ǲ
    public void ShowMoneyTree()
    {
        // The tree texture is loaded only while mainTexture is still null, so reopening does not
        // load it again.
        MoneyTree.gameObject.SetActive(true);
        if (m_tree.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("GH_tree", m_tree));
        }
        // The watering and reward effects are hidden on every open; GetRewardFromTree turns them
        // back on.
        if (EffectObjects.ContainsKey("newui_tree_w"))
        {
            EffectObjects["newui_tree_w"].SetActive(false);
        }
        if (EffectObjects.ContainsKey("newui_lianjing"))
        {
            EffectObjects["newui_lianjing"].SetActive(false);
        }
        Label_MoneyTreewaternum.text = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.WaterNum.ToString() + "/" + UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.MaxWaterNum.ToString();
        // The cooldown is reset first, so a CoolingTime of 0 or one already past shows no timer.
        MoneyTree_cooltime = 0;
        Label_MoneyTreetime.text = string.Empty;
        if (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.CoolingTime != 0)
        {
            // CoolingTime and ServerTime are in milliseconds; 90,500 ms ahead becomes 90 seconds
            // after integer division.
            MoneyTree_cooltime = (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.CoolingTime - UnitySingleton<GameApp>.Instance.ServerTime) / 1000;
            if (MoneyTree_cooltime > 0)
            {
                Label_MoneyTreetime.text = "("+MySingleton<Helper>.Instance.CheckCoolTime((int)MoneyTree_cooltime)+")";
                Label_MoneyTreetime.color = UnityEngine.Color.red;
            }
        }
        Label_MoneyTreeeranvual.text = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.RewardGold.ToString() + UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_IncomeTime);
        // The slider is WaterVaule divided by MaxWaterNum as floats, so 3 of 5 gives 0.6; a
        // MaxWaterNum of 0 gives infinity or NaN rather than an exception.
        MoneyTree_WaterValue.value = (float)1.0f * UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.WaterVaule / UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.MaxWaterNum;

        // A full tree shows the touch-to-collect hint and its effect; anything less hides both.
        if (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.WaterVaule == UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.MaxWaterNum)
        {
            TouchReward.gameObject.SetActive(true);
            if (EffectObjects.ContainsKey("newui_tree"))
            {
                EffectObjects["newui_tree"].SetActive(true);
            }
        }
        else
        {
            TouchReward.gameObject.SetActive(false);
            if (EffectObjects.ContainsKey("newui_tree"))
            {
                EffectObjects["newui_tree"].SetActive(false);
            }
        }
    }
    /// <summary>
    /// A tree still cooling asks whether to skip the cooldown (id 710298) instead of watering.
    /// </summary>
    void WaterTree()
    {
        if (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.CoolingTime != 0)
        {
            // The confirm id matches the case in OnMessageBox that sends the type 2 request.
            UnitySingleton<UIManager>.Instance.CreateTip(false, 710298, UnitySingleton<DataManager>.Instance.GetString(710298), this);
        }else
        {
            ReqGuildMoneyTreeMessage msg = new ReqGuildMoneyTreeMessage();
            msg.type = 1;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
        }
    }

    /// <summary>
    /// Type 2 request, sent after the player confirms the cooldown box.
    /// </summary>
    private void RemoveCoolTimeMoneyTree()
    {
        ReqGuildMoneyTreeMessage msg = new ReqGuildMoneyTreeMessage();
        msg.type = 2;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
    }
    /// <summary>
    /// Type 3 collects the tree's reward; an IsGetReward other than 0 gives a tip instead.
    /// </summary>
    void RewardMoneyTree()
    {
        if ((UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.IsGetReward == 0))
        {
            ReqGuildMoneyTreeMessage msg = new ReqGuildMoneyTreeMessage();
            msg.type = 3;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));

        }else
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0,UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_getBg));
        }
    }

    /// <summary>
    /// Type 1 replies show the gold reward and any building bonus and replay the effects; whatever
    /// the type, an open tree panel is then redrawn.
    /// </summary>
    public void GetRewardFromTree(ResGuildMoneyTreeMessage msg)
    {
        if (msg.type == 1)
        {
            // ReSetReward clears and shows the reward panel before anything is filled.
            ReSetReward();
            if (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.RewardGold > 0)
            {
                RewardShow_reward.gameObject.SetActive(true);
                // Good 34050 supplies the icon for the gold amount taken from RewardGold.
                GoodsData good = UnitySingleton<GoodsManager>.Instance.GetGoods(34050);
                SetRewardItem(good, Reward[0], UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.RewardGold);
                Reward[0].gameObject.SetActive(true);
            }
            // Building bonus goods go to the second section, titled with the money tree building's
            // level.
            SetReward(2, msg.GetRewardByBuilding, GuildBuildingType.Moneytree);
            if (EffectObjects.ContainsKey("newui_lianjing"))
            {
                // The tween is reset before the effect is shown, so it plays from the start each
                // time.
                ReSetTween(EffectObjects["newui_lianjing"].transform);
            }
            if (EffectObjects.ContainsKey("newui_tree_w"))
            {
                EffectObjects["newui_tree_w"].SetActive(true);
            }
            if (EffectObjects.ContainsKey("newui_lianjing"))
            {
                EffectObjects["newui_lianjing"].SetActive(true);
            }
        }
        // ShowMoneyTree hides the watering effect, which is shown again unless WaterNum has
        // reached MaxWaterNum.
        if (MoneyTree.gameObject.activeSelf)
        {
            ShowMoneyTree();
            if (EffectObjects.ContainsKey("newui_tree_w"))
            {
                ReSetTween(EffectObjects["newui_tree_w"].transform);
            }

            if(UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.WaterNum != UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.MaxWaterNum)
            {
                if (EffectObjects.ContainsKey("newui_tree_w"))
                {
                    EffectObjects["newui_tree_w"].SetActive(true);
                }
            }
                
        }

    }

    /// <summary>
    /// Restarts an attached TweenColor from its first frame; objects without one are left alone.
    /// </summary>
    private void ReSetTween(UnityEngine.Transform obj)
    {
        TweenColor tween = obj.GetComponent<TweenColor>();
        if (tween != null)
        {
            tween.ResetToBeginning();
            tween.enabled = true;
        }
    }
    #endregion

#region card
    /// <summary>
    /// Walks the shared draw data by position, so it expects at most five cards to match the five
    /// slots.
    /// </summary>
    public void ShowDrawCard()
    {
        int count = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CardList.Count;
        int index = 0;
        for(int i = 0;i < count;i++)
        {
            index = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CardList[i].CardIndex;
            // A drawn card shows its good's icon, name with count, and quality frame on the face
            // texture at depth 4; an undrawn card shows the back at depth 7.
            if (index != 0)
            {
                GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(index);
                if (goods != null)
                {
                    StartCoroutine(Helper.SetTexture("FB_card2", CardList[i].FindChild("bg").GetComponent<UITexture>()));
                    CardList[i].FindChild("bg").GetComponent<UITexture>().depth = 4;
                    CardList[i].FindChild("item/iocn").GetComponent<UISprite>().spriteName = goods.IconName;
                    CardList[i].FindChild("item/Label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(goods.TextName) + "*" + UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CardList[i].Cardnum.ToString();
                    CardList[i].FindChild("item/iocnlv").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goods.Quality);
                    CardList[i].FindChild("item").gameObject.SetActive(true);
                }
            }
            else
            {
                CardList[i].FindChild("item").gameObject.SetActive(false);
                StartCoroutine(Helper.SetTexture("FB_card", CardList[i].FindChild("bg").GetComponent<UITexture>()));
                CardList[i].FindChild("bg").GetComponent<UITexture>().depth = 7;
            }
        }
        DrawCard_UIcooltime.text = string.Empty;
        DrawCard_cooltime = 0;
        if (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CoolingTime != 0)
        {
            // Milliseconds to the next draw become whole seconds, which Update then counts down.
            DrawCard_cooltime = (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CoolingTime - UnitySingleton<GameApp>.Instance.ServerTime) / 1000;
            if (DrawCard_cooltime > 0)
            {
                DrawCard_UIcooltime.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_Cdtime) + MySingleton<Helper>.Instance.CheckCoolTime((int)DrawCard_cooltime);
            }
        }
        DrawCard.gameObject.SetActive(true);
        // When every card is drawn, the full text replaces any cooldown text.
        if (CheckTradeFull())
        {
            DrawCard_UIcooltime.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.TradeCard_full);
        }
    }

    /// <summary>
    /// Counts cards with a nonzero CardIndex; with no cards both counts are 0 and the result is
    /// true.
    /// </summary>
    public bool CheckTradeFull()
    {
        int count = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CardList.Count;
        int full = 0;
        for (int i = 0; i < count; i++)
        {
            if (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CardList[i].CardIndex != 0)
            {
                full ++;
            }
        }
        if (full == count)
            return true;
        return false;
    }

    /// <summary>
    /// Reads the one digit after "Card" as a 0-based slot.
    /// </summary>
    void DrawCurCard(string name)
    {
        int pos = -1;
        string stemp = name.Substring(4, 1);
        pos = int.Parse(stemp);
        if (pos != -1)
        {
            // Only an undrawn slot sends a request, with pos+1 because the server counts from 1.
            if(UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CardList[pos].CardIndex == 0)
            {
                ReqGuildDrawCardMessage msg = new ReqGuildDrawCardMessage();
                msg.pos = pos + 1;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
            }
        }
    }

    public void S2LDrawCard(ResGuildDrawCardMessage pos)
    {
        // The server's 1-based slot becomes 0-based; values at or past the slot count are ignored.
        int temp = pos.pos - 1;
        if (temp < CardList.Length)
        {
            // The shared card data is updated before CheckTradeFull reads it.
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CardList[temp].CardIndex = pos.goodindex;
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CoolingTime = pos.cooltime;
            //����Ƿ�����
            if (CheckTradeFull())
            {
                DrawCard_UIcooltime.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.TradeCard_full);
            }
            else if (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CoolingTime != 0)
            {
                DrawCard_cooltime = (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CoolingTime - UnitySingleton<GameApp>.Instance.ServerTime) / 1000;
                if (DrawCard_cooltime > 0)
                {
                    Helper.LogError("DrawCard_cooltime:" + DrawCard_cooltime);
                    DrawCard_UIcooltime.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_Cdtime) + MySingleton<Helper>.Instance.CheckCoolTime((int)DrawCard_cooltime);
                }
            }
            // The face is filled only for known goods, and then the flip animation plays.
            GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(pos.goodindex);
            if (goods != null)
            {
                CardList[temp].FindChild("item/iocn").GetComponent<UISprite>().spriteName = goods.IconName;
                CardList[temp].FindChild("item/Label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(goods.TextName) + " * " + pos.goodsnumber;
                CardList[temp].FindChild("item/iocnlv").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goods.Quality);
                PlayTurn(CardList[temp]);
            }
        }
    }

    /// <summary>
    /// Plays the slot's rotation tween and starts MatchTime; slots without a TweenRotation stay as
    /// they are.
    /// </summary>
    public void PlayTurn(UnityEngine.Transform pos)
    {
        if (pos.GetComponent<TweenRotation>() != null)
        {
            pos.GetComponent<TweenRotation>().enabled = true;
            pos.GetComponent<TweenRotation>().PlayForward();
            StartCoroutine(MatchTime(pos));
        }
    }

    /// <summary>
    /// After half a second it sets the item's rotation, switches the background to the face texture
    /// at depth 4 and shows the item.
    /// </summary>
    private IEnumerator MatchTime(UnityEngine.Transform pos)
    {
        yield return new UnityEngine.WaitForSeconds(0.5f);
        pos.FindChild("item").localRotation = new UnityEngine.Quaternion(0, 180, 0, 1);
        pos.FindChild("bg").GetComponent<UITexture>().depth = 4;
        StartCoroutine(Helper.SetTexture("FB_card2", pos.FindChild("bg").GetComponent<UITexture>()));
        pos.FindChild("item").gameObject.SetActive(true);
    }
#endregion

#region ���ý���

    public void ShowBuilding(int type)
    {
        // Asking for the building already shown does nothing; HideBuilding resets CurBuildingIndex
        // so the tab redraws when revisited.
        if(CurBuildingIndex == type)
        {
            return;
        }
        // This job-based choice is overwritten by the level check below whenever the building
        // record is found.
        if (isPos(1))
        {
            Btn_BuildingUp.gameObject.SetActive(true);
        }
        else
        {
            Btn_BuildingUp.gameObject.SetActive(false);
        }
        CurBuildingIndex = type;
        tradeBuilding.gameObject.SetActive(true);
        TradeBuilding_gold.gameObject.SetActive(false);
        TradeBuilding_stone.gameObject.SetActive(false);
        TradeBuilding_contribute.gameObject.SetActive(false);
        Btn_Reduce.gameObject.SetActive(false);

        // Null when the guild has no record of this type; the panel then shows only the toggle.
        CurBuilding = GetBuildingData(type);
        
        TradeBuilding[type-1].GetComponent<UIToggle>().value = true;
        if (CurBuilding != null)
        {
            // Each type gets its own name prefix and background texture, loaded by
            // GetBuildingFlag.
            switch (CurBuilding.BuildingType)
            {
                case 1:
                    TradeBuildingName.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_ku) + " " + CurBuilding.BuildingCurLv + UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_ji);
                    StartCoroutine(GetBuildingFlag(1));
    break;
                case 2:
                    TradeBuildingName.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_yu) + " " + CurBuilding.BuildingCurLv + UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_ji);
                    StartCoroutine(GetBuildingFlag(2));
                    break;
                case 3:
                    TradeBuildingName.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_sheng) + " " + CurBuilding.BuildingCurLv + UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_ji);
                    StartCoroutine(GetBuildingFlag(3));
                    break;
                case 4:
                    TradeBuildingName.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_jingu) + " " + CurBuilding.BuildingCurLv + UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_ji);
                    StartCoroutine(GetBuildingFlag(4));
                    break;
                case 5:
                    TradeBuildingName.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_juying) + " " + CurBuilding.BuildingCurLv + UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_ji);
                    StartCoroutine(GetBuildingFlag(5));
                    break;
                case 6:
                    TradeBuildingName.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_phb) + " " + CurBuilding.BuildingCurLv + UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_ji);
                    StartCoroutine(GetBuildingFlag(6));
                    break;
            }
            
            // A BuildingActive of 1 gives one button text and any other value another; BuildingUp
            // uses the same flag to pick its request type.
            if (CurBuilding.BuildingActive == 1)
            {
                Btn_TradeBuilding.text = UnitySingleton<DataManager>.Instance.GetString(710052);
            }
            else
            {
                Btn_TradeBuilding.text = UnitySingleton<DataManager>.Instance.GetString(710301);
            }
            TradeBuilding_curlv.text = CurBuilding.BuildingCurLv.ToString();
            TradeBuilding_maxlv.text = CurBuilding.BuildingMaxLv.ToString();
            // The upgrade button is hidden once the current level reaches the max level.
            if (CurBuilding.BuildingCurLv >= CurBuilding.BuildingMaxLv)
            {
                Btn_BuildingUp.gameObject.SetActive(false);
            }else
            {
                Btn_BuildingUp.gameObject.SetActive(true);
            }
            TradeBuilding_coolingtime = 0;
            TradeBuilding_time.text = string.Empty;
            // A future finish time shows the countdown and the speed-up button; a time of 0 shows
            // downTime times 60 through CheckCoolTime.
            if (CurBuilding.BuildingLvUpTime > 0)
            {
                TradeBuilding_coolingtime = (CurBuilding.BuildingLvUpTime - UnitySingleton<GameApp>.Instance.ServerTime) / 1000;
                if (TradeBuilding_coolingtime > 0)
                {
                    TradeBuilding_time.text = MySingleton<Helper>.Instance.CheckCoolTime((int)TradeBuilding_coolingtime);
                    Btn_Reduce.gameObject.SetActive(true);
                }
            }else if(CurBuilding.BuildingLvUpTime == 0)
            {
                TradeBuilding_time.text = MySingleton<Helper>.Instance.CheckCoolTime(CurBuilding.downTime*60);
            }

            //��ʾ��Դ
            for (int i = 0; i < TradeBuilding_Condition.Length;i++ )
            {
                TradeBuilding_Condition[i].gameObject.SetActive(false);
            }
            // The building's table entry holds JSON; key "4" entries fill the condition labels, at
            // most four in table order, and key "6" sets the description.
            string text = GetStringFromGuildXml();
            Hashtable temps = Helper.GetStringsByJsonBig(text);
            int n = 0;
            foreach(string var in temps.Keys)
            {
                if (n > 3)
                    break;
                if (var.Equals("4"))
                {
                    TradeBuilding_Condition[n].GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString((int)temps[var]);
                    TradeBuilding_Condition[n].gameObject.SetActive(true);
                    n++;
                }else if(var.Equals("6"))
                {
                    TradeBuilding_desc.text = UnitySingleton<DataManager>.Instance.GetString((int)temps[var]);
                }
            }
        }
    }

    /// <summary>
    /// Returns the consumptionmoney text of the first table entry with the building's level and
    /// type, or an empty string when none matches.
    /// </summary>
    private string GetStringFromGuildXml()
    {
        string xmlString = string.Empty;
        int count = UnitySingleton<DataManager>.Instance.GuildBuildingManagerXML.GuildbuildingList.Count;
        for (int i = 0; i < count;i++ )
        {
            if(UnitySingleton<DataManager>.Instance.GuildBuildingManagerXML.GuildbuildingList[i].guildLv == CurBuilding.BuildingCurLv &&
                UnitySingleton<DataManager>.Instance.GuildBuildingManagerXML.GuildbuildingList[i].type == CurBuilding.BuildingType)
            {
                xmlString = UnitySingleton<DataManager>.Instance.GuildBuildingManagerXML.GuildbuildingList[i].consumptionmoney;
                break;
            }
        }
        return xmlString;
    }

    /// <summary>
    /// Maps building types 1 to 6 to texture names, waits for the download, sets the texture and
    /// unloads the asset.
    /// </summary>
    IEnumerator GetBuildingFlag(int type)
    {
        string name = string.Empty;
        switch (type)
        {
            case 1:
                name = "GH_building3";
                break;
            case 2:
                name = "GH_building5";
                break;
            case 3:
                name = "GH_building1";
                break;
            case 4:
                name = "GH_building4";
                break;
            case 5:
                name = "GH_building2";
                break;
            case 6:
                name = "GH_building6";
                break;
        }
        yield return UnitySingleton<AssetManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(name, AssetType.Texture));
        BuildingTexture.mainTexture = (UnityEngine.Texture)UnitySingleton<AssetManager>.Instance.GetResource(name, AssetType.Texture);
        UnitySingleton<AssetManager>.Instance.Unload(name, AssetType.Texture);
    }

    /// <summary>
    /// Resets CurBuildingIndex so ShowBuilding draws again the next time the tab opens.
    /// </summary>
    private void HideBuilding()
    {
        CurBuildingIndex = 0;
        tradeBuilding.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the first building record with the given type, or null.
    /// </summary>
    private com.game.proto.TradeBuilding GetBuildingData(int id)
    {
        int count = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding.Count;
        for (int i = 0; i < count; i++)
        {
            if (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding[i].BuildingType == id)
            {
                return UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Unlike GetBuildingData, writes the time into every record of that type.
    /// </summary>
    private void SetBuildingCoolingData(int id,int time)
    {
        int count = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding.Count;
        for (int i = 0; i < count; i++)
        {
            if (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding[i].BuildingType == id)
            {
                UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding[i].BuildingLvUpTime = time;
            }
        }
    }

    /// <summary>
    /// Sends type 1 for an inactive building and type 2 for an active one; nothing is sent without
    /// a selected building.
    /// </summary>
    void BuildingUp()
    {
        if (CurBuilding != null)
        {
            ReqGuildBuildMessage msg = new ReqGuildBuildMessage();
            if (CurBuilding.BuildingActive == 0)
            {
                msg.buildingtype = CurBuilding.BuildingType;
                msg.type = 1;
            }
            else
            {
                msg.buildingtype = CurBuilding.BuildingType;
                msg.type = 2;
            }
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
        }
    }

    /// <summary>
    /// Sends type 3 for gold or type 4 for stone, then closes the window, even when nothing was
    /// sent.
    /// </summary>
    void BuildReduce(int type)
    {
        if (CurBuilding != null)
        {
            ReqGuildBuildMessage msg = new ReqGuildBuildMessage();
            if(type == 0)
            {
                msg.buildingtype = CurBuilding.BuildingType;
                msg.type = 3;
            }else
            {
                msg.buildingtype = CurBuilding.BuildingType;
                msg.type = 4;
            }
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
        }
        ReduceWindow.gameObject.SetActive(false);
    }

#endregion
    //��԰
    private void ShowTradePrayPanel()
    {
        // Each prayer record fills the slot at PrayType minus one, so PrayType 1 fills slot 0.
        if (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray != null)
        {
            int count = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayList.Count;
            int index;
            for (int i = 0; i < count; i++)
            {
                index = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayList[i].PrayType;
                index--;
                if (index < PrayList.Length)
                {
                    PrayGoldList[index].text = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayList[i].Gold.ToString();
                    PrayConList[index].text = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayList[i].Contribution.ToString();
                    int pretype = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayList[i].PrayType;
                    // PrayType 1, 2 and 3 each get their own label; other values leave the label
                    // unchanged.
                    if(pretype == 1)
                    {
                        PreyTypeList[index].text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Gold);

                    }else if (pretype == 2)
                    {
                        PreyTypeList[index].text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_RGold);

                    }
                    else if (pretype == 3)
                    {
                        PreyTypeList[index].text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_RDiamod);
                    }

                    // IsPray 0 makes the slot clickable and hides its blocked overlay; any other
                    // value blocks it.
                    if (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayList[i].IsPray == 0)
                    {
                        PrayList[index].FindChild("cant").gameObject.SetActive(false);
                        PrayList[index].GetComponent<UnityEngine.BoxCollider>().enabled = true;
                    }
                    else
                    {
                        PrayList[index].FindChild("cant").gameObject.SetActive(true);
                        PrayList[index].GetComponent<UnityEngine.BoxCollider>().enabled = false;
                    }
                }
            }

            count = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayRewardList.Count;
            int rewardindex;
            for (int i = 0; i < count; i++)
            {
                // Reward buttons follow the same 1-based PrayType mapping and use IsReward the
                // same way.
                rewardindex = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayRewardList[i].PrayType;
                rewardindex--;
                if (rewardindex < PrayReward.Length)
                {
                    if (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayRewardList[i].IsReward == 0)
                    {
                        PrayReward[rewardindex].FindChild("cant").gameObject.SetActive(false);
                        PrayReward[rewardindex].GetComponent<UnityEngine.BoxCollider>().enabled = true;
                    }
                    else
                    {
                        PrayReward[rewardindex].FindChild("cant").gameObject.SetActive(true);
                        PrayReward[rewardindex].GetComponent<UnityEngine.BoxCollider>().enabled = false;
                    }
                }
            }
        }
        // The panel opens even when there is no prayer data, keeping whatever the widgets last
        // showed.
        TradePrayPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Applies a prayer reply: flags are cleared, slots listed in the reply are enabled, the rest
    /// are disabled and flagged as used, and the rewards are shown.
    /// </summary>
    public void TradePrayChange(ResGuildPrayMessage change)
    {
        //type ������״̬
        //ֻ���Ž���
        bool canpray = false;
        int count = change.canPrayIndex.Count;
        int prayCount = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayList.Count;

        // Both flag sets are cleared so that the loops below set them again from the reply.
        for (int j = 0; j < prayCount; j++)
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayList[j].IsPray = 0;
        }
        for (int i = 0; i < prayCount; i++)
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayRewardList[i].IsReward = 0;
        }
        //��������ò�Ի�ı���ǲ���б�
        //����״̬
        for (int i = 0; i < PrayList.Length; i++)
        {
            // canPrayIndex is 1-based; with [1, 3], slots 0 and 2 are enabled and slot 1 is
            // disabled, and the record with PrayType 2 gets IsPray 1.
            canpray = false;
            for (int j = 0; j < count; j++)
            {
                if (change.canPrayIndex[j]-1 == i)
                {
                    PrayList[change.canPrayIndex[j]-1].GetComponent<UnityEngine.BoxCollider>().enabled = true;
                    PrayList[change.canPrayIndex[j]-1].FindChild("cant").gameObject.SetActive(false);
                    canpray = true;
                    break;
                }
            }
            if (!canpray)
            {
                PrayList[i].GetComponent<UnityEngine.BoxCollider>().enabled = false;
                PrayList[i].FindChild("cant").gameObject.SetActive(true);

                for (int j = 0; j < prayCount; j++)
                {
                    if (i == UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayList[j].PrayType - 1)
                    {
                        UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayList[j].IsPray = 1;
                        break;
                    }
                }
            }


        }


        //�Ž���
        canpray = false;
        // The reward buttons use canRewardIndex with the same 1-based rule and set IsReward on the
        // records left out.
        count = change.canRewardIndex.Count;
        int curprecount = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayRewardList.Count;
        for (int i = 0; i < PrayReward.Length; i++)
        {
            canpray = false;
            for (int j = 0; j < count; j++)
            {
                if (change.canRewardIndex[j]-1 == i)
                {
                    PrayReward[change.canRewardIndex[j]-1].GetComponent<UnityEngine.BoxCollider>().enabled = true;
                    PrayReward[change.canRewardIndex[j]-1].FindChild("cant").gameObject.SetActive(false);
                    canpray = true;
                    break;
                }
            }
            if (!canpray)
            {
                PrayReward[i].GetComponent<UnityEngine.BoxCollider>().enabled = false;
                PrayReward[i].FindChild("cant").gameObject.SetActive(true);
                for (int j = 0; j < curprecount; j++)
                {
                    if (i == UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayRewardList[j].PrayType - 1)
                    {
                        UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray.PrayRewardList[j].IsReward = 1;
                        break;
                    }
                }

            }
        }

        //ȡ����
        ReSetReward();
        // Direct rewards go to the first section and building bonuses to the second, titled with
        // the prayer building's level.
        SetReward(1, change.GetReward,GuildBuildingType.PreyBuild);
        SetReward(2, change.GetRewardByBuilding,GuildBuildingType.PreyBuild);
    }

    /// <summary>
    /// Type 2 claims the reward for the 1-based Rewardtype.
    /// </summary>
    void PrayGetEarn(int i)
    {
        ReqGuildPrayMessage msg = new ReqGuildPrayMessage();
        msg.type = 2;
        msg.Rewardtype = i;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
    }

    /// <summary>
    /// Type 1 prays with the 1-based Praytype.
    /// </summary>
    void PrayItem(int i)
    {
        ReqGuildPrayMessage msg = new ReqGuildPrayMessage();
        msg.type = 1;
        msg.Praytype = i;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
    }
    //guild boss
    public void ShowGuildBoss()
    {
        // Takes the first configured zone with ZoneType 4 in dictionary order and records its id
        // for the enter button.
        ZoneInfo zoneinfo = new ZoneInfo();
        int index = 0;
        foreach (int i in UnitySingleton<DataManager>.Instance.ZoneInfoConfig.Keys)
        {
            if (UnitySingleton<DataManager>.Instance.ZoneInfoConfig[i].ZoneType == 4)
            {
                zoneinfo = UnitySingleton<DataManager>.Instance.ZoneInfoConfig[i];
                curGuildBoss = UnitySingleton<DataManager>.Instance.ZoneInfoConfig[i].ZoneID;
                break;
            }
        }
        // All four item slots are cleared first, so only rewards found below are clickable.
        for (int i = 0; i < 4; i++)
        {
            GuildBossReward[i].gameObject.SetActive(false);
            GuildBossRewardGoodId[i] = 0;
        }
        if (zoneinfo != null)
        {
            GuildBossDesc.text = UnitySingleton<DataManager>.Instance.GetString((int)zoneinfo.Desc);
            int count = zoneinfo.GerAllRewardNum();
            for (int i = 0; i < count; i++)
            {
                RewardData data = zoneinfo.GetReardData(i);
                if (data != null)
                {
                    // Rewards 34050, 34051 and 34052 fill the three amount labels; any other
                    // reward takes the next of the four icon slots.
                    if (data.rewardModelId == 34050)
                    {
                        GuildBossGold.text = data.rewardNum.ToString();
                    }
                    else if (data.rewardModelId == 34051)
                    {
                        GuildBossExp.text = data.rewardNum.ToString();
                    }
                    else if (data.rewardModelId == 34052)
                    {
                        GuildBossExperience.text = data.rewardNum.ToString();
                    }
                    else
                    {
                        // Rewards after the fourth item are skipped.
                        if (index > 3)
                            continue;
                        GuildBossReward[index].FindChild("good").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetGoodsIconName(data.rewardModelId);
                        GuildBossReward[index].FindChild("icon").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(UnitySingleton<GoodsManager>.Instance.GetGoodsQuality(data.rewardModelId));

                        GuildBossReward[index].gameObject.SetActive(true);
                        GuildBossRewardGoodId[index] = data.rewardModelId;
                        index++;
                    }
                }
            }
            GuildBoss.gameObject.SetActive(true);
        }
    }

    //list
    public void SendAskList()
    {
        //��ֹ����
        UnitySingleton<DataManager>.Instance.tradeInfoList.Clear();
        // The cached list and its index are cleared before the request, so the reply fills empty
        // collections.
        UnitySingleton<DataManager>.Instance.tradeListIndex.Clear();
        ReqGuildListMessage msg = new ReqGuildListMessage();
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
    }

    /// <summary>
    /// With no list data every row is hidden and the page text reads "0/100".
    /// </summary>
    public void ShowTradeList(int cur)
    {   
        TradeListShow.gameObject.SetActive(true);
        if (UnitySingleton<DataManager>.Instance.tradeInfoList.Count > 0)
        {
            ShowPage(cur);
        }
        else
        {
            for (int i = 0; i < 8; i++)
            {
                TradeList[i].gameObject.SetActive(false);
            }
            ListPage.text = "0/100";
        }

        
    }

    //change list
    private void ShowPage(int startNum)
    {
        // pagenum is the ceiling of num divided by 8, at least 1: 17 entries give 2 full pages
        // plus 1 entry, so 3 pages.
        int num = UnitySingleton<DataManager>.Instance.tradeInfoList.Count;
        if (num <= 8)
        {
            pagenum = 1;
        }
        else
        {
            int complete = num / 8;
            int less = num % 8;
            if (less == 0)
            {
                pagenum = complete;
            }
            else
            {
                pagenum = complete + 1;
            }
        }
        // The requested page is clamped into 1 to pagenum.
        if (startNum < 1)
            startNum = 1;
        if (startNum > pagenum)
            startNum = pagenum;
        // Asking for the page already shown redraws nothing.
        if (startNum == CurPage)
            return;

        for (int i = 0; i < 8; i++)
        {
            TradeList[i].gameObject.SetActive(false);
        }
        //б���ǰ���
        CurPage = startNum;
        ListPage.text = CurPage + "/" + pagenum;
        // Shows entries (page-1)*8 up to page*8 - 1; on page 3 of 17 entries only index 16 exists,
        // so one row is shown.
        int first = (startNum - 1) * 8;
        int max = startNum * 8;
        for (int i = 0; i < 8; i++)
        {
            if (first < max && first < UnitySingleton<DataManager>.Instance.tradeInfoList.Count)
            {
                TradeList[i].gameObject.SetActive(true);
                TradeList[i].SetDataOnlyShow(UnitySingleton<DataManager>.Instance.tradeInfoList[first]);
                first++;
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Sends the input's text as the new notice; the Btn_MakeSure handler has already checked its
    /// length and content.
    /// </summary>
    private void SendNotice()
    {
        ReqGuildNoticeMessage msg = new ReqGuildNoticeMessage();
        msg.notice = inputNotice.value;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));
    }

    /// <summary>
    /// Only draws while the panel is shown; an empty notice shows the placeholder text.
    /// </summary>
    public void ShowTradeNotice()
    {
        if(IsShow)
        {
            if (String.IsNullOrEmpty(UnitySingleton<DataManager>.Instance.MyTradeInfo.notice))
            {
                Label_Notice.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_noneNotice);
            }
            else
            {
                Label_Notice.text = UnitySingleton<DataManager>.Instance.MyTradeInfo.notice;
            }
        }
        
    }

    /// <summary>
    /// A positive TradeJoinCount shows both red markers; 0 or less hides them.
    /// </summary>
    public void ShowJoinEffect()
    {
        if(UnitySingleton<DataManager>.Instance.TradeJoinCount <= 0)
        {
            Checkbox_MemberTweenColor.SetActive(false);
            Checkbox_MemberRED.SetActive(false);
        }else
        {
            Checkbox_MemberTweenColor.SetActive(true);
            Checkbox_MemberRED.SetActive(true);
        }
    }

    #region ����
    /// <summary>
    /// Loads the three money tree effects; each starts hidden once loaded.
    /// </summary>
    private void EffectLoad()
    {
        LoadEffects("newui_tree");
        LoadEffects("newui_tree_w");
        LoadEffects("newui_lianjing");
    }
    private void LoadEffects(string name)
    {
        // Names already loaded are skipped, so each effect is cloned once.
        if (EffectObjects.ContainsKey(name))
            return;
        UnityEngine.Vector3 pos = new UnityEngine.Vector3(0, 0, 0);
        UnityEngine.Transform tf = null;
        switch (name)
        {
            case "newui_tree":
                {
                    pos = new UnityEngine.Vector3(-90, 254, 0);
                    tf = MoneyTree;
                    break;
                }
            case "newui_tree_w":
                {
                    pos = new UnityEngine.Vector3(0, 282, 0);
                    tf = MoneyTree;
                    break;
                }
            case "newui_lianjing":
                {
                    pos = new UnityEngine.Vector3(-7.9f, 49, -549);
                    tf = MoneyTree;
                    break;
                }
        }
        StartCoroutine(LoadEffect(name, tf,pos));
    }

    /// <summary>
    /// Waits for the download, clones the effect under its parent at the given offset and scale 1,
    /// then unloads the asset.
    /// </summary>
    private IEnumerator LoadEffect(string name, UnityEngine.Transform father, UnityEngine.Vector3 pos)
    {
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(name, AssetType.Effect));
        UnityEngine.GameObject effectobj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnitySingleton<AssetManager>.Instance.GetResource(name, AssetType.Effect));
        effectobj.transform.parent = father;
        effectobj.transform.localPosition = pos;
        effectobj.transform.localScale = UnityEngine.Vector3.one;

        switch (name)
        {
            case "newui_tree":
                break;
            case "newui_tree_w":
            case "newui_lianjing":
                TweenColor himTc;
                LzParticleRenderQueue rd;
                // The two effects get an added TweenColor, and if a LzParticleRenderQueue is
                // present its CloseMe runs when the tween finishes.
                himTc = effectobj.AddComponent<TweenColor>();
                rd = effectobj.GetComponent<LzParticleRenderQueue>();
                if (himTc != null && rd != null)
                {
                    himTc.AddOnFinished(rd.CloseMe);
                }
                break;
        }
        // Effects start hidden; only the first clone per name is kept in EffectObjects.
        if (effectobj != null)
        {
            effectobj.SetActive(false);
            if (!EffectObjects.ContainsKey(name))
            {
                EffectObjects.Add(name, effectobj);
            }
        }
        UnitySingleton<AssetManager>.Instance.Unload(name, AssetType.Effect);
    }
    #endregion



    /// <summary>
    /// Type 1 fills the direct reward slots; any other type fills the building bonus slots and
    /// titles them with the level of the building whose type equals objflag.
    /// </summary>
    private void SetReward(int type,System.Collections.Generic.List<com.game.proto.GuildRawardGoods> list, GuildBuildingType objflag)
    {
        int count = list.Count;
        int index = 0;
        
        if(type == 1)
        {
            if (count > 0)
            {
                RewardTip.text = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_Tip0);
                
                RewardShow_reward.gameObject.SetActive(true);
                for (int i = 0; i < count; i++)
                {
                    // Goods with a count of 0 or less, or unknown to GoodsManager, are skipped and
                    // take no slot.
                    if (list[i].goodsnumber > 0)
                    {
                        GoodsData good = UnitySingleton<GoodsManager>.Instance.GetGoods(list[i].goodindex);
                        if (good != null)
                        {
                            SetRewardItem(good, Reward[index], list[i].goodsnumber);
                            Reward[index].gameObject.SetActive(true);
                            index++;
                        }
                    }
                }
            }
        }else
        {
            if (count > 0)
            {
                RewardShow_building.gameObject.SetActive(true);
                for (int i = 0; i < count; i++)
                {
                    if (list[i].goodsnumber > 0)
                    {
                        GoodsData good = UnitySingleton<GoodsManager>.Instance.GetGoods(list[i].goodindex);
                        if (good != null)
                        {
                            SetRewardItem(good, RewardBuilding[index], list[i].goodsnumber);
                            RewardBuilding[index].gameObject.SetActive(true);
                            index++;
                        }
                    }
                }

                // The title names the building and its level; a building missing from the records
                // shows level 0.
                string showbuildingText = UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_Tip1);
                int buildingCount = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding.Count;
                int buildinglv = 0;
                for(int i = 0;i < buildingCount;i++)
                {
                    if(UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding[i].BuildingType == (int)objflag)
                    {
                        buildinglv = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding[i].BuildingCurLv;
                    }
                }
                switch (objflag)
                {
                      case GuildBuildingType.PreyBuild:
                        RewardBuildingTip.text = string.Format(showbuildingText, UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_sheng), buildinglv.ToString());

                        break;
                      case GuildBuildingType.Moneytree:
                        RewardBuildingTip.text = string.Format(showbuildingText, UnitySingleton<DataManager>.Instance.GetString((int)_EString.Trade_yu), buildinglv.ToString());

                        break;
                }
            }
        }
    }

    /// <summary>
    /// Sets the slot's icon and a "*" count label, for example "*5", at a fixed 160 by 30 size.
    /// </summary>
    private void SetRewardItem(GoodsData good,UnityEngine.Transform reward, int num)
    {
        reward.FindChild("icon").GetComponent<UISprite>().spriteName = good.IconName;
        UILabel lab = reward.FindChild("number").GetComponent<UILabel>();
        lab.height = 30;
        lab.width = 160;
        lab.text = "*" + num;
    }

    /// <summary>
    /// Must run before SetReward: it shows the outer panel, hides both sections and all four slots,
    /// and restarts the sections' slide-in tweens.
    /// </summary>
    private void ReSetReward()
    {
        RewardShow.gameObject.SetActive(true);
        RewardShow_reward.gameObject.SetActive(false);
        RewardShow_building.gameObject.SetActive(false);

        Reward[0].gameObject.SetActive(false);
        Reward[1].gameObject.SetActive(false);
        RewardBuilding[0].gameObject.SetActive(false);
        RewardBuilding[1].gameObject.SetActive(false);

        TweenPosition tween1 = RewardShow_building.GetComponent<TweenPosition>();
        if (tween1 != null)
        {
            tween1.ResetToBeginning();
            tween1.enabled = true;
        }
        TweenPosition tween2 = RewardShow_reward.GetComponent<TweenPosition>();
        if (tween2 != null)
        {
            tween2.ResetToBeginning();
            tween2.enabled = true;
        }
    }

    /// <summary>
    /// Passes the change to the war tab only while its window is shown.
    /// </summary>
    public void ChangeJoinWarFighter(long id)
    {
        if (tradewar.showWindow)
            tradewar.ChangeJoinWarFighter(id);
    }

}
