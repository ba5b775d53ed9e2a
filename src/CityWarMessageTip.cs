/*
 * Shows one of two city-war popups inside one window: a message panel, which is either a countdown
 * notice or a confirm prompt, and a paged list of attacker names under one defender name. Open
 * picks the message mode from the response's type, and ShowList switches to list mode. curtype
 * records which mode is live, so Update, the confirm button and paging act only in the mode they
 * belong to. Every entry point calls Show first, which runs the one-time lookups in Init and
 * resets the buttons and the timer label. Confirming sends a signup request only when the main
 * player passes two trade checks.
 */
using UnityEngine;
using com.game.proto;

public class CityWarMessageTip : UIWindow
{
    /// <summary>
    /// Mode flag: 0 idle, 1 timed notice, 2 confirm prompt, 3 attacker list. Open and ShowList set
    /// it, and Show and Hide reset it to 0.
    /// </summary>
    int curtype;
    UILabel[] defencelist = new UILabel[10];
    /// <summary>
    /// Nine label slots that make up one page of attackers, filled from AttackList/table/aname0
    /// through aname8.
    /// </summary>
    UILabel[] attNames = new UILabel[9];

    UILabel desc;
    UILabel seconds;

    Transform sMessage;
    /// <summary>
    /// Seconds left on the mode-1 countdown; Update decrements it each frame.
    /// </summary>
    float staytimes;

    Transform btn_Makesure;
    Transform btn_Cancel;

    Transform sList;
    UILabel deName;
    /// <summary>
    /// curpage is 1-based and runs from 1 to maxpage; both are set by ShowList.
    /// </summary>
    int curpage;
    int maxpage;
    UIGrid uigrid;

