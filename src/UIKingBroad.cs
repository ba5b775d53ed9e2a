/*
 * Runs the king board window: ten seats (KingBroadMember components under RoleList/player0 to
 * player9), a stats panel showing the selected seat's fight value, roses and eggs, and a picker
 * (checkroles) listing trade members who hold no seat. Open fills the seats from a server
 * response. Clicking a seat either shows its buttons and stats or, for the leader (szFamilyJob 1)
 * of the trade shown, opens the picker beside an empty seat. Choosing a name sends a seat-change
 * request, and OnSetposition and OnResEggsAndRoseMessage apply the server's replies. onposlist
 * tracks seated player ids so the picker can leave them out.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using com.game;
using com.game.proto;

public class UIKingBroad : UIWindow
{
    private UILabel cityname;
    private UILabel fightvalue;
    private UILabel rosenumber;
    private UILabel eggsnumber;
    KingBroadMember[] memberlist = new KingBroadMember[10];
    GameObject item;
    Transform checkroles;
    UITable uiTable;
    UITexture uibg;
    /// <summary>
    /// Selected seat as a 1-based number (seat index + 1), or -1 when nothing is selected. It is
    /// set by seat clicks, SetValue and OnSetposition.
    /// </summary>
    int curindex = -1;
    /// <summary>
    /// onposlist maps the player ids of seated players to their names; notonposlist maps each
    /// picker row index to a charid.
    /// </summary>
    Dictionary<long, string> onposlist = new Dictionary<long, string>();
    Dictionary<int, long> notonposlist = new Dictionary<int, long>();
    /// <summary>
    /// Picker rows that setmember reuses before it clones new ones.
    /// </summary>
    List<Transform> curmember = new List<Transform>();
    bool isInit;
    /// <summary>
    /// Trade whose board is shown; while it is 0, Open fills no seats.
    /// </summary>
    private long curtradeid = 0;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Resolves the window's parts once and runs each seat's Init here, so the seats' children
    /// exist before Show clears them.
    /// </summary>
    void InitCompent()
    {
		if (!isInit)
		{
			isInit = true;
			cityname = transform.FindChild("Top/CityName").GetComponent<UILabel>();
			fightvalue = transform.FindChild("Top/Fight").GetComponent<UILabel>();
			rosenumber = transform.FindChild("EggsAndRose/Show_Rose/Label").GetComponent<UILabel>();
			eggsnumber = transform.FindChild("EggsAndRose/Show_eggs/Label").GetComponent<UILabel>();
			checkroles = transform.FindChild("checkroles");
			item = checkroles.FindChild("MemberList/AuctionItem").gameObject;
			uibg = transform.FindChild("bground").GetComponent<UITexture>();
			item.SetActive(false);
			checkroles.gameObject.SetActive(false);
			uiTable = transform.FindChild("checkroles/MemberList/Grid").GetComponent<UITable>();
			for (int i = 0; i < 10; i++)
			{
				memberlist[i] = transform.FindChild("RoleList/player" + i).GetComponent<KingBroadMember>();
				memberlist[i].Init();
			}
		}
    }

    public override void Show()
    {
        base.Show();
        InitCompent();
        curindex = -1;
        // The background texture is loaded only once, through a coroutine started on GameApp.
        if (uibg.mainTexture == null)
        {
            UnitySingleton<GameApp>.Instance.StartCoroutine(Helper.SetTexture("Wangbang", uibg));
        }
        // Each opening empties all ten seats and hides their buttons; Open then fills the occupied
        // ones.
        for (int i = 0; i < 10; i++)
        {
            memberlist[i].setButtons(false);
            memberlist[i].ClerData();
        }
        checkroles.gameObject.SetActive(false);
        fightvalue.text = UnitySingleton<DataManager>.Instance.GetString(700048);
        rosenumber.text = string.Empty;
        eggsnumber.text = string.Empty;
    }

    //初始化
    public void Open(ResAskKingBroadMessage msg)
    {
        // Open writes into components that InitCompent resolves, so Show must have run before it.
        curtradeid = msg.tradeid;
        bool isMainFamilyer = false;
        onposlist.Clear();
        if (curtradeid != 0)
        {
            Player mplayer = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
            if (mplayer.myTrade.tradeID == curtradeid && mplayer.myTrade.szFamilyJob == 1)
            {
                isMainFamilyer = true;
            }
            cityname.text = UnitySingleton<DataManager>.Instance.GetString(msg.cityname);
            for (int i = 0; i < msg.broadlist.Count; i++)
            {
                // Seat numbers are 1-based, so an entry with pos 3 fills memberlist[2]. A player
                // id that appears twice is added to onposlist only once.
                if (msg.broadlist[i].pos - 1 < 10)
                {
                    memberlist[msg.broadlist[i].pos - 1].setimage(msg.broadlist[i].occtype);
                    memberlist[msg.broadlist[i].pos - 1].SetDate(msg.broadlist[i]);
                    if (!onposlist.ContainsKey(msg.broadlist[i].playerID))
                    {
                        onposlist.Add(msg.broadlist[i].playerID, msg.broadlist[i].playername);
                    }
                }
            }
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        if (name.StartsWith("player"))
        {
            // The seat index is the single digit after "player", so player0 to player9 map to
            // indexes 0 to 9. The previously selected seat's buttons are hidden before curindex
            // becomes index + 1.
            string temp = name.Substring(6, 1);
            int index = -1;
            if (int.TryParse(temp, out index))
            {
                if (curindex < 11 && curindex >= 0)
                {
                    memberlist[curindex - 1].setButtons(false);
                }
                curindex = index + 1;
                showmember(curtradeid, index);
            }
        }
        // Seat clicks also reach this switch, but no case matches their names.
        switch (name)
        {
            case "Btn_Close":
                Hide();
                break;
            case "Btn_Checkrolesclose":
                checkroles.gameObject.SetActive(false);
                break;
        }
    }
    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        // Picker rows are named mitem0, mitem1 and so on. The row's label is matched by name
        // against trade members to find a player id, and a result of 0 means no request is sent.
        // The request carries the rank from getpos and curindex as the seat number.
        if (obj.name.StartsWith("mitem"))
        {
            string sname = obj.transform.FindChild("Label_Name").GetComponent<UILabel>().text;
            long temp = getmemberid(sname);
            if (temp == 0)
            {
                return;
            }


            UnitySingleton<NetManager>.Instance.SendKingBroadChangepos((int)EKingBroadChangepos.EKINGBROAD_UP_SERVE, getpos(curindex - 1), temp, curindex);
            checkroles.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Converts a 0-based seat index to a rank: 0 gives 1, 1 gives 2, 2 to 5 give 3, and 6 or above
    /// give 4. Example: clicking player4 sets curindex 5, and getpos(4) returns 3.
    /// </summary>
    public int getpos(int pos)
    {
        if (pos == 0)
        {
            return 1;
        }
        else if (pos == 1)
        {
            return 2;
        }
        else if (pos < 6)
        {
            return 3;
        }
        return 4;
    }
    public override EUIType GetUIType()
    {
        return EUIType.UIKingBroad;
    }

    /// <summary>
    /// Handles three cases. The leader of the trade shown, clicking an empty seat, gets the picker.
    /// The leader clicking an occupied seat gets its buttons (remove hidden on seat 1) and stats.
    /// Anyone else clicking an occupied seat gets the buttons without remove, through
    /// ShowChceckButton, which reads the seat from curindex as set by the click. Non-leaders
    /// clicking empty seats see no change.
    /// </summary>
    public void showmember(long tradeid, int index)
    {
        Player mplayer = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (mplayer.myTrade.tradeID == tradeid)
        {
            if (mplayer.myTrade.szFamilyJob == 1)
            {
                if (index < memberlist.Length)
                {
                    if (memberlist[index].id == 0)
                    {
                        if (index < memberlist.Length)
                        {
                            checkroles.gameObject.SetActive(true);
                            // The picker is moved under the clicked seat and offset: below it for
                            // seats 0 and 1, above it for seats 6 to 9, and centred for the
                            // others.
                            checkroles.parent = memberlist[index].transform;
                            if (index == 0 || index == 1)
                            {
                                checkroles.localPosition = new Vector3(0, -200, 0);
                            }
                            else if (index == 6 || index == 7 || index == 8 || index == 9)
                            {
                                checkroles.localPosition = new Vector3(0, 90, 0);
                            }
                            else
                            {
                                checkroles.localPosition = new Vector3(0, 0, 0);
                            }
                            checkroles.localScale = new Vector3(1, 1, 1);
                            setmember(index);
                        }
                    }
                    else if(index < memberlist.Length)
                    {
                        memberlist[index].setButtons(true);
                        if (memberlist[index].pos == 1)
                        {
                            memberlist[index].HideBtn_CutOff();
                        }

                        eggsnumber.text = memberlist[index].eggsnum.ToString();
                        rosenumber.text = memberlist[index].rosenum.ToString();
                        fightvalue.text = UnitySingleton<DataManager>.Instance.GetString(700048)+ "   " + memberlist[index].fight.ToString();
                    }
                }
            }
            else if (memberlist[index].id != 0)
            {
                ShowChceckButton();
            }
        }
        else if (memberlist[index].id != 0)
        {
            ShowChceckButton();
        }
    }
    private void ShowChceckButton()
    {
        memberlist[curindex - 1].setButtons(true);
        memberlist[curindex - 1].HideBtn_CutOff();
        eggsnumber.text = memberlist[curindex - 1].eggsnum.ToString();
        rosenumber.text = memberlist[curindex - 1].rosenum.ToString();
        fightvalue.text = UnitySingleton<DataManager>.Instance.GetString(700048) + "   " + memberlist[curindex - 1].fight.ToString();
    }

    public void setmember(int order)
    {
        // Hides every existing mitem row. Then each trade member not in onposlist takes the next
        // row in order, and the template is cloned when the existing rows run out, so the row
        // count only grows. Example: with 3 rows and 5 unseated members, rows 0 to 2 are reused
        // and mitem3 and mitem4 are created.
        int curlength = uiTable.transform.childCount;
        notonposlist.Clear();

        curmember.Clear();
        for (int i = 0; i < curlength; i++)
        {
            Transform temp = uiTable.transform.FindChild("mitem" + i);
            if (temp != null)
            {
                curmember.Add(temp);
                temp.gameObject.SetActive(false);
            }
        }
        curlength = curmember.Count;
        int index = 0;
        if (order < memberlist.Length)
        {
            foreach (TradeMemberInfo tinfo in UnitySingleton<DataManager>.Instance.MyTradeMenber.Values)
            {
                if (!onposlist.ContainsKey(tinfo.playerid))
                {
                    if (index >= curlength)
                    {
                        GameObject newtrans = GameObject.Instantiate(item) as GameObject;
                        newtrans.transform.parent = uiTable.transform;
                        newtrans.transform.localScale = new Vector3(1, 1, 1);
                        newtrans.transform.localPosition = Vector3.zero;
                        newtrans.name = "mitem" + index;
                        UILabel uilabel = newtrans.transform.FindChild("Label_Name").GetComponent<UILabel>();
                        if (uilabel != null)
                        {
                            uilabel.text = tinfo.szCharName;
                        }
                        newtrans.SetActive(true);
                        if (notonposlist.ContainsKey(index))
                        {
                            notonposlist[index] = tinfo.charid;
                        }
                        else
                        {
                            notonposlist.Add(index, tinfo.charid);
                        }
                        index++;
                    }
                    else if (index < curlength)
                    {
                        UILabel uilabel = curmember[index].FindChild("Label_Name").GetComponent<UILabel>();
                        if (uilabel != null)
                        {
                            uilabel.text = tinfo.szCharName;
                        }
                        curmember[index].gameObject.SetActive(true);
                        if (notonposlist.ContainsKey(index))
                        {
                            notonposlist[index] = tinfo.charid;
                        }
                        else
                        {
                            notonposlist.Add(index, tinfo.charid);
                        }
                        index++;
                    }
                }
            }
            uiTable.repositionNow = true;
        }
    }

    /// <summary>
    /// Linear scan that returns the first trade member whose name equals sname, or 0 when none
    /// matches; callers treat 0 as no match.
    /// </summary>
    public long getmemberid(string sname)
    {
        foreach (TradeMemberInfo tinfo in UnitySingleton<DataManager>.Instance.MyTradeMenber.Values)
        {
            if (tinfo.szCharName.Equals(sname))
            {
                return tinfo.playerid;
            }
        }
        return 0;
    }
    public void OnSetposition(ResSetpositionMessage msg)
    {
        // Makes the reply's seat current. Type 1 seats the member, clears the stats panel and
        // records the id in onposlist; type 2 empties the seat and removes the id. Seats outside 1
        // to 10 are ignored.
        curindex = msg.member.pos;
        if (msg.finallys == 1)
        {
            if (msg.type == 1)//添加成员
            {
                if (curindex <= 10 && curindex > 0)
                {
                    memberlist[curindex - 1].setimage(msg.member.occtype);
                    memberlist[curindex - 1].SetDate(msg.member);
                    eggsnumber.text = string.Empty;
                    rosenumber.text = string.Empty;
                    fightvalue.text = UnitySingleton<DataManager>.Instance.GetString(700048);
                    if (!onposlist.ContainsKey(msg.member.playerID))
                    {
                        onposlist.Add(msg.member.playerID, msg.member.playername);
                    }
                }
            }
            else if (msg.type == 2)
            {
                if (curindex <= 10 && curindex > 0)
                {
                    memberlist[curindex - 1].ClerData();
                    memberlist[curindex - 1].setButtons(false);
                    eggsnumber.text = string.Empty;
                    rosenumber.text = string.Empty;
                    fightvalue.text = UnitySingleton<DataManager>.Instance.GetString(700048);
                    if (onposlist.ContainsKey(msg.member.playerID))
                    {
                        onposlist.Remove(msg.member.playerID);
                    }
                }
            }
        }
    }
    public void OnResEggsAndRoseMessage(ResEggsAndRoseMessage msg)
    {
        // Applies the reply to the current seat: type 1 updates eggs and any other type updates
        // roses. The count is stored on the seat so its next button press shows the new total.
        if (curindex > 0 && curindex <= 10)
        {
            if (msg.type == 1)
            {
                memberlist[curindex - 1].eggsnum = msg.number;
                eggsnumber.text = (msg.number).ToString();
            }
            else
            {
                memberlist[curindex - 1].rosenum = msg.number;
                rosenumber.text = (msg.number).ToString();
            }
        }
    }
    public void SetValue(int cur,int eggs,int rose,int fight)
    {
        // Called by KingBroadMember with its seat number, which makes that seat current for the
        // eggs and rose reply that follows.
        curindex = cur;
        rosenumber.text = rose.ToString();
        eggsnumber.text = eggs.ToString();
        fightvalue.text = UnitySingleton<DataManager>.Instance.GetString(700048)+ "   " + fight.ToString();
    }
}
