/*
 * Drives the arena window: SetContestUI copies a ResArenaInfoMessage into MyInfo and fills the
 * player's own labels, four ConrestItem opponent slots and the fight record text. Clicking a Role
 * slot moves the CheckObj highlight there, records CurIndex and opens either a challenge tip or,
 * when no fights remain, a buy-fights tip. OnMessageBox then sends ReqArenaPKMessage for the slot
 * in CurIndex or ReqBuyAreanTimesMessage. ChangeCurFightNum refreshes the remaining count after a
 * purchase and reopens the challenge tip for a still-selected filled slot. InitCompent must run
 * before any widget is touched, and MyInfo must be set before a Role or Btn_Buy click reads it.
 */
using UnityEngine;
using com.game.proto;

/// <summary>
///   竞技场UI
/// </summary>
public class UIContest : UIWindow
{

    #region UI
    /// <summary>
    /// 头像
    /// </summary>
    private UISprite HeadIconSp;
    /// <summary>
    /// 姓名
    /// </summary>
    private UILabel NameLabel;

    /// <summary>
    /// 当前排名
    /// </summary>
    private UILabel CurRankLabel;

    /// <summary>
    /// 历史最高名次
    /// </summary>
    private UILabel MaxRankLabel;

    /// <summary>
    /// 战力
    /// </summary>
    private UILabel AtVaLabel;
    /// <summary>
    /// 等级
    /// </summary>
    private UILabel LevelLabel;

    /// <summary>
    /// 头衔
    /// </summary>
    private UILabel TitleLabel;

    /// <summary>
    /// 功勋
    /// </summary>
    private UILabel ExploitLabel;

    /// <summary>
    /// 剩余挑战次数
    /// </summary>
    private UILabel NumLabel;
    #endregion


    /// <summary>
    /// One entry per child named Role0 to Role3. The click handler parses the digit after "Role"
    /// straight into this array, so its length and the child names must stay in step.
    /// </summary>
    private ConrestItem[] ItemInfo = new ConrestItem[4];

    /// <summary>
    /// Index of the selected opponent slot, or -1 for none. A Role click sets it and OnMessageBox
    /// and ChangeCurFightNum read it. It goes back to -1 on Show, after a challenge is sent, when
    /// the challenge tip is cancelled or closed, and when Btn_Buy opens its tip.
    /// </summary>
    private int CurIndex = -1;

    #region 战报
    /// <summary>
    /// 战报信息
    /// </summary>
    private GameObject RecodInfo;

    /// <summary>
    /// 战报记录
    /// </summary>
    private UILabel RecodLabel;
    #endregion


    #region 领奖
    /// <summary>
    /// 领取奖励界面
    /// </summary>
    private GameObject RewardUI;
    /// <summary>
    /// 标题
    /// </summary>
    private UILabel RewardTitleLabel;

    /// <summary>
    /// Body text of the reward panel. SetRewardInfo fills it and adds a widget collider to it.
    /// </summary>
    private UILabel RewardDecLabel;

    #endregion
    /// <summary>
    /// Last arena state passed to SetContestUI. The click handlers and ChangeCurFightNum read and
    /// update its fight counters, so SetContestUI has to run before them.
    /// </summary>
    private ResArenaInfoMessage MyInfo;

    /// <summary>
    /// Highlight frame that sits over the selected Role slot. It returns to slot 0 each time
    /// InitCompent runs.
    /// </summary>
    private GameObject CheckObj;

    private bool bInit = false;

