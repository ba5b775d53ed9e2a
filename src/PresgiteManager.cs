/*
 * Runs a reputation window with two parts: a list of reputation rows, and a grid of NPC buttons
 * for the selected row. Show calls InitCompent, which caches child widgets and the
 * ReputationDateXML entries from DataManager. SetPreData writes server values into those entries
 * and then fills or clones one Presgtte_obj row for each entry. Clicking a row stores it in nobj
 * and its map in mapid, and NpcBtnShow rebuilds the buttons from its NpcList; new buttons are
 * cloned only after FirstIncrete has set FirstInsta. Clicking a button's name asks the main player
 * to find that role, and clicking its fly icon sends a teleport request.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game.proto;

public class PresgiteManager : UIWindow
{
    UILabel xfjlabel = null;


    /// <summary>
    /// Template row, found under PresPanel; InitData clones it for each reputation entry.
    /// </summary>
    private Transform obj;

    private GameObject PresSliderGrid;

    /// <summary>
    /// Parent of the NPC buttons; its children are renamed to "WayBtnItem" plus the NPC name, and
    /// click handling later reads that name back.
    /// </summary>
    private GameObject GridTable;

    private UIGrid GridTable_Grid;

    bool bInit = false;

    private UILabel Pre_Intro;

    private UILabel Namelab;

    private GameObject WayBtn;

    private UILabel Wayname;

    /// <summary>
    /// Set by the first FirstIncrete call; until then NpcBtnShow never clones buttons and only
    /// reuses existing children.
    /// </summary>
    bool FirstInsta = false;

    /// <summary>
    /// Reputation entries from DataManager; entry 0 supplies the default name, intro and NPC
    /// buttons.
    /// </summary>
    public List<ReputationItem> ReputationDateXML;

    /// <summary>
    /// Row last clicked; NpcBtnShow reads its NpcList, so it must be set before that call.
    /// </summary>
    Presgtte_obj nobj;

    /// <summary>
    /// Map sent in the fly request; set from the clicked row or from entry 0 in FirstIncrete, and
    /// zeroed after each fly.
    /// </summary>
    int mapid;


    /// <summary>
    /// Runs once per window, so later Show calls keep the cached references. ReputationDateXML must
    /// hold at least one entry, because the labels start from entry 0.
    /// </summary>
    private void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;          
        ReputationDateXML = UnitySingleton<DataManager>.Instance.ReputationDateXML;

        obj = this.transform.FindChild("PresPanel/Obj");

        PresSliderGrid = this.transform.FindChild("PresPanel/PresSliderGrid").gameObject;

        GridTable = this.transform.FindChild("WayFind/WayPanel/GridTable").gameObject;
        GridTable_Grid = GridTable.GetComponent<UIGrid>();

        Pre_Intro = this.transform.FindChild("Pre_Introduce/Introduce/Pre_Intro").GetComponent<UILabel>();
        Pre_Intro.text = UnitySingleton<DataManager>.Instance.GetString(ReputationDateXML[0].re_introduce);

        Namelab = this.transform.FindChild("Pre_Introduce/Pres_name/Namelab").GetComponent<UILabel>();
        Namelab.text = UnitySingleton<DataManager>.Instance.GetString(ReputationDateXML[0].re_name);

        WayBtn = this.transform.FindChild("WayFind/WayPanel/WayBtn").gameObject;
        Wayname = WayBtn.transform.FindChild("Wayname").GetComponent<UILabel>();

    }

    /// <summary>
    /// Only the current reputation is reset, so entries missing from the next server list show 0.
    /// Their goods and grade fields keep their previous values.
    /// </summary>
    private void CleanReData()
    {
        for (int i = 0; i < ReputationDateXML.Count; i++)
        {
            ReputationDateXML[i].re_nowReputation = 0;
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:       //点击

                OnClick(name);
                break;
        }
    }





    /// <summary>
    /// Looks up the NPC by name and returns without sending if none is found. NPCType 3 maps to
    /// targetType 2 and NPCType 2 maps to targetType 1; any other type leaves targetType at its
    /// default.
    /// </summary>
    private void mapfly(string Monster_name)//地图传送
    {
        ReqUseFlyMessage fly = new ReqUseFlyMessage();
        MonsterBase mon = UnitySingleton<DataManager>.Instance.GetMonster(Monster_name);
        if (mon == null)
            return;
        fly.targetID = (int)mon.Index;

        if (mon.NPCType == 3)
        {
            fly.targetType = 2;
        }
        else if (mon.NPCType == 2)
        {
            fly.targetType = 1;
        }
        // Uses whatever map is current when the click arrives; the caller clears it afterwards.
        fly.mapId = mapid;

        fly.costType = 3;//传送付费类型
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(fly, (int)fly.msgID));
    }

    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        if (obj.name.StartsWith("PrestigeItem") == true)
        {
            //点击声望条 
            nobj = obj.transform.GetComponent<Presgtte_obj>();
            Namelab.text = UnitySingleton<DataManager>.Instance.GetString(nobj.mitem.re_name);
            Pre_Intro.text = UnitySingleton<DataManager>.Instance.GetString(nobj.mitem.re_introduce);
            mapid = nobj.mitem.re_mapid;

            NpcBtnShow();

        }

        // The fly icon's parent is a button named by NpcBtnShow or FirstIncrete. For example, a
        // parent named "WayBtnItemGuard" yields the lookup name "Guard".
        if (obj.name.StartsWith("IconFly") == true && obj.transform.parent.name.StartsWith("WayBtnItem"))
        {
            //点击传送
            string Npc_Name = obj.transform.parent.name.Replace("WayBtnItem", string.Empty);

            mapfly(Npc_Name);
            // Cleared so a later fly needs a fresh row click or FirstIncrete to set the map again.
            mapid = 0;//清零

        }
    }

    /// <summary>
    /// Makes the GridTable children match nobj.mitem.NpcList. For example, with 5 children and 3
    /// NPCs, children 3 and 4 are hidden and children 0 to 2 are relabelled. With 2 children and 4
    /// NPCs, children 0 and 1 are relabelled and clones are made for NPCs 2 and 3.
    /// </summary>
    public void NpcBtnShow()
    {
       

        // Covers the case where children are equal to or more than the NPCs; the block at 165
        // covers fewer, so only one of the two blocks runs.
        if (GridTable.transform.childCount > nobj.mitem.NpcList.Count || GridTable.transform.childCount == nobj.mitem.NpcList.Count)
        {//点击具有NPC信息的提升条隐藏掉不相对应的GridTable下的信息按钮
            for (int i = nobj.mitem.NpcList.Count; i < GridTable.transform.childCount; i++)
            {

                GridTable.transform.GetChild(i).gameObject.SetActive(false);
                Helper.LogError("多余的子物体取消显示");
            }

            for (int i = 0; i < nobj.mitem.NpcList.Count; i++)
            {

                MonsterBase mon = UnitySingleton<DataManager>.Instance.GetMonster(nobj.mitem.NpcList[i]);

                // A child is re-shown only when its NPC has a name; otherwise it keeps its earlier
                // active state but is still renamed and relabelled.
                if (mon.Name != null)
                {
                    GridTable.transform.GetChild(i).gameObject.SetActive(true);
                }

                GridTable.transform.GetChild(i).name = "WayBtnItem" + mon.Name;
                GridTable.transform.GetChild(i).GetComponentInChildren<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(mon.nDisName);

            }

        }

        if (GridTable.transform.childCount < nobj.mitem.NpcList.Count)
        {
            if(GridTable.transform.childCount!=0)
            {
                for(int q = 0; q< GridTable.transform.childCount;q++)
                {
                    MonsterBase mon = UnitySingleton<DataManager>.Instance.GetMonster(nobj.mitem.NpcList[q]);

                    GridTable.transform.GetChild(q).gameObject.SetActive(true);
                    GridTable.transform.GetChild(q).gameObject.name = "WayBtnItem" + mon.Name;
                    GridTable.transform.GetChild(q).GetComponentInChildren<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(mon.nDisName);
                }
                    
                
            }

            if (FirstInsta == true)
            {
                // The child count is read once before cloning, because childCount grows as clones
                // are parented; clones take the characters from that index onwards.
                int start = GridTable.transform.childCount;
                for (int l = start; l < nobj.mitem.NpcList.Count; l++)
                {
                    if (WayBtn != null)
                    {
                        GameObject clone = GameObject.Instantiate(WayBtn.gameObject) as GameObject;

                        // Dragging is turned off for lists of 1 to 6 NPCs; longer lists keep
                        // dragging enabled.
                        if (0 < nobj.mitem.NpcList.Count && nobj.mitem.NpcList.Count <= 6)
                        {
                            clone.GetComponent<UIDragObject>().enabled = false;
                        } 

                        PresgeteWaybtn item = clone.transform.GetComponent<PresgeteWaybtn>();
                        MonsterBase mon = UnitySingleton<DataManager>.Instance.GetMonster(nobj.mitem.NpcList[l]);

                        if (UnitySingleton<DataManager>.Instance.GetMonster(nobj.mitem.NpcList[l]).Name != null)
                        {
                            clone.name = "WayBtnItem" + mon.Name;
                        }
                        else
                        {
                            
                            // With no NPC name, the clone falls back to its list index, such as
                            // "WayBtnItem4".
                            clone.name = "WayBtnItem" + l;
                        }

                        

                        // Parenting comes first, so the local position and scale below are set
                        // relative to the grid.
                        clone.transform.parent =  GridTable.transform;
                        clone.transform.localPosition = Vector3.zero;
                        clone.transform.localScale = Vector3.one;
                        clone.SetActive(true);
                        item.SetWayName(UnitySingleton<DataManager>.Instance.GetString( mon.nDisName));

                        // Makes the UIGrid lay out its children again on its next update, which
                        // places the zeroed clones.
                        GridTable_Grid.repositionNow = true;

                        Helper.LogError("实例化新的子物体");
                    }

                }
            }
        }
        
    }

    //第一次生成信息button
    public void FirstIncrete()
    {
        // Shows the NPC buttons for entry 0 and sets mapid from it on every call. The first call
        // clones one button per NPC. Later calls re-show and relabel the first PreNum children
        // without hiding any extra children.
        int PreNum = ReputationDateXML[0].NpcList.Count;
        mapid = ReputationDateXML[0].re_mapid;
        if (FirstInsta == false)
        {
            FirstInsta = true;




            //生成显示NPC下方的按钮
            for (int i = 0; i < PreNum; i++)
            {
                if (WayBtn != null)
                {
                    GameObject clone = GameObject.Instantiate(WayBtn.gameObject) as GameObject;

                    if(0<PreNum&&PreNum<=6)
                    {
                        clone.GetComponent<UIDragObject>().enabled = false;
                    }

                    PresgeteWaybtn item = clone.transform.GetComponent<PresgeteWaybtn>();



                    if (UnitySingleton<DataManager>.Instance.GetMonster(ReputationDateXML[0].NpcList[i]).Name != null)
                    {
                        clone.name = "WayBtnItem" + UnitySingleton<DataManager>.Instance.GetMonster(ReputationDateXML[0].NpcList[i]).Name ;
                    }
                    else
                    {
                        clone.name = "WayBtnItem" + i;
                    }

                    clone.transform.parent = GridTable.transform;
                    clone.transform.localPosition = Vector3.zero;
                    clone.transform.localScale = Vector3.one;
                    clone.SetActive(true);
                    item.SetWayName( UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.GetMonster(ReputationDateXML[0].NpcList[i]).nDisName));

                    GridTable_Grid.repositionNow = true;
                }
            }
        }
        else
        {
            // These later calls index children 0 to PreNum-1, so the grid must already hold at
            // least that many.
            for (int k = 0; k < PreNum; k++)
            {
                int index = ReputationDateXML[0].NpcList[k];
                MonsterBase mon = UnitySingleton<DataManager>.Instance.GetMonster(index);

                GridTable.transform.GetChild(k).gameObject.SetActive(true);
                GridTable.transform.GetChild(k).gameObject.name = "WayBtnItem" + mon.Name;
                GridTable.transform.GetChild(k).GetComponentInChildren<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(mon.nDisName);

            }
        }
    }

    void OnClick(string name)
    {
        if (name.StartsWith("WayBtnItem") == true)
        {
            // The prefix is stripped to leave the NPC name stored by NpcBtnShow or FirstIncrete.
            string modelname = name.Replace("WayBtnItem", string.Empty);
            Vector3 pos = Vector3.zero;

            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindRole(modelname, out pos);
        }
    }


    /// <summary>
    /// InitCompent must run before SetPreData can be used, since InitData needs PresSliderGrid and
    /// ReputationDateXML.
    /// </summary>
    public override void Show()
    {
        InitCompent();
        base.Show();     
    }

    public void SetPreData(List<ReputationInfo> reputationList)
    {
        InitData(reputationList);
    }

    public override void Hide()
    {

        base.Hide();
    }

    /// <summary>
    /// Server entries are matched to local ones by re_id == rid; unmatched entries are skipped, and
    /// if two match, the later one wins. When the row count equals the entry count, each row is
    /// refreshed. When there are fewer rows, one clone is made for every entry from index 0, added
    /// next to any existing rows. When there are more rows, no row is updated.
    /// </summary>
    private void InitData(List<ReputationInfo> reputationList)
    {
        CleanReData();

        for (int i = 0; i < reputationList.Count; i++)
        {
            for (int j = 0; j < ReputationDateXML.Count; j++)
            {
                if (ReputationDateXML[j].re_id == reputationList[i].rid)
                {
                    ReputationDateXML[j].re_goods = reputationList[i].goodsid;
                    ReputationDateXML[j].re_nowReputation = reputationList[i].goodsnum;
                    ReputationDateXML[j].reputDesc = reputationList[i].indexid;
                }
            }
        }

        if (PresSliderGrid.transform.childCount == ReputationDateXML.Count)
        {
            for (int j = 0; j < ReputationDateXML.Count; j++)
            {
                Presgtte_obj item = PresSliderGrid.transform.GetChild(j).transform.GetComponent<Presgtte_obj>();
                item.GetPreInformation(ReputationDateXML[j]);
            }
        }

        if (PresSliderGrid.transform.childCount < ReputationDateXML.Count && obj != null)
        {

            for (int i = 0; i < ReputationDateXML.Count; i++)
            {
                if (obj != null)
                {
                    GameObject clone = GameObject.Instantiate(obj.gameObject) as GameObject;

                    // Dragging is turned off when there are 1 to 8 entries.
                    if (0<ReputationDateXML.Count&&ReputationDateXML.Count<=8)
                    {
                        clone.GetComponent<UIDragObject>().enabled = false;
                    }

                    // For example, i=3 gives "PrestigeItem03" and i=12 gives "PrestigeItem012".
                    // The prefix matches the row check in OnUIEvent.
                    clone.name = "PrestigeItem0"+i;
                    clone.transform.parent = PresSliderGrid.transform;
                    clone.transform.localPosition = Vector3.zero;
                    clone.transform.localScale = Vector3.one;
                    clone.SetActive(true);
                    Presgtte_obj Reitem = clone.transform.GetComponent<Presgtte_obj>();
                    Reitem.GetPreInformation(ReputationDateXML[i]);

                }

            }
        }
    }
}
