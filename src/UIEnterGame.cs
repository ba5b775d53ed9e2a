/*
 * Drives the character-selection window for the chosen server: it lists up to three existing
 * characters in slots, draws the selected one, and lets the player switch characters, rename, or
 * go to character creation. Awake builds one UserInfoItem per slot. Show draws PlayerManager's
 * base info through SetBaseInfo, then fills the slots from NetManager.UserList through
 * InitUserBtn. Clicking a slot pushes that character into PlayerManager and redraws through
 * SetBaseInfo. Renaming is two steps: ShowChangeName opens the panel for the main user, and
 * CheckName validates the typed name before sending the rename request. UserInfoItem holds one
 * slot's widgets and data, and UIFindKey is an empty window.
 */
using com.game;
using System;
using UnityEngine;

public class UIEnterGame : UIWindow
{
    public UILabel uiLabName;
    public UILabel uiLabLv;
    public UILabel uiLabServer;

    /// <summary>
    /// Three fixed slots bound to the children Left/Role00 to Left/Role02; index i matches the
    /// Role0i button name handled in _onclick.
    /// </summary>
    private UserInfoItem[] InfoItem = new UserInfoItem[3];
    private UISprite Occsp = null;
    private GameObject DeltBtn = null;
    UIInput Inputname = null;
    GameObject ChangeName = null;
    private GameObject Addrole = null;
    /// <summary>
    /// Set on every slot click, even when the clicked slot is already the main user.
    /// </summary>
    private long nowCheckPlayerID;
    bool bInit = false;
    void Awake()
    {
        // Slot widgets are looked up only while bInit is false; the loop after this block hides
        // every slot on each Awake either way.
        if (!bInit)
        {
            uiLabLv = transform.Find("Bottom/RoleLevel/label_lv").GetComponent<UILabel>();
            uiLabName = transform.Find("Bottom/RoleName/label_name").GetComponent<UILabel>();
            uiLabServer = transform.Find("Top/ServerInfo/labelServerName").GetComponent<UILabel>();
            DeltBtn = transform.FindChild("BottomLeft/Btn_DeltRole").gameObject;
            DeltBtn.SetActive(false);
            Occsp = transform.Find("Bottom/RoleName/sprit_zhiye").GetComponent<UISprite>();
            ChangeName = transform.FindChild("Center/ChaneRoleName").gameObject;
            Inputname = ChangeName.transform.FindChild("Input").GetComponent<UIInput>();
            Addrole = transform.FindChild("Left/Addrole").gameObject; 
            Addrole.SetActive(false);
            for (int i = 0; i < 3; ++i)
            {
                InfoItem[i] = new UserInfoItem();
                InfoItem[i].UserID = 0;
                // Child paths are built from the index, so i = 1 gives "Left/Role01".
                InfoItem[i].Obj = transform.FindChild("Left/Role0" + i.ToString()).gameObject;
                InfoItem[i].HeadIcon = InfoItem[i].Obj.transform.FindChild("headicon").GetComponent<UISprite>();
                InfoItem[i].NameLabel = InfoItem[i].Obj.transform.FindChild("NameLabel").GetComponent<UILabel>();
                InfoItem[i].LvAnnOcc = InfoItem[i].Obj.transform.FindChild("OccLabel").GetComponent<UILabel>();
                InfoItem[i].Check = InfoItem[i].Obj.GetComponent<UIToggle>();
                InfoItem[i].Obj.SetActive(false);
            }
        }
        for (int i = 0; i < 3; ++i)
        {
            InfoItem[i].Obj.SetActive(false);
        }
    }
    public void SetBaseInfo(SelectUserInfo info)
    {
        // A null info leaves the whole display unchanged.
        if (info == null)
            return;
        UnitySingleton<PlayerManager>.Instance.Occupation = info.Occupation;
        uiLabLv.text = "Lv." + info.Level.ToString() + "  " + UnitySingleton<DataManager>.Instance.GetOccString(info.Occupation);
        // Delete is hidden at level 30 and above or when there is no main user id. For example,
        // level 29 with a nonzero id shows it.
        if (info.Level >= 30||UnitySingleton<PlayerManager>.Instance.GetMainUserID() == 0)
            DeltBtn.SetActive(false);
        else
            DeltBtn.SetActive(true);
        // Occupations outside the five cases keep the previous sprite.
        switch ((EOCCUPATION)info.Occupation)
        {
            case EOCCUPATION.OC_BERSERKER:
                Occsp.spriteName = "Login_chara3";
                break;
            case EOCCUPATION.OC_ASSASSIN:
                Occsp.spriteName = "Login_chara4";
                break;
            case EOCCUPATION.OC_MAGE:
                Occsp.spriteName = "Login_chara2";
                break;
            case EOCCUPATION.OC_MADWARRIOR:
                Occsp.spriteName = "Login_chara1";
                break;
            case EOCCUPATION.OC_SHAMAN:
                Occsp.spriteName = "Login_chara5";
                break;
            default:
                break;
        }
        Occsp.MakePixelPerfect();
        uiLabName.text = info.CharName;
        // Copies the appearance fields into a new PlayerDisplay, then starts UIManager's
        // ShowCharacter coroutine with PlayerManager's selected equipment at CONST.SHOW_POS.
        PlayerDisplay pd = new PlayerDisplay();
        pd.Sex = info.Gender;
        pd.Occupation = info.Occupation;
        pd.Head = info.nHead;
        pd.Stature = info.nStature;
        pd.UnWings = info.UnWings;
        pd.Wings = info.Wings;
        pd.Fashion = info.Fashion;
        pd.ModelId = info.modelID;
        StartCoroutine(UnitySingleton<UIManager>.Instance.ShowCharacter(UnitySingleton<PlayerManager>.Instance.GetSelectEquip(), pd, CONST.SHOW_POS));

        // The zone label's text id is 700081 plus the server's zoneid, so zoneid 2 reads text
        // 700083. State text is appended for the four listed states; any other state appends
        // nothing.
        uiLabServer.text = "[" + UnitySingleton<DataManager>.Instance.GetString(700081 + UnitySingleton<GameApp>.Instance.ChoseServerInfo.zoneid) + "] " + UnitySingleton<GameApp>.Instance.ChoseServerInfo.name;
        string strState = string.Empty;
        switch ((ESERVERSTATE)UnitySingleton<GameApp>.Instance.ChoseServerInfo.state)
        {
            case ESERVERSTATE.ESERVER_CLOSE:
                strState = UnitySingleton<DataManager>.Instance.GetString(700077);
                break;
            case ESERVERSTATE.ESERVER_FLU:
                strState = UnitySingleton<DataManager>.Instance.GetString(700078);
                break;
            case ESERVERSTATE.ESERVER_BUYS:
                strState = UnitySingleton<DataManager>.Instance.GetString(700079);
                break;
            case ESERVERSTATE.ESERVER_FULL:
                strState = UnitySingleton<DataManager>.Instance.GetString(700080);
                break;
            default:
                break;
        }
        uiLabServer.text += strState;
    }