    /// <summary>
    /// Finds the child widgets only once, guarded by bInit, and builds the four ConrestItem slots
    /// from Role0 to Role3. The lines after the guard run on every call, so each Show or
    /// SetContestUI puts the highlight back on slot 0 and closes the record and reward panels.
    /// </summary>
    public void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;
            HeadIconSp = transform.FindChild("HeadIcon").GetComponent<UISprite>();
            NameLabel = transform.FindChild("NameLabel").GetComponent<UILabel>();
            CurRankLabel = transform.FindChild("RLabel").GetComponent<UILabel>();
            MaxRankLabel = transform.FindChild("MLabel").GetComponent<UILabel>();
            AtVaLabel = transform.FindChild("ALabel").GetComponent<UILabel>();
            TitleLabel = transform.FindChild("TLabel").GetComponent<UILabel>();
            ExploitLabel = transform.FindChild("QLabel").GetComponent<UILabel>();
            NumLabel = transform.FindChild("NumLabel").GetComponent<UILabel>();
            LevelLabel = transform.FindChild("LLabel").GetComponent<UILabel>();
            //列表
            for (int i = 0; i < 4; i++)
            {
                ItemInfo[i] = new ConrestItem();
                // On its first init each slot caches its own labels and blanks them.
                ItemInfo[i].InitCompent(transform.FindChild("Role" + i.ToString()).gameObject);
            }
            //战报
            RecodInfo = transform.FindChild("RecodInfo").gameObject;
            RecodLabel = RecodInfo.transform.FindChild("InfoPanel/Grid/InfoLabel").GetComponent<UILabel>();
            //领奖
            RewardUI = transform.FindChild("RewardInfo").gameObject;
            RewardTitleLabel = RewardUI.transform.FindChild("TitleLabel").GetComponent<UILabel>();
            RewardDecLabel = RewardUI.transform.FindChild("InfoPanel/Gui/InfoLabel").GetComponent<UILabel>();

