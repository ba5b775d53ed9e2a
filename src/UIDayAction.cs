/*
 * Shows a daily activity window: a left grid of activity rows with progress and a right grid of
 * point-threshold rewards. SetData resolves widgets through Init, builds both grids on its first
 * call by cloning hidden templates, and on later calls only refreshes the existing rows. Each row
 * name carries a data ID after a fixed prefix. The refresh loops and click handlers cut that
 * prefix off with Substring to look the entry up again in DataManager's LivenessData or
 * LivenessawardData. Clicking an activity row opens its feature or shows a tip, clicking a reward
 * icon shows goods tips, and clicking a reward button sends a claim request that upData can later
 * reflect.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class UIDayAction : UIWindow
{
    #region Member Variable
    private bool bInit = false;

    private UIGrid ActionUIGrid;
    private UIGrid RewardUIGrid;

    private Transform ActionItem;
    private Transform RewardItem;

    private UILabel activelabel;
    private UITopTip _UITopTip;

    private GameObject _UI_05EquipForge;
    private UI_Forging _UI_Forging;
    #endregion

    #region system
    public UIDayAction()
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Runs only once, guarded by bInit. Both row templates are hidden so that only their clones
    /// appear in the grids. The tip and forge objects are found two levels up the hierarchy, so
    /// this window must sit under that shared root.
    /// </summary>
    void Init()
    {
        if (bInit)
            return;
        bInit = true;

        activelabel = transform.FindChild("right/activelabel").GetComponent<UILabel>();
        ActionUIGrid = transform.FindChild("ActionPancel/UIGrid").GetComponent<UIGrid>();
        RewardUIGrid = transform.FindChild("RewardPancel/UIGrid").GetComponent<UIGrid>();
        ActionItem = transform.FindChild("ActionItem");
        ActionItem.gameObject.SetActive(false);

        RewardItem = transform.FindChild("RewardItem");
        RewardItem.gameObject.SetActive(false);

        _UITopTip = transform.parent.transform.parent.transform.FindChild("UINormalTip").GetComponent<UITopTip>();

        _UI_05EquipForge = transform.parent.transform.parent.transform.FindChild("UIMainMenu/UI_05EquipForge").gameObject;
        _UI_Forging = _UI_05EquipForge.GetComponent<UI_Forging>();

    }
    #endregion

    #region interface
    public override void Show()
    {
        base.Show();
        Init();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Calls Init itself, so it works even if Show has not run. The left grid is filled before the
    /// right.
    /// </summary>
    public void SetData()
    {
        Init();

        ShowLeft();
        ShowRight();
    }

    /// <summary>
    /// An empty grid means this is the first call, so rows are created. Otherwise the existing rows
    /// are only recolored and their progress rewritten. Rows are never added or removed on refresh,
    /// so entries that appear in LivenessData later get no row.
    /// </summary>
    public void ShowLeft()
    {
        int childCount = ActionUIGrid.transform.childCount;

        if (childCount == 0)
        {
            int index = 0;
            foreach (int key in UnitySingleton<DataManager>.Instance.LivenessData.Keys)
            {
                // Entries with CurNumber -1 get no row and do not advance index, so the even/odd
                // background alternation stays unbroken across skipped entries.
                if (UnitySingleton<DataManager>.Instance.LivenessData[key].CurNumber == -1)
                    continue;
                Transform target = GameObject.Instantiate<Transform>(ActionItem);
                // The refresh loop's Substring(10) and OnUIEvent's prefix check parse this name
                // back; 'ActionItem' is 10 characters long.
                target.name = "ActionItem" + UnitySingleton<DataManager>.Instance.LivenessData[key].ID;
                // Setting parent keeps the world transform, so scale and position are reset to
                // local values afterwards. The grid places the row when repositionNow is set at
                // the end.
                target.parent = ActionUIGrid.transform;
                target.localScale = Vector3.one;
                target.localPosition = new Vector3(0, 0, 0);

                target.FindChild("target").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.LivenessData[key].Name);
                target.FindChild("activereward").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.LivenessData[key].Number.ToString();
                // Registers this window as the row's uiController with sendObj set. OnUIEvent's
                // ActionItem branch recognises the row object by its name.
                target.gameObject.AddComponent<UIEventSend>();
                target.GetComponent<UIEventSend>().uiController = this;
                target.GetComponent<UIEventSend>().sendObj = true;

                // A finished entry (CurNumber at or above Total) shows text 710263 in green, and
                // its name keeps only what follows the first ']', so '[x]Run' becomes 'Run'. With
                // no ']', IndexOf returns -1 and +1 keeps the whole text. Unfinished entries show
                // 'CurNumber/Total', for example '3/5', in white.
                if (UnitySingleton<DataManager>.Instance.LivenessData[key].CurNumber >= UnitySingleton<DataManager>.Instance.LivenessData[key].Total)
                {

                    String objstr = target.FindChild("target").GetComponent<UILabel>().text;
                    target.FindChild("progress").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710263);
                    target.FindChild("target").GetComponent<UILabel>().text = objstr.Substring(objstr.IndexOf(']') + 1); 
                    target.FindChild("target").GetComponent<UILabel>().color = Color.green;
                    target.FindChild("activereward").GetComponent<UILabel>().color = Color.green;
                    target.FindChild("progress").GetComponent<UILabel>().color = Color.green;
                }				
                else
                {
                    target.FindChild("progress").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.LivenessData[key].CurNumber.ToString() + "/" + UnitySingleton<DataManager>.Instance.LivenessData[key].Total.ToString();
                    target.FindChild("target").GetComponent<UILabel>().color = Color.white;
                    target.FindChild("activereward").GetComponent<UILabel>().color = Color.white;
                    target.FindChild("progress").GetComponent<UILabel>().color = Color.white;
                }

                if (index % 2 == 0)
                {
                    target.FindChild("bg_left").GetComponent<UISprite>().spriteName = "All_bed4";
                }
                else
                {
                    target.FindChild("bg_left").GetComponent<UISprite>().spriteName = "All_bed3";
                }

                target.gameObject.SetActive(true);
                index++;
            }
        }
        else
        {
            int id = 0;
            for (int three = 0; three <= childCount - 1; three++)
                {
                Transform target = ActionUIGrid.transform.GetChild(three);
                // Substring(10) drops the 'ActionItem' prefix. Rows whose remainder is not a
                // number, or whose ID is no longer in LivenessData, are skipped. The name text is
                // trimmed only at creation, not here.
                string targetName = target.name.Substring(10);
                if (int.TryParse(targetName, out id) && UnitySingleton<DataManager>.Instance.LivenessData.ContainsKey(id))
                   {
                    if (UnitySingleton<DataManager>.Instance.LivenessData[id].CurNumber == -1)
                        continue;
					if (UnitySingleton<DataManager>.Instance.LivenessData[id].CurNumber >= UnitySingleton<DataManager>.Instance.LivenessData[id].Total)
                    {
                        target.FindChild("progress").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710263);						
                        target.FindChild("target").GetComponent<UILabel>().color = Color.green;
                        target.FindChild("activereward").GetComponent<UILabel>().color = Color.green;
                        target.FindChild("progress").GetComponent<UILabel>().color = Color.green;						
                    }
                    else
                    {
                        target.FindChild("progress").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.LivenessData[id].CurNumber.ToString() + "/" + UnitySingleton<DataManager>.Instance.LivenessData[id].Total.ToString();
                        target.FindChild("target").GetComponent<UILabel>().color = Color.white;
                        target.FindChild("activereward").GetComponent<UILabel>().color = Color.white;
                        target.FindChild("progress").GetComponent<UILabel>().color = Color.white;				
                    }
                    }
                }
            }

        // Makes the grid lay out its children again after rows were added or changed.
        ActionUIGrid.repositionNow = true;
    }


    /// <summary>
    /// Rewrites the points label on every call. Reward rows are created only while the grid is
    /// empty; later calls just restyle the buttons of existing rows.
    /// </summary>
    public void ShowRight()
    {
        int childCount = RewardUIGrid.transform.childCount;
        string str = UnitySingleton<DataManager>.Instance.GetString(710480);
        activelabel.text = string.Format(str, UnitySingleton<DataManager>.Instance.curLivenessVaule.ToString());
        if (childCount == 0)
        {
            foreach (int key in UnitySingleton<DataManager>.Instance.LivenessawardData.Keys)
            {
                Transform target = GameObject.Instantiate<Transform>(RewardItem);
                target.name = "ActionReward"+UnitySingleton<DataManager>.Instance.LivenessawardData[key].ID;
                target.parent = RewardUIGrid.transform;
                target.localScale = Vector3.one;
                target.localPosition = new Vector3(0, 0, 0);

                // The first build has four button states. Below Cost and claimed: 710483, no
                // click. Below Cost and unclaimed: Cost via 710481, bg hidden, no click. At or
                // above Cost and claimed: 710483, sprite SK__button5hb, no click. At or above Cost
                // and unclaimed: 710482, SK__button5, clickable. Example: points 40, Cost 60,
                // unclaimed shows the cost label.
                if (UnitySingleton<DataManager>.Instance.curLivenessVaule < UnitySingleton<DataManager>.Instance.LivenessawardData[key].Cost)
                {
                    if (UnitySingleton<DataManager>.Instance.LivenessawardData[key].isget == true)
                    {
                        target.FindChild("btn_choose/label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710483);
                        target.FindChild("btn_choose").GetComponent<BoxCollider>().enabled = false;
                    }
                    else
                    {
                        target.FindChild("btn_choose/label").GetComponent<UILabel>().text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710481), UnitySingleton<DataManager>.Instance.LivenessawardData[key].Cost.ToString());
                        target.FindChild("btn_choose/bg").gameObject.SetActive(false);
                        target.FindChild("btn_choose").GetComponent<BoxCollider>().enabled = false;
                    }
                }
                else
                {
                    if (UnitySingleton<DataManager>.Instance.LivenessawardData[key].isget == true)
                    {
                        target.FindChild("btn_choose/label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710483);
                        target.FindChild("btn_choose/bg").GetComponent<UISprite>().spriteName = "SK__button5hb";
                        target.FindChild("btn_choose").GetComponent<BoxCollider>().enabled = false;
                    }
                    else
                    {
                        target.FindChild("btn_choose/label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710482);
                        target.FindChild("btn_choose/bg").GetComponent<UISprite>().spriteName = "SK__button5";
                        target.FindChild("btn_choose").GetComponent<BoxCollider>().enabled = true;
                    }
                    target.FindChild("btn_choose/bg").gameObject.SetActive(true);
                }
                // RewardList is indexed by byOccupation. Icons are filled only when the list holds
                // more than one reward, and then only its first two go into earn0 and earn1. A
                // goods ID for which GoodsManager returns null leaves that slot's template
                // content.
                int playerlevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;

                if (UnitySingleton<DataManager>.Instance.LivenessawardData[key].RewardList[playerlevel].Count > 1)
                {

                    GoodsData Goods = UnitySingleton<GoodsManager>.Instance.GetGoods(UnitySingleton<DataManager>.Instance.LivenessawardData[key].RewardList[playerlevel][0].rewardModelId);
                    if (Goods != null)
                    {
                        target.FindChild("earn0/icon").GetComponent<UISprite>().spriteName = Goods.IconName;
                        target.FindChild("earn0/label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.LivenessawardData[key].RewardList[playerlevel][0].rewardNum.ToString();
                    }
                    Goods = UnitySingleton<GoodsManager>.Instance.GetGoods(UnitySingleton<DataManager>.Instance.LivenessawardData[key].RewardList[playerlevel][1].rewardModelId);
                    if (Goods != null)
                    {
                        target.FindChild("earn1/icon").GetComponent<UISprite>().spriteName = Goods.IconName;
                        target.FindChild("earn1/label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.LivenessawardData[key].RewardList[playerlevel][1].rewardNum.ToString();
                    }
                }

                target.gameObject.SetActive(true);
            }
        }
        else
        {
            int id = 0;
            for (int three = 0; three <= childCount - 1; three++)
            {
                Transform target = RewardUIGrid.transform.GetChild(three);
                // 'ActionReward' is 12 characters long, so Substring(12) yields the ID.
                string targetName = target.name.Substring(12);
                if (int.TryParse(targetName, out id) && UnitySingleton<DataManager>.Instance.LivenessawardData.ContainsKey(id))
                {
                    // On refresh, an entry below Cost always shows the cost with no click,
                    // whatever isget says. At or above Cost, the label and sprite follow isget,
                    // but the collider is enabled in both cases.
                    if (UnitySingleton<DataManager>.Instance.curLivenessVaule < UnitySingleton<DataManager>.Instance.LivenessawardData[id].Cost)
                    {
                        target.FindChild("btn_choose/label").GetComponent<UILabel>().text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710481), UnitySingleton<DataManager>.Instance.LivenessawardData[id].Cost.ToString());
                        target.FindChild("btn_choose/bg").gameObject.SetActive(false);
                        target.FindChild("btn_choose").GetComponent<BoxCollider>().enabled = false;
                    }
                    else
                    {
                        if (UnitySingleton<DataManager>.Instance.LivenessawardData[id].isget == true)
                        {
                            target.FindChild("btn_choose/label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710483);
                            target.FindChild("btn_choose/bg").GetComponent<UISprite>().spriteName = "SK__button5hb";
                        }
                        else
                        {
                            target.FindChild("btn_choose/label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710482);
                            target.FindChild("btn_choose/bg").GetComponent<UISprite>().spriteName = "SK__button5";
                        }
                        target.FindChild("btn_choose/bg").gameObject.SetActive(true);
                        target.FindChild("btn_choose").GetComponent<BoxCollider>().enabled = true;
                    }
                }
            }
        }
        RewardUIGrid.repositionNow = true;
    }

    /// <summary>
    /// id is the slot number from 'earn0' or 'earn1' and key is the reward ID. Other slot numbers,
    /// unknown keys and lists with one reward or none show nothing, which matches ShowRight filling
    /// slots only when the list has more than one reward.
    /// </summary>
    private void showgriuditem(int key, int id)
    {
        if (id == 0 || id == 1)
        {
            int playerOccupation = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
            if (!UnitySingleton<DataManager>.Instance.LivenessawardData.ContainsKey(key))
                return;
            if (UnitySingleton<DataManager>.Instance.LivenessawardData[key].RewardList[playerOccupation].Count > 1)
            {
                int itemid = UnitySingleton<DataManager>.Instance.LivenessawardData[key].RewardList[playerOccupation][id].rewardModelId;
                GoodsData goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(itemid);
                if (goodsdata != null)
                {
                    UnitySingleton<UIManager>.Instance.ShowGoodsTips(goodsdata, ShowType.SHOW_OTHER);
                }
            }
        }
    }

    /// <summary>
    /// Only OnClick is passed to _OnClick, but the ActionItem branch below runs for every event
    /// type that arrives with a row object.
    /// </summary>
    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    _OnClick(obj);
                }
                break;
        }
        if (obj.name.StartsWith("ActionItem"))
        {
            string id = obj.name.Replace("ActionItem", string.Empty);
            int intId = 0;
            if (int.TryParse(id, out intId) && UnitySingleton<DataManager>.Instance.LivenessData.ContainsKey(intId))
            {
                // q_limit is a level gate, q_language is a numeric string id for the tip text, and
                // q_interface picks what to open. An empty or non-numeric q_language gives an
                // empty tip.
                int level = UnitySingleton<DataManager>.Instance.LivenessData[intId].q_limit;
                string languageStr = UnitySingleton<DataManager>.Instance.LivenessData[intId].q_language;
                int openType = UnitySingleton<DataManager>.Instance.LivenessData[intId].q_interface;
                string textStr = string.Empty;
                if (languageStr == string.Empty)
                    textStr = string.Empty;
                else
                {
                    int languageId = 0;
                    if (int.TryParse(languageStr, out languageId))
                        textStr = UnitySingleton<DataManager>.Instance.GetString(languageId);
                    else
                        textStr = string.Empty;
                }
                int curlevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel;
                // With a nonzero limit, players below it get the tip. Otherwise openType chooses:
                // 1 opens UIGRADE if function 4 is usable, 2 requests zone stars, 4 handles
                // meditation, 5 requests activity info, 6 opens the mall and 8 requests VIP info.
                // 0, 3, 7 and any other value do nothing.
                if (level != 0)
                {
                    if (curlevel < level)
                    {
                        _UITopTip.ShowTip(textStr);
                    }
                    else
                    {
                        switch (openType)
                        {
                            case 0:
                                break;
                            case 1:
                                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(4))
                                {
                                    UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UIGRADE);
                                }
                                break;
                            case 2:
                                UnitySingleton<NetManager>.Instance.SendZoneStars();
                                break;
                            case 3:
                                break;
                            case 4:
                                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(31))
                                {
                                    // If IsMeditation is already true, the meditation UI is shown
                                    // directly; otherwise the timers are requested. In both cases
                                    // the main menu is hidden and HadeDayActivityUI is called.
                                    if (UnitySingleton<DataManager>.Instance.IsMeditation == true)
                                        UnitySingleton<UIManager>.Instance.ShowMeditation();
                                    else
                                        UnitySingleton<NetManager>.Instance.SendReqMeditationTimers();

                                    UnitySingleton<UIManager>.Instance.ShowHideUIMenu(false);
                                    UnitySingleton<UIManager>.Instance.HadeDayActivityUI();
                                }
                                break;
                            case 5:
                                UnitySingleton<NetManager>.Instance.SendReqActivityInfoMessage();
                                break;
                            case 6:
                                UnitySingleton<UIManager>.Instance.ShowShoppingMall();
                                break;
                            case 7:
                                break;
                            case 8:
                                UnitySingleton<NetManager>.Instance.SendReqVIPInfoMessage(true);
                                break;
                        }
                    }
                }
                // A zero limit gates on trade instead. With tradeID 0 the tip is shown; otherwise
                // openType 3 or 7 opens UITRADE when function 11 is usable.
                if (level == 0)
                {
					if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID==0 && level == 0)
                    {
                        _UITopTip.ShowTip(textStr);
                    }
                    else
                    {
                        switch (openType)
                        {
                            case 3:
                                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(11))
                                {
                                    UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UITRADE);
                                }
                                break;
                            case 7:
                                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(11))
                                {
                                    UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UITRADE);
                                }
                                break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Icon objects are named 'earn' plus a slot number and sit directly under a reward row. The
    /// row name minus the 12-character 'ActionReward' gives key, and the icon name minus 'earn'
    /// gives the slot: earn1 under ActionReward7 gives key 7, slot 1. The return keeps such clicks
    /// out of the switch.
    /// </summary>
    private void _OnClick(GameObject obj)
    {
        if (obj.name.StartsWith("earn"))
        {
            int key = 0;
            int index = 0;
            Transform parent = obj.transform.parent;
            string targetName = parent.name.Substring(12);
            if (int.TryParse(targetName, out key))
            {
                targetName = obj.name.Substring(4);
                if (int.TryParse(targetName, out index))
                {
                    showgriuditem(key, index);
                }
            }
            return;
        }
		
        switch (obj.name)
        {
            case "btn_choose":
                ShoppingAlive(obj);
                break;
        }
    }
    #endregion

    #region private
    /// <summary>
    /// The button's parent is the reward row, so its name minus 'ActionReward' is the award ID sent
    /// in ReqDynAwardMessage; a name that does not parse sends nothing. The message is serialized
    /// with its msgID and sent on the game connection, and nothing on screen changes here.
    /// </summary>
    private void ShoppingAlive(GameObject obj)
    {
        int ID = -1;
        string aa = obj.transform.parent.name.Substring(12);
        if (int.TryParse(aa, out ID))
        {
            com.game.proto.ReqDynAwardMessage send = new com.game.proto.ReqDynAwardMessage();
            send.dnyAwardId = ID;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(send, (int)send.msgID));
        }

    }
    #endregion

    #region message
    /// <summary>
    /// Refreshes the points label and every reward button from the claimed flags. Awardid is not
    /// read; unclaimed rewards costing more than the current points show their cost instead.
    /// </summary>
    public void upData(int Awardid)
    {
        int id = 0;
        activelabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710480), UnitySingleton<DataManager>.Instance.curLivenessVaule.ToString());
        int childCount = RewardUIGrid.transform.childCount;
        for (int three = 0; three <= childCount - 1; three++)
        {
            Transform target = RewardUIGrid.transform.GetChild(three);
            string targetName = target.name.Substring(12);
            if (int.TryParse(targetName, out id))
            {
                // isget is checked first. A claimed reward therefore shows 710483 with its bg
                // visible and no click, even when points are below Cost. Unlike ShowRight's
                // refresh path, claimed rewards here have their collider disabled.
                if (UnitySingleton<DataManager>.Instance.LivenessawardData[id].isget == true)
                {
                    target.FindChild("btn_choose/label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710483);
                    target.FindChild("btn_choose/bg").gameObject.SetActive(true);
                    target.FindChild("btn_choose").GetComponent<BoxCollider>().enabled = false;
                }
                else if (UnitySingleton<DataManager>.Instance.curLivenessVaule < UnitySingleton<DataManager>.Instance.LivenessawardData[id].Cost)
                {
                    target.FindChild("btn_choose/label").GetComponent<UILabel>().text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710481), UnitySingleton<DataManager>.Instance.LivenessawardData[id].Cost.ToString());
                    target.FindChild("btn_choose/bg").gameObject.SetActive(false);
                    target.FindChild("btn_choose").GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    target.FindChild("btn_choose/label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710482);
                    target.FindChild("btn_choose/bg").gameObject.SetActive(true);
                    target.FindChild("btn_choose").GetComponent<BoxCollider>().enabled = true;
                }
            }
        }
    }
    #endregion
}