    public override void Show()
    {
        base.Show();
        UnitySingleton<UIManager>.Instance.ShowServerWait();
        // SetBaseInfo runs before InitUserBtn, and InitUserBtn ticks the slot whose CharID equals
        // PlayerManager's base info.
        SetBaseInfo(UnitySingleton<PlayerManager>.Instance.GetBaseInfo());
        InitUserBtn();

        ChangeName.SetActive(false);
        UnitySingleton<UIManager>.Instance.AddLoginKey();
        UnitySingleton<NetManager>.Instance.StartShowDelayTime();
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    _onclick(name);
                    break;
                }
            default:
                break;
        }
    }
    private void _onclick(string btnname)
    {
        switch (btnname)
        {
            #region 三个玩家头像 点击切换角色
            case "Role00":
                {
                    // Clicking the slot that is already the main user only records
                    // nowCheckPlayerID. Otherwise the character becomes the selection and the
                    // display is redrawn. NetManager.ServerID follows the character's
                    // createzoneid, and K_LASTUSERID stores "serverId_charId", for example
                    // "12_3456". The key is written after SetSelectUserInfo, so it reads
                    // PlayerManager's base info as it stands after that call.
                    nowCheckPlayerID = InfoItem[0].UserID;

                    if (UnitySingleton<PlayerManager>.Instance.GetMainUserID() != InfoItem[0].UserID)
                    {
                        UnitySingleton<PlayerManager>.Instance.SetSelectUserInfo(InfoItem[0].userinfo);
                        SetBaseInfo(InfoItem[0].userinfo);

                        UnitySingleton<NetManager>.Instance.ServerID = InfoItem[0].userinfo.createzoneid;
                        LocalSetting.SetString("K_LASTUSERID", UnitySingleton<GameApp>.Instance.ChoseServerInfo.id + "_" + UnitySingleton<PlayerManager>.Instance.GetBaseInfo().CharID.ToString());
                    }
                    break;
                }
            case "Role01":
                {
                    // Same steps as Role00, for slot 1.
                    nowCheckPlayerID = InfoItem[1].UserID;
                    if (UnitySingleton<PlayerManager>.Instance.GetMainUserID() != InfoItem[1].UserID)
                    {
                        UnitySingleton<PlayerManager>.Instance.SetSelectUserInfo(InfoItem[1].userinfo);
                        SetBaseInfo(InfoItem[1].userinfo);
                        UnitySingleton<NetManager>.Instance.ServerID = InfoItem[1].userinfo.createzoneid;
                        LocalSetting.SetString("K_LASTUSERID", UnitySingleton<GameApp>.Instance.ChoseServerInfo.id + "_" + UnitySingleton<PlayerManager>.Instance.GetBaseInfo().CharID.ToString());
                    }
                    break;
                }
            case "Role02":
                {
                    // Same steps as Role00, for slot 2.
                    nowCheckPlayerID = InfoItem[2].UserID;
                    if (UnitySingleton<PlayerManager>.Instance.GetMainUserID() != InfoItem[2].UserID)
                    {
                        UnitySingleton<PlayerManager>.Instance.SetSelectUserInfo(InfoItem[2].userinfo);
                        SetBaseInfo(InfoItem[2].userinfo);
                        UnitySingleton<NetManager>.Instance.ServerID = InfoItem[2].userinfo.createzoneid;
                        LocalSetting.SetString("K_LASTUSERID", UnitySingleton<GameApp>.Instance.ChoseServerInfo.id + "_" + UnitySingleton<PlayerManager>.Instance.GetBaseInfo().CharID.ToString());
                    }
                    break;
                }
            #endregion
            case "Btn_OK":
                {
                    CheckName();
                    break;
                }
            case "Addrole":
                {
                    // Creation opens only while fewer than three characters exist, matching the
                    // three slots.
                    if (UnitySingleton<NetManager>.Instance.UserList.Count < 3)
                    {
                        UnitySingleton<UIManager>.Instance.ShowLoginUIByType(UIWindowType.UI_CHARACTERNAME);
                    }
                    break;
                }
            default:
                break;
        }
    }
    void CheckName()
    {
        // The trimmed text is kept in name, but the byte limit and the checks below test the
        // untrimmed field. More than 24 bytes under CONST.MyEncoding fails, so fewer characters
        // fit when they take several bytes each.
        string name = Inputname.value.Trim();
        if (CONST.MyEncoding.GetByteCount(Inputname.value) > 24)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700051);
            return;
        }
        if (string.IsNullOrEmpty(Inputname.value))
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700052);
            return;
        }
        else if (MySingleton<Helper>.Instance.CheckStrSpecial(Inputname.value) || MySingleton<Helper>.Instance.CheckWords(Inputname.value, out name))
        {
            // name is the out argument of CheckWords, so on the path that reaches the send it
            // holds what CheckWords wrote, not the trimmed input. CheckWords runs only when
            // CheckStrSpecial returns false.
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700053);
            return ;
        }

        // The rename is sent for the main user id, not for nowCheckPlayerID.
        UnitySingleton<NetManager>.Instance.SendReqRenameMessage(UnitySingleton<PlayerManager>.Instance.GetMainUserID(), name);
    }
    /// <summary>
    /// Opens the rename panel only when userid is the current main user; any other id is logged and
    /// the panel stays closed. The server wait indicator is shown in both cases.
    /// </summary>
    public void ShowChangeName(long userid)
    {
        UnitySingleton<UIManager>.Instance.ShowServerWait();
        if (userid == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
            ChangeName.SetActive(true);
        else
            Helper.LogError("角色改名选择错误 userid " + userid + "     ChooseId " + UnitySingleton<PlayerManager>.Instance.GetMainUserID().ToString());
    }
    /// <summary>
    /// Renames the first slot whose UserID equals userid; if no slot matches, nothing changes.
    /// </summary>
    public void UpDateUserInfo(uint userid, string username)
    {
        for (int i = 0; i < 3; ++i)
        {
            if (InfoItem[i].UserID == userid)
            {
                InfoItem[i].NameLabel.text = username;
                break;
            }
        }
    }
    /// <summary>
    /// Hides all slots, then fills and shows slot i only when UserList has an entry at i with a
    /// positive CharID. The toggle is ticked for the entry whose CharID matches the base info.
    /// </summary>
    void InitUserBtn()
    {
        for (int i = 0; i < 3; ++i)
        {
            InfoItem[i].Obj.SetActive(false);
        }
        for (int i = 0; i < 3; ++i)
        {
            if (i < UnitySingleton<NetManager>.Instance.UserList.Count && UnitySingleton<NetManager>.Instance.UserList[i].CharID > 0)
            {
                InfoItem[i].SetInfo(UnitySingleton<NetManager>.Instance.UserList[i]);
                if (UnitySingleton<NetManager>.Instance.UserList.Count > 1)
                    InfoItem[i].Obj.SetActive(true);
                else
                    InfoItem[i].Obj.SetActive(true);
                if (UnitySingleton<NetManager>.Instance.UserList[i].CharID == UnitySingleton<PlayerManager>.Instance.GetBaseInfo().CharID)
                    InfoItem[i].Check.value = true;
                else
                    InfoItem[i].Check.value = false;
            }
        }
        // The add button sits at slot 0's x and 60 units lower per character, so 2 characters put
        // it at y -120. It is hidden at three or more characters.
        int cnt = UnitySingleton<NetManager>.Instance.UserList.Count;
        if (Addrole != null)
        {
            Addrole.SetActive(true);
            Addrole.transform.localPosition = new Vector3(InfoItem[0].Obj.transform.localPosition.x, cnt * -60, 0);
            if (cnt >= 3)
                Addrole.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the window first, then removes the displayed character model.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        UnitySingleton<UIManager>.Instance.DestroyCharacter();
    }
    private void DelPlayer()
    {
        if (UnitySingleton<PlayerManager>.Instance.GetMainUserID() == 0)
            return;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha0))
            DelPlayer();
    }
}