            CheckObj = transform.FindChild("CheckBg").gameObject;

        }
       
        CheckObj.transform.localPosition = ItemInfo[0].GObj.transform.localPosition;
        RecodInfo.SetActive(false);
        RewardUI.SetActive(false);

    }


    public override void Show()
    {
        base.Show();
        InitCompent();
        // The selection is cleared on every show, so an OK on a later message box cannot challenge
        // a slot picked during an earlier visit.
        CurIndex = -1;
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// 发送消息退出房间
    /// </summary>
    private void SendOutRoom()
    {
        // The leave request is sent only while the current scene is the arena room type. Anywhere
        // else, closing the window sends nothing.
        if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
        {

            ReqAreanOutMessage msg = new ReqAreanOutMessage();
            NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqAreanOutMessage>(msg, (int)msg.msgID));

        }
    }


    /// <summary>
    /// Only clicks are handled. Every other event type is ignored.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Routes a click by widget name. Any name containing "Role" is handled as an opponent slot and
    /// returns early. Every other name goes through the switch below.
    /// </summary>
    private void _OnClick(string BtnName)
    {
        
        if (BtnName.IndexOf("Role") != -1)
        {
            int index = 0;
            // The slot number is whatever remains after "Role" is removed, e.g. "Role2" gives 2. A
            // name that leaves non-digits fails TryParse and the click does nothing.
            if (int.TryParse(BtnName.Replace("Role", string.Empty), out index))
            {

                CurIndex = index;
                if (ItemInfo[index] != null)
                {
                    CheckObj.transform.localPosition = ItemInfo[index].GObj.transform.localPosition;
                }
                

                // LastFightNum below FightMaxNum means a fight is left, so the challenge tip is
                // raised with id 700328, which OnMessageBox later matches. Otherwise the buy tip
                // 700342 is shown, e.g. LastFightNum 5 with FightMaxNum 5 takes the else branch.
                if (MyInfo.LastFightNum < MyInfo.FightMaxNum)
                {
                    // A blank slot (CurInfo null after Clear) only moves the highlight and raises
                    // no tip, though CurIndex still points at it.
                    if (ItemInfo[index] != null && ItemInfo[index].CurInfo != null)
                    {
                        UIManager.Instance.CreateTip(false, 700328, DataManager.Instance.GetString(700328, ItemInfo[index].CurInfo.PlayerName), this);
                    }
                    
                }
                else
                {

                    string tip = DataManager.Instance.GetString(700342);
                    // The format receives the VIP level and the purchases left, computed as
                    // vipFightMaxNum minus vipFightNum. For example, 3 allowed and 1 already
                    // bought shows 2.
                    tip = string.Format(tip, PlayerManager.Instance.GetMainPlayer().VipLevel, MyInfo.vipFightMaxNum - MyInfo.vipFightNum);
                    UIManager.Instance.CreateTip(false, 700342, tip, this);
                   
                }

                

                
                
            }

            return;
        }
        

        switch (BtnName)
        {
            case "Btn_Buy":
                {
                    string tip = DataManager.Instance.GetString(700341);
                    tip = string.Format(tip, PlayerManager.Instance.GetMainPlayer().VipLevel, MyInfo.vipFightMaxNum - MyInfo.vipFightNum);
                    UIManager.Instance.CreateTip(false, 700341, tip, this);
                    // Buying is not tied to a slot, so the selection is dropped, and
                    // ChangeCurFightNum will not reopen a challenge tip after the purchase.
                    CurIndex = -1;
                }

                break;
            case "Btn_Convent":
                {
                    // Inside the arena room scene both the shop and the rank list are refused with
                    // tip 700345. Outside it the request goes to the server.
                    if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
                    {
                        UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(700345));
                    }
                    else
                    {
                        //兑换
                        var shopinfo = new ReqShopDataMessage();
                        shopinfo.shopType = ShopType.ExploitShop;
                        NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqShopDataMessage>(shopinfo, (int)shopinfo.msgID));
                    }
                }

                break;
            case "Btn_RankList":
                {

                    if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
                    {
                        UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(700345));
                    }
                    else
                    {
                        //请求武神排行榜
                        ReqRankInfoMessage msg = new ReqRankInfoMessage();
                        msg.RankType = 5;
                        NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqRankInfoMessage>(msg, (int)msg.msgID));
                        // A server-wait indicator is shown and this window is hidden while the
                        // rank list reply is pending.
                        UIManager.Instance.ShowServerWait(true);
                        Hide();
                    }
                }
                break;
            case "Btn_Recod":
                RecodInfo.SetActive(true);
                break;
            case "Btn_Reward":
                // Btn_Reward and Btn_Reward1 share one reward panel. The argument chooses which
                // pair of strings it shows.
                SetRewardInfo(1);
                break;
            case "Btn_Reward1":
                SetRewardInfo(2);
                break;
            case "Btn_Close":
                // Closing first asks the server to leave the arena room (only when inside it) and
                // then hides the window.
                SendOutRoom();
                Hide();
                break;
            case "Btn_CloseRecod":
                RecodInfo.SetActive(false);
                break;
            case "Btn_CloseReward":
                RewardUI.SetActive(false);
                break;
            default:
                break;
        }

    }
   
    /// <summary>
    /// Fills the whole window from a server arena message. It calls InitCompent so that it works
    /// even if Show has not run yet. It stores Info in MyInfo first because the click and
    /// message-box handlers read its counters later.
    /// </summary>
    public void SetContestUI( ResArenaInfoMessage Info)
    {
        InitCompent();
        
        //先赋值 方便其他地方操作
        MyInfo = Info;



        //头像名字
        NameLabel.text = PlayerManager.Instance.GetMainPlayer().DisName;
        HeadIconSp.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc(PlayerManager.Instance.GetMainPlayer().byOccupation);
        LevelLabel.text = PlayerManager.Instance.GetMainPlayer().byLevel.ToString();

        // Remaining fights equal FightMaxNum minus LastFightNum, formatted through string 700318,
        // e.g. 10 minus 3 shows 7.
        NumLabel.text = DataManager.Instance.GetString(700318, (Info.FightMaxNum - Info.LastFightNum).ToString());
        AtVaLabel.text = PlayerManager.Instance.GetMainPlayer().PowerValue.ToString();
        TitleLabel.text = DataManager.Instance.GetMaxAreanTitle();
        ExploitLabel.text = PlayerManager.Instance.GetMainPlayer().Exploit.ToString();
        CurRankLabel.text = Info.CurRank.ToString();
        // A rank of 0 shows the text of string 700055 instead of the number. The best rank below
        // follows the same rule.
        if (Info.CurRank == 0)
            CurRankLabel.text = DataManager.Instance.GetString(700055);
        MaxRankLabel.text = Info.MaxRank.ToString();
        if (Info.MaxRank == 0)
            MaxRankLabel.text = DataManager.Instance.GetString(700055);

        // All four slots are cleared first, so slots beyond a short PlayerList stay blank. Clear
        // also drops CurInfo, so a blank slot holds no opponent.
        for (int i = 0; i < ItemInfo.Length; i++)
        {
            ItemInfo[i].Clear();
        }
        // PlayerList entries past the fourth have no slot and are ignored.
        for (int i = 0; i < Info.PlayerList.Count; i++)
        {
            if (i < ItemInfo.Length)
            {
                ItemInfo[i].SetInfo(Info.PlayerList[i]);
            }
          
        }

        string RecodInfoStr = string.Empty;

        string WinStr = DataManager.Instance.GetString(700331);
        string LoseStr = DataManager.Instance.GetString(700332);

        // Each history entry becomes one line of text. ResultType 1 uses the win format and any
        // other value uses the lose format, each filled with the player's name, the opponent's
        // name and RankNum.
        for (int i = 0; i < Info.HistoryInfo.Count; i++)
        {
            if (Info.HistoryInfo[i].ResultType == 1)
            {
                RecodInfoStr += string.Format(WinStr, PlayerManager.Instance.GetMainPlayer().DisName, Info.HistoryInfo[i].PlayerName, Info.HistoryInfo[i].RankNum) + "\n";

            }
            else
            {
                RecodInfoStr += string.Format(LoseStr, PlayerManager.Instance.GetMainPlayer().DisName, Info.HistoryInfo[i].PlayerName, Info.HistoryInfo[i].RankNum) + "\n";
            }
        }

        RecodLabel.text = RecodInfoStr;

    }

    public override EUIType GetUIType()
    {
        return EUIType.UIContest;
    }

    /// <summary>
    /// Handles the answer to tips this window raised, using as index the tip id that was given to
    /// CreateTip. OK on 700341 or 700342 buys more fights, OK on 700328 challenges the slot in
    /// CurIndex, and Cancel or Close on 700328 drops the selection.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                switch (index)
                {
                    case 700341:
                    case 700342:
                        //购买次数
                        ReqBuyAreanTimesMessage msg = new ReqBuyAreanTimesMessage();
                        NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqBuyAreanTimesMessage>(msg, (int)msg.msgID));
                        break;
                    case 700328:
                        //挑战
                        if (CurIndex != -1 && ItemInfo[CurIndex].CurInfo != null)
                        {


                            // The challenge is sent only when GetEquipment(10) returns an item.
                            // Otherwise tip 700057 is shown and CurIndex is kept.
                            if (PlayerManager.Instance.GetMainPlayer().GetEquipment(10) != null)
                            {
                                //装备比较重要 必须要有
                                //挑战
                                ReqArenaPKMessage ReqMsg = new ReqArenaPKMessage();
                                // The request carries the opponent's playerID and its RankNum as
                                // arenaLevel, both read from the slot's stored ArenaPlayerInfo.
                                ReqMsg.playerID = ItemInfo[CurIndex].CurInfo.playerID;
                                ReqMsg.arenaLevel = ItemInfo[CurIndex].CurInfo.RankNum;
                                NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqArenaPKMessage>(ReqMsg, (int)ReqMsg.msgID));
                                // Clearing CurIndex makes the guard above fail, so a further OK
                                // cannot resend a challenge for the same slot.
                                SceneManager.Instance.isBeginFight = false;
                                CurIndex = -1;
                                Helper.LogError.Invoke("发送挑战信息");
                            }
                            else
                            {
                                UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(700057));
                            }

                        }

                        break;
                    default:
                        break;
                }
                break;
            case EBtnType.Cancel:
            case EBtnType.Close:
                switch (index)
                {
                    case 700328:
                        //挑战
                        CurIndex = -1;
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;

        }
    }





    /// <summary>
    /// Fills the reward panel for type 1 or 2 and opens it. Any other type opens it with whatever
    /// texts it held before.
    /// </summary>
    void SetRewardInfo(int type)
    {
        if (type == 1)
        {
            RewardTitleLabel.text = DataManager.Instance.GetString(700323);
            RewardDecLabel.text = DataManager.Instance.GetString(700338);
        }
        else if (type == 2)
        {
            RewardTitleLabel.text = DataManager.Instance.GetString(700324);
            RewardDecLabel.text = DataManager.Instance.GetString(700339);
        }

        RewardUI.SetActive(true);


        // Runs on every open, after the text has changed, so the collider follows the label's
        // current widget bounds.
        NGUITools.AddWidgetCollider(RewardDecLabel.gameObject);
    }



    /// <summary>
    /// Applies new fight limits after a purchase, but only while the window is shown. It stores the
    /// new maximum and redraws the remaining count as CurMaxFightNum minus LastFightNum. If a
    /// filled slot is still selected, it raises that slot's challenge tip again.
    /// </summary>
    public void ChangeCurFightNum(int CurMaxFightNum, int HaveBuyNum)
    {
        if (showWindow)
        {
            MyInfo.FightMaxNum = CurMaxFightNum;
            NumLabel.text = DataManager.Instance.GetString(700318, (CurMaxFightNum - MyInfo.LastFightNum).ToString());

            if (CurIndex != -1 && ItemInfo[CurIndex] != null && ItemInfo[CurIndex].CurInfo != null)
            {
                UIManager.Instance.CreateTip(false, 700328, DataManager.Instance.GetString(700328, ItemInfo[CurIndex].CurInfo.PlayerName), this);
            }

            if (MyInfo != null)
            {
                // vipFightNum holds the purchase count that the buy tips subtract from
                // vipFightMaxNum.
                MyInfo.vipFightNum = HaveBuyNum;
            }
        }
    }

}