    void Start()
    {

    }
    bool isinit;
    /// <summary>
    /// Resolves the child transforms and labels once; the isinit guard lets Show call it on every
    /// opening. Both panels start hidden so that Open or ShowList decides which one appears.
    /// </summary>
    public void Init()
    {
        if (!isinit)
        {
            isinit = true;
            sMessage = transform.FindChild("message");
            sList = transform.FindChild("list");

            desc = sMessage.FindChild("DescLabel").GetComponent<UILabel>();
            seconds = sMessage.FindChild("TimeDescLabel").GetComponent<UILabel>();

            btn_Makesure = sMessage.FindChild("btn_Makesure");
            btn_Cancel = sMessage.FindChild("btn_Cancel");

            sList.gameObject.SetActive(false);
            sMessage.gameObject.SetActive(false);
            deName = sList.FindChild("DenfenceList/dname").GetComponent<UILabel>();

            for (int i = 0; i < 9; i++)
            {
                attNames[i] = sList.FindChild("AttackList/table/aname" + i).GetComponent<UILabel>();
            }
            uigrid = sList.FindChild("AttackList/table").GetComponent<UIGrid>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // In mode 1 the label shows the remaining time truncated to whole seconds. A value between
        // 1 and -0.1 displays as 0, and once the time reaches -0.1 or below the window hides
        // itself. Example: starting at 10, the label reads 10, 9, …, 0, and the window closes
        // shortly after the count passes zero.
        if (curtype == 1)
        {
            if (staytimes > -0.1f)
            {
                staytimes -= Time.deltaTime;
                seconds.text = ((int)staytimes).ToString();
            }
            else if (staytimes <= -0.1f)
            {
                staytimes = 0f;
                Hide();
            }
        }
    }

    public override void Show()
    {
        // Returns the window to idle with the buttons and timer label hidden; each caller sets its
        // own mode and panels afterwards.
        base.Show();
        Init();
        btn_Makesure.gameObject.SetActive(false);
        btn_Cancel.gameObject.SetActive(false);
        seconds.gameObject.SetActive(false);
        curtype = 0;
    }

    public void Open(ResSignupMessage war)
    {
        Show();
        // Both panels are hidden first, so a type other than 1 or 2 leaves nothing visible.
        sMessage.gameObject.SetActive(false);
        sList.gameObject.SetActive(false);
        if (war.type == 1)
        {
            curtype = 1;
            // The notice panel and the timer are set up only when finallys is 1.
            if (war.finallys == 1)
            {
                sMessage.gameObject.SetActive(true);
                desc.text = UnitySingleton<DataManager>.Instance.GetString(741008);
                staytimes = war.seconds;
                // A zero or negative seconds value falls back to a 10-second countdown.
                if (staytimes <= 0)
                    staytimes = 10;
                seconds.gameObject.SetActive(true);
                seconds.text = ((int)staytimes).ToString();
            }
        }
        else if (war.type == 2)
        {
            curtype = 2;
            // The localized template receives tname as its {0} argument.
            string str = UnitySingleton<DataManager>.Instance.GetString(741009);
            str = string.Format(str, war.tname);
            desc.text = str;

            sMessage.gameObject.SetActive(true);
            btn_Makesure.gameObject.SetActive(true);
            btn_Cancel.gameObject.SetActive(true);
        }
    }

    public override void Hide()
    {
        // Clearing curtype stops the countdown in Update and makes a later confirm press do
        // nothing.
        curtype = 0;
        sList.gameObject.SetActive(false);
        sMessage.gameObject.SetActive(false);
        base.Hide();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "btn_Closed":
            case "btn_Cancel":
                Hide();
                break;
            case "btn_Makesure":
                // Confirm acts only in mode 2. It shows a tip and stops when the player has no
                // trade (tradeID 0) or szFamilyJob is not 1. Otherwise it sends ReqSignupMessage
                // with the player id and trade id, then closes the window.
                if (curtype == 2)
                {
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID == 0)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(741010));
                        return;
                    }
                    else if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob != 1)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(741011));
                        return;
                    }
                    else
                    {
                        ReqSignupMessage msg = new ReqSignupMessage();
                        msg.playerid = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID;
                        msg.tradeid = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID;
                        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqSignupMessage>(msg, msg.msgID));
                        Hide();
                    }
                }
                break;
            case "btn_left":
                // Paging is clamped to 1..maxpage; a press at either edge returns without
                // redrawing.
                if (curpage<=1)
                {
                    return;
                }
                curpage--;
                ShowPage(curpage);
                break;
            case "btn_right":
                if (curpage >= maxpage)
                {
                    return;
                }
                curpage++;
                ShowPage(curpage);
                break;
            default:
                break;
        }
    }

    ResCityWarListMessage warList;
    public void ShowList(ResCityWarListMessage war)
    {
        Show();
        curtype = 3;
        curpage = 1;
        sMessage.gameObject.SetActive(false);
        sList.gameObject.SetActive(true);
        deName.text = war.deffence.tname;
        warList = war;
        // Ceiling division into pages of nine: 0 attackers give 0 pages, 9 give 1 page, and 10
        // give 2 pages.
        maxpage = (warList.attack.Count + 8) / 9;
        ShowPage(curpage);
        // Asks the UIGrid to lay out the labels that are now visible again.
        uigrid.repositionNow = true;
    }
    private void ShowPage(int page)
    {
        // Page p covers attack indexes (p-1)*9 through (p-1)*9+8. All nine slots are blanked and
        // hidden first so a short last page leaves no stale names. Example: with 20 attackers,
        // page 3 shows indexes 18 and 19 in slots 0 and 1.
        int newidx = (page - 1) * 9;
        int count = 0;
        for (int i = 0; i < 9; i++)
        {
            attNames[i].text = string.Empty;
            attNames[i].gameObject.SetActive(false);
        }
        for (int i = newidx; i < newidx + 9; i++)
        {
            if (i >= warList.attack.Count)
            {
                break;
            }
            attNames[count].text = warList.attack[i].tname;
            attNames[count].gameObject.SetActive(true);
            count++;
        }
    }
}
