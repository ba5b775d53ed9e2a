/*
 * Builds the server-selection screen from the zone-to-server lists held by GameApp. Show sorts the
 * zone ids ascending and each zone's servers by descending id. ShowBigServer then makes one zone
 * item per non-empty zone, fills the three recommended slots and loads previously used servers,
 * which ShowLastZone puts in the lower grid. Clicking a zone item calls ShowServer, which rebuilds
 * the lower grid and makes that zone's first server GameApp.ChoseServerInfo. The enter button
 * checks the chosen server's version, its state and how long the screen has been open, then
 * connects and records the server for this user.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using com.game.proto;
using Pelnoza_ActiveLogic;

//这一面写的是服务器列表相关的界面
public class UILoginServer : UIWindow
{
	#region ui
	UIGrid bigZoneTable;
    UIGrid smallZoneTable;
    SpringPanel smallSprPos;
	
    /// <summary>
    /// Starting local position of the lower panel, captured once in Init; ShowServer springs the
    /// panel back to it after each rebuild.
    /// </summary>
    Vector3 smallVec;
    /// <summary>
    /// Template cloned for each server entry in the lower grid, by both ShowServer and
    /// ShowLastZone.
    /// </summary>
    ItemServerzone itemServerZone;
    ItemServerzone ItemLastZone;


    /// <summary>
    /// Template cloned for each zone entry in the upper grid.
    /// </summary>
    GameObject MaxZone;
    /// <summary>
    /// Position in keys of the last clicked zone item, parsed from the item's name in Onclick.
    /// </summary>
    int CurMaxIndex = 0;

    GameObject MaxServerPanel;
    GameObject MinServerPanel;
    GameObject LastloginedBigObj;


    UILabel label_serverName0;
    UILabel label_serverName1;
    UILabel label_serverName2;

    /// <summary>
    /// Servers for the three recommended slots, indexed like label_serverName0 to 2; a slot stays
    /// null when no server matches that position.
    /// </summary>
    com.game.proto.ServerInfo[] RecommendServer;

    UIDragControl UIDragC;

    #endregion

    #region 数据
    /// <summary>
    /// Zone items in creation order, so index 0 is the item of the first non-empty zone in keys.
    /// </summary>
    List<GameObject> bigServerObjs;//装一开始化加载进来的大区
    /// <summary>
    /// Zone ids from GameApp.ServerList in ascending order; a zone item's name carries its index
    /// here, which Onclick maps back to a zone id.
    /// </summary>
    List<int> keys = new List<int>();
    /// <summary>
    /// Servers this user used before that still resolve in the current list, in stored order;
    /// rebuilt by ShowBigServer and LoadLastServer.
    /// </summary>
    List<com.game.proto.ServerInfo> lastServerInfoList;
    #endregion

    /// <summary>
    /// DateTime ticks when Show last ran; the enter button refuses to connect once more than 300000
    /// ms have passed since then.
    /// </summary>
    long TokenTime;
    /// <summary>
    /// Guards the one-time lookups in Init so repeated Show calls reuse the objects already found.
    /// </summary>
    bool bInit = false;

    /// <summary>
    /// ShowToolsBar runs before the guard, so it runs on every Show. The child lookups and the
    /// blanking of the three recommended labels happen only on the first call, so later calls
    /// overwrite just the slots they match.
    /// </summary>
    void Init()
    {
        UnitySingleton<AllSDKManager>.Instance.ShowToolsBar();
        if (bInit)
        {
            return;
        }
        bInit = true;
        itemServerZone = transform.FindChild("Item_MiniZone").GetComponent<ItemServerzone>();
        MaxZone = transform.FindChild("Item_LargeZone").gameObject;
        MaxServerPanel = transform.FindChild("Panel_MaxServer").gameObject;
        MinServerPanel = transform.FindChild("Panel_MinServer").gameObject;
        LastloginedBigObj = transform.FindChild("Item_Lastlogined").gameObject;
      

        bigZoneTable = MaxServerPanel.transform.FindChild("Gread_Maxserver").GetComponent<UIGrid>();
        smallZoneTable = MinServerPanel.transform.FindChild("Grid").GetComponent<UIGrid>();
        smallSprPos = MinServerPanel.GetComponent<SpringPanel>();
        smallVec = MinServerPanel.transform.localPosition;

        UIDragC = MinServerPanel.GetComponent<UIDragControl>();

        label_serverName0 = transform.FindChild("Item_LastZone0/label_serverName").GetComponent<UILabel>();
        label_serverName1 = transform.FindChild("Item_LastZone1/label_serverName").GetComponent<UILabel>();
        label_serverName2 = transform.FindChild("Item_LastZone2/label_serverName").GetComponent<UILabel>();
        label_serverName0.text = string.Empty;
        label_serverName1.text = string.Empty;
        label_serverName2.text = string.Empty;
    }

    /// <summary>
    /// Orders zone ids ascending: for ids 5 and 2 it returns 1, so 2 comes first.
    /// </summary>
    int ComperZoneInex(int a,int b){
		return a >= b ? 1 : -1;
	}
    /// <summary>
    /// Orders servers by descending id: ids 3, 7, 5 become 7, 5, 3, so the entry ShowServer
    /// preselects has the highest id in its zone.
    /// </summary>
    int ComparServerInfo(com.game.proto.ServerInfo left, com.game.proto.ServerInfo right) {
        return left.id >= right.id ? -1 : 1;
    }

    /// <summary>
    /// Sorts each zone's list in place inside GameApp.ServerList, so the new order stays for any
    /// other reader of those lists.
    /// </summary>
    public void SortServerInfo()
    {
        foreach (int zoneId in UnitySingleton<GameApp>.Instance.ServerList.Keys)
        {
            UnitySingleton<GameApp>.Instance.ServerList[zoneId].Sort(ComparServerInfo);
        }
    }

    /// <summary>
    /// Set by Show and cleared by Hide; read through IsShow.
    /// </summary>
    bool ishow = false;
    public override void Show()
    {
        ishow = true;
        // Copied from the dictionary keys on each Show, so zones added since the last Show are
        // picked up.
        keys = new List<int>(UnitySingleton<GameApp>.Instance.ServerList.Keys);
        keys.Sort(ComperZoneInex);      
        base.Show();
        // Init runs after base.Show and before every step below that uses the looked-up objects.
        Init();
        //将没组服务器号从大到小排序
        SortServerInfo();
        // ShowBigServer must come before ShowLastZone. It fills lastServerInfoList, and when that
        // list is not empty ShowLastZone replaces the lower grid that ShowBigServer's own
        // ShowServer call built.
        ShowBigServer();
        ShowLastZone();       
        bigZoneTable.repositionNow = true;
        smallZoneTable.repositionNow = true;
        // Starts the timeout that Btn_EnterServer checks.
        TokenTime = DateTime.Now.Ticks;
    }

    void ShowBigServer()
    {
        // All per-show lists are recreated here, and CleanBigGridInfo removes the previous zone
        // items before new ones are added.
        lastServerInfoList = new List<com.game.proto.ServerInfo>();
        this.RecommendServer = new com.game.proto.ServerInfo[3];
        CleanBigGridInfo();
        bigServerObjs = new List<GameObject>();
        foreach (int zoneinex in keys)
        {

            for (int i = 0; i < UnitySingleton<GameApp>.Instance.ServerList[zoneinex].Count; i++)
            {
                com.game.proto.ServerInfo item = UnitySingleton<GameApp>.Instance.ServerList[zoneinex][i];
                // A server whose id is at position j of the recommended list goes into slot j;
                // only positions 0 to 2 have labels, and later positions are skipped.
                List<int> lst = UnitySingleton<GameApp>.Instance.Gameconfigure.recommendServer.GetRecommendServerList();
                for (int j = 0; j < lst.Count; j++)
                {
                    if (lst[j] == item.id)
                    {
                        switch (j)
                        {
                            case 0:
                                label_serverName0.text = item.name;
                                break;

                            case 1:
                                label_serverName1.text = item.name;
                                break;

                            case 2:
                                label_serverName2.text = item.name;
                                break;
                        }

                        if (j < RecommendServer.Length)
                        {
                            RecommendServer[j] = item;
                        }
                    }
                }

                // A zone item is made for the first server of each zone, and is named after the
                // zone's position in keys, so a zone with no servers gets no item.
                if (i == 0)
                {

                    GameObject bigMax = GameObject.Instantiate(MaxZone) as GameObject;
                    // The name carries the zone's index in keys; the third zone becomes
                    // BigServer2, and Onclick parses that number back.
                    bigMax.transform.name = "BigServer" + keys.IndexOf(zoneinex).ToString();
                    bigMax.transform.parent = bigZoneTable.transform;
                    bigMax.transform.localScale = Vector3.one;
                    bigMax.transform.localPosition = Vector3.zero;
                    bigMax.transform.FindChild("label_setver").GetComponent<UILabel>().text = item.zonename;
                    bigMax.SetActive(true);
                    bigServerObjs.Add(bigMax);
                }
                else
                {
                    continue;
                }
            }
        }
        // Previously used servers are resolved only after the zone items exist, through GameApp's
        // lookup by server id.
        LoadLastServer();
        bigZoneTable.repositionNow = true;
        if (bigZoneTable.transform.childCount > 0)
        {
            // BigServer0 exists only when the first zone in keys has servers; then its item is
            // toggled on and its servers fill the lower grid, otherwise no zone is preselected.
            if (bigZoneTable.transform.FindChild("BigServer0") != null)
            {
                bigServerObjs[0].GetComponent<UIToggle>().value = true;
                ShowServer(keys[0]);
            }



        }
    }

    /// <summary>
    /// 显示之前登录过的服务器
    /// </summary>
    void ShowLastZone()
    {
        // With no stored servers the lower grid keeps what ShowServer put there.
        if (lastServerInfoList.Count <= 0)
        {
            return;
        }
        LastloginedBigObj.GetComponent<UIToggle>().value = true;
        CleanSmallGridInfo();
        // The last stored entry is the one toggled on and made GameApp.ChoseServerInfo; with two
        // entries, index 1 is selected.
        int index = lastServerInfoList.Count-1;
        for (int i = 0; i < lastServerInfoList.Count; i++)
        {
            com.game.proto.ServerInfo item = lastServerInfoList[i];
            ItemServerzone mini = GameObject.Instantiate(itemServerZone) as ItemServerzone;
            mini.transform.name = "server0" + i;
            mini.InitBase(item);
            mini.transform.parent = smallZoneTable.transform;
            mini.transform.localPosition = Vector3.zero;
            mini.transform.localScale = Vector3.one;
            if (index == i)
            {
                mini.transform.GetComponent<UIToggle>().value = true;
                UnitySingleton<GameApp>.Instance.ChoseServerInfo = item;
            }
        }
        smallZoneTable.repositionNow = true;
    }

    /// <summary>
    /// 加载之前存储的服务器信息
    /// </summary>
    void LoadLastServer()
    {
       
        // Stored entries are read for CurUserID; without a record lastServerInfoList stays empty.
        LastServerToken lastServerToken = LocalSetting.GetlastServerToken(UnitySingleton<GameApp>.Instance.CurUserID);
        if (lastServerToken == null)
        {
            return;
        }
        Pelnoza_ActiveLogic.LastServerToken lastServerTokenTable = lastServerToken;
        for (int i = 0; i < lastServerTokenTable.latSmallServerList.Count; i++)
        {
            // Entries whose server id GameApp cannot resolve are dropped, so servers missing from
            // the current list are not shown.
            if (UnitySingleton<GameApp>.Instance.CompareHasServerID(lastServerTokenTable.latSmallServerList[i].ServerID) != null)
            {
                lastServerInfoList.Add(UnitySingleton<GameApp>.Instance.CompareHasServerID(lastServerTokenTable.latSmallServerList[i].ServerID));
            }
        }
    }

    public override void Hide()
    {
        ishow = false;
        base.Hide();

    }


    /// <summary>
    /// Rebuilds the lower grid from one zone's servers, in the descending-id order set by
    /// SortServerInfo, and makes the first one the chosen server. An unknown zone id leaves the
    /// grid empty and the previous choice untouched.
    /// </summary>
    void ShowServer(int maxid)
    {
        CleanSmallGridInfo();

        if (UnitySingleton<GameApp>.Instance.ServerList.ContainsKey(maxid))
        {
            for (int i = 0; i < UnitySingleton<GameApp>.Instance.ServerList[maxid].Count; i++)
            {

                com.game.proto.ServerInfo item = UnitySingleton<GameApp>.Instance.ServerList[maxid][i];
                ItemServerzone mini = GameObject.Instantiate(itemServerZone) as ItemServerzone;
                mini.InitBase(item);
                mini.transform.parent = smallZoneTable.transform;
                mini.transform.localPosition = Vector3.zero;
                mini.transform.localScale = Vector3.one;
                if (i == 0)
                {
                    mini.transform.GetComponent<UIToggle>().value = true;
                    UnitySingleton<GameApp>.Instance.ChoseServerInfo = item;
                }


            }
            smallZoneTable.repositionNow = true;
            // Springing back to the position captured in Init moves the lower panel to its
            // starting position for the new list.
            smallSprPos.target = smallVec;
            smallSprPos.enabled = true;
		


        }
    }


    /// <summary>
    /// Only OK on tip 720285, the one Btn_EnterServer raises from its version check, acts: it opens
    /// the DUrl link and quits the application, and an empty link leaves the application running.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        base.OnMessageBox(index, btnType);
        string webUrl = string.Empty;
        switch (btnType)
        {         
            case EBtnType.Unknow:
                break;
            case EBtnType.OK:
                {
                    if (index == 720285)
                    {
                       webUrl =  UnitySingleton<GameApp>.Instance.Gameconfigure.RUrl.DUrl;
                        if (string.IsNullOrEmpty(webUrl))
                        {
                            return;
                        }
                        Application.OpenURL(webUrl);
                        Application.Quit();
                    }
                }
                break;
            case EBtnType.Cancel:
                break;
            case EBtnType.Close:
                break;
        }
    }

	/// <summary>
	/// Only clicks are handled; other events are ignored.
	/// </summary>
	public override void OnUIEvent (string name, EUIEvent envent)
	{
		switch (envent) {
		case EUIEvent.OnClick:
			Onclick (name);
			break;
		}
	}

    public bool IsShow()
    {
        return ishow;
    }

    #region 清理当前服务器列表
    /// <summary>
    /// 清理当前服务器列表
    /// </summary>
    void CleanBigGridInfo()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop;
        // DetachChildren then removes the objects from the grid at once, so a reposition in the
        // same frame does not count them.
        for (int i = 0; i < bigZoneTable.transform.childCount; i++)
        {
            GameObject.DestroyObject(bigZoneTable.GetChild(i).gameObject);                   
        }
        bigZoneTable.transform.DetachChildren();
    }

    /// <summary>
    /// Same pattern as CleanBigGridInfo, for the lower grid.
    /// </summary>
    void CleanSmallGridInfo()
    {
        for (int i = 0; i < smallZoneTable.transform.childCount; i++)
        {
            GameObject.DestroyObject(smallZoneTable.GetChild(i).gameObject);                    
        }
        smallZoneTable.transform.DetachChildren();
    }
    #endregion

    #region 点击方法
    /// <summary>
    /// Handles fixed button names in the switch, then checks every name for the BigServer prefix,
    /// so zone clicks are handled after the switch.
    /// </summary>
    void Onclick(string name)
    {
        switch (name)
        {
            case "Btn_cReturn":
                {
                    //每次返回清理掉数据
                    CleanBigGridInfo();
                    CleanSmallGridInfo();
                    // Leaving closes the network link, clears GameApp's server info, returns to
                    // the login UI and logs out of the SDK.
                    UnitySingleton<NetManager>.Instance.Quit();
                    UnitySingleton<GameApp>.Instance.ClearServerInfo();
                    UnitySingleton<UIManager>.Instance.ShowLogin();
                    UnitySingleton<AllSDKManager>.Instance.LoginOut();
                    
                    
                }
                break;
            case "Item_LastZone0":
                {
                    // Each slot reads RecommendServer, so it passes whatever ShowBigServer matched
                    // for that position, including null when nothing matched.
                    UnitySingleton<GameApp>.Instance.SetChoseServerInfo(this.RecommendServer[0]);
                   
                }
                break;

            case "Item_LastZone1":
                {
                    UnitySingleton<GameApp>.Instance.SetChoseServerInfo(this.RecommendServer[1]);
                }
                break;

            case "Item_LastZone2":
                {
                    UnitySingleton<GameApp>.Instance.SetChoseServerInfo(this.RecommendServer[2]);
                }
                break;
            case "Btn_EnterServer":
                {
                    // CreateDropPool runs on every press, before any of the checks.
                    UnitySingleton<GoodsManager>.Instance.CreateDropPool();
                    if (UnitySingleton<GameApp>.Instance.ChoseServerInfo != null)
                    {
                        // Only the first failing check shows a tip. The version check is skipped
                        // when bLNet is true or the version equals one of the two listed strings;
                        // state -1 is checked next, then state 2, then the timeout.
                        if ((!UnitySingleton<GameApp>.Instance.ChoseServerInfo.version.Equals("32569")) &&(!UnitySingleton<GameApp>.Instance.bLNet )&& (!UnitySingleton<GameApp>.Instance.ChoseServerInfo.version.Equals("-1")))
                        {
                            UnitySingleton<UIManager>.Instance.CreateTip(false, 720285, UnitySingleton<DataManager>.Instance.GetString(720285), this);
                        }
                        else if (UnitySingleton<GameApp>.Instance.ChoseServerInfo.state == -1)
                        {//判断服务器的状态是否维护
                            UnitySingleton<UIManager>.Instance.CreateTip(true, 720225);
                        }
                        else if (UnitySingleton<GameApp>.Instance.ChoseServerInfo.state == 2)
                        {//判断服务器开启时间
                            UnitySingleton<UIManager>.Instance.CreateTip(true, 720235);
                        }
                        else if ((DateTime.Now.Ticks - TokenTime) / 10000 > 300000)
                        {
                        UnitySingleton<UIManager>.Instance.CreateTip(true, 700270);
                       }
                        else
                        {
                            UnitySingleton<UIManager>.Instance.ShowServerWait(true);
                            // The stored address goes through Helper.WWWToIP before the connection
                            // is opened with the user's token, id and name.
                            UnitySingleton<NetManager>.Instance.OnGameServerInfo(Helper.WWWToIP(UnitySingleton<GameApp>.Instance.ChoseServerInfo.ip.ToString()),
                                                                                 UnitySingleton<GameApp>.Instance.ChoseServerInfo.port, 
                                                                                 UnitySingleton<GameApp>.Instance.CurUserToken,
                                                                                 UnitySingleton<GameApp>.Instance.CurUserID,
                                                                                 UnitySingleton<GameApp>.Instance.CurUserName);
                            //将服务器信息
                            LocalSetting.AddLastServerInfo(UnitySingleton<GameApp>.Instance.CurUserID, MySingleton<Helper>.Instance.ChangeServerToXml(UnitySingleton< GameApp>.Instance.ChoseServerInfo));
                            // The chosen server has just been stored under CurUserID, the same id
                            // LoadLastServer passes to LocalSetting; ZoneID takes the SDK platform
                            // id and ServerUseID the server's zoneid.
                            UnitySingleton<NetManager>.Instance.ZoneID = UnitySingleton<AllSDKManager>.Instance.GetPlatFormID();
                            UnitySingleton<NetManager>.Instance.ServerUseID = UnitySingleton<GameApp>.Instance.ChoseServerInfo.zoneid;
                       
                        }

                   
                    }
                    else
                    {
                        // Pressing enter with nothing chosen only shows tip 700298.
                        UnitySingleton<UIManager>.Instance.CreateTip(true, 700298);
                    }
                }

                break;

            case "Item_Lastlogined":
                {
                    CleanSmallGridInfo();
                    ShowLastZone();
                }
                break;

        }

        // Any clicked name containing BigServer is parsed: BigServer2 becomes 2 and shows the
        // servers of keys[2], while a remainder that is not a number is ignored.
        if (name.IndexOf("BigServer") != -1)
        {
            name = name.Replace("BigServer", string.Empty);
            if (int.TryParse(name, out CurMaxIndex))
            {
              
           ShowServer(keys[CurMaxIndex]);
            }
        }
    }

   long countTime = 0;
    /// <summary>
    /// Downloads q_chargemoney.xml from the configured resource URL through a no-cache URL and
    /// rebuilds DataManager's charge tables from it; with no Gameconfigure the URL is empty.
    /// </summary>
    System.Collections.IEnumerator LoadGameConfigure()
    {
        string strurl = string.Empty;
        if (UnitySingleton<GameApp>.Instance.Gameconfigure != null)
        {
            strurl = UnitySingleton<GameApp>.Instance.Gameconfigure.RUrl.Url + "q_chargemoney.xml";
        }
        WWW _www = new WWW(Helper.GetNoCacheURL(strurl));
                            
      ChargemoneyManager getuselight = new ChargemoneyManager();
        yield return _www;
        // The flag is cleared as soon as the download finishes, whether or not it failed.
        UnitySingleton<DataManager>.Instance.isDeserializeActiveDates = false;
        countTime = DateTime.Now.Ticks / 10000 - countTime;
       Helper.LogError.Invoke("读运营活动表表消耗时间:" + countTime);
              
        // On a download error the existing tables are kept, since clearing happens only after this
        // check.
        if (_www.error != null)
        {          
            Helper.LogError.Invoke(_www.error);
            yield break;
        }

       
       
        getuselight = MyXML.LoadXml<ChargemoneyManager>(_www.bytes);
        _www = null;
       

        UnitySingleton<DataManager>.Instance.ChargemoneyTable.Clear();
        UnitySingleton<DataManager>.Instance.ChargemoneyOralTable.Clear();

       
        // The highest type decides how many dictionaries each table gets: types 1, 3 and 2 give
        // three, and type t is stored at index t - 1.
        int num = getuselight.ChargemoneyList.Count;
        int max = 0;
        for (int i = 0; i < num; i++)
        {
            if (max < getuselight.ChargemoneyList[i].type)
            {
                max = getuselight.ChargemoneyList[i].type;
                 
            }
       
        }
        
        for (int i = 0; i < max; i++)
        {
            UnitySingleton<DataManager>.Instance.ChargemoneyTable.Add(new Dictionary<int, Chargemoney>()); 
            UnitySingleton<DataManager>.Instance.ChargemoneyOralTable.Add(new Dictionary<int, Chargemoney>()); 
                
        }

        max = UnitySingleton<DataManager>.Instance.ChargemoneyTable.Count;
        for (int i = 0; i < num; i++)
        {           
            // An entry whose ID repeats within one type replaces the earlier one.
            if (getuselight.ChargemoneyList[i].type <= max)
            {
                if (UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[getuselight.ChargemoneyList[i].type - 1].ContainsKey(getuselight.ChargemoneyList[i].ID))
                {
                    UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[getuselight.ChargemoneyList[i].type - 1][getuselight.ChargemoneyList[i].ID] = getuselight.ChargemoneyList[i];
                }
                else
                {
                    UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[getuselight.ChargemoneyList[i].type - 1].Add(getuselight.ChargemoneyList[i].ID, getuselight.ChargemoneyList[i]);
                }
              
            }
          
        }

    }
    #endregion

   
}