/// <summary>
/// One opponent slot: caches the labels under its Role object, shows an ArenaPlayerInfo and keeps
/// it in CurInfo for the challenge. InitCompent must run before Clear or SetInfo.
/// </summary>
public class ConrestItem
{
    public GameObject GObj;

    private GameObject Pos;
    /// <summary>
    /// 姓名
    /// </summary>
    private UILabel NameLabel;

    /// <summary>
    /// 战力
    /// </summary>
    private UILabel ATVLabel;

    /// <summary>
    /// 排名
    /// </summary>
    private UILabel RankLabel;

    /// <summary>
    /// 玩家信息
    /// </summary>
    public ArenaPlayerInfo CurInfo;


    private bool bInit = false;

    public void InitCompent(GameObject Obj)
    {
        if (!bInit)
        {
            GObj = Obj;
            bInit = true;
            Pos = Obj.transform.FindChild("Pos").gameObject;
            NameLabel = Obj.transform.FindChild("NameLaebl").GetComponent<UILabel>();
            ATVLabel = Obj.transform.FindChild("ALabel").GetComponent<UILabel>();
            RankLabel = Obj.transform.FindChild("RLabel").GetComponent<UILabel>();

            RankLabel.text = ATVLabel.text = NameLabel.text = string.Empty;
        }
        
    }

    public void Clear()
    {
        RankLabel.text = ATVLabel.text = NameLabel.text = string.Empty;
        CurInfo = null;
    }


    public  void SetInfo(ArenaPlayerInfo info)
    {

        // The window reads CurInfo for the tip's player name and for the challenge ids.
        CurInfo = info;
        NameLabel.text = info.PlayerName;
        ATVLabel.text = DataManager.Instance.GetString(700048) + " " + info.PlayerAttackValue.ToString();
        RankLabel.text = DataManager.Instance.GetString(700340, info.RankNum.ToString());



        // When a Pos child exists, the opponent's character is shown there by a coroutine started
        // on GameApp, using its occupation, model id and weapon index.
        if (Pos!= null)
        {
            GameApp.Instance.StartCoroutine(UIManager.Instance.ShowUICharacter(info.PlayerOCc, info.PlayerModelID, Pos, info.PlayerWpenIndex));
        }
    }
}