/// <summary>
/// One character slot: the row's widgets plus the SelectUserInfo shown in it. UserID stays 0 until
/// SetInfo runs.
/// </summary>
public class UserInfoItem
{
    public long UserID;
    public SelectUserInfo userinfo;
    public GameObject Obj;
    public UILabel NameLabel;
    public UILabel LvAnnOcc;
    public UISprite HeadIcon;
    public UIToggle Check;
    /// <summary>
    /// Copies the character id and info, then builds "Lv:&lt;level&gt; " followed by the occupation
    /// text; level 45 gives "Lv:45 " plus that text. An occupation outside the five cases keeps the
    /// old head sprite and shows only the level part.
    /// </summary>
    public void SetInfo(SelectUserInfo info)
    {
        UserID = info.CharID;
        userinfo = info;
        NameLabel.text = info.CharName;
        string occ = "Lv:" + info.Level.ToString() + " ";

        switch (info.Occupation)
        {
            case (int)EOCCUPATION.OC_BERSERKER:
                HeadIcon.spriteName = "Login_chara3";
                occ += UnitySingleton<DataManager>.Instance.GetString(710126);
                break;
            case (int)EOCCUPATION.OC_MAGE:
                HeadIcon.spriteName = "Login_chara4";
                occ += UnitySingleton<DataManager>.Instance.GetString(710127);
                break;
            case (int)EOCCUPATION.OC_ASSASSIN:
                HeadIcon.spriteName = "Login_chara2";
                occ += UnitySingleton<DataManager>.Instance.GetString(710128);
                break;
            case (int)EOCCUPATION.OC_MADWARRIOR:
                HeadIcon.spriteName = "Login_chara1";
                occ += UnitySingleton<DataManager>.Instance.GetString(710130);
                break;
            case (int)EOCCUPATION.OC_SHAMAN:
                HeadIcon.spriteName = "Login_chara5";
                occ += UnitySingleton<DataManager>.Instance.GetString(710129);
                break;
            default:
                break;
        }
        LvAnnOcc.text = occ;
    }
}


/// <summary>
/// Window whose Show and Hide only call UIWindow's own methods and whose InitCompnent does nothing.
/// </summary>
public class UIFindKey : UIWindow
{
    public void InitCompnent()
    {
    }
  
    public override void Show()
    {
        base.Show();
     

    }

    public override void Hide()
    {
        base.Hide();
    }
}
