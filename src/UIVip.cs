/*
 * Shows the VIP levels as a scrolling grid with one cloned entry per configured VIP level, tracks
 * which entry is centered, and lets the player claim that level's reward. Show finds the child
 * widgets once, builds or refreshes the entries from DataManager's VIP config, and loads the
 * background texture if it is not set. The centered entry's name suffix sets CurLevel, and the
 * claim button and goods-tip handlers use CurLevel as a one-based index into ItemList. SetExpInfo
 * takes a server VIP info message, fills the recharge progress bar and marks claimed rewards.
 * VipLevelItem fills one entry's reward slots and privilege text from a VipInfo, and
 * RewareGoodsItem drives one reward slot.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game;
public class UIVip : UIWindow
{
    UILabel CostLabel;
    int curlevel;
    /// <summary>
    /// The setter also writes the Level1 label, so Level1 must be found before the first
    /// assignment.
    /// </summary>
    int CurLevel
    {
        get { return curlevel; }
        set
        {
            curlevel = value;
            Level1.text = curlevel.ToString();
        }
    }
    UILabel NumLabel;
    UISlider CostSlider;
    UILabel Level1;
    UICenterOnChild CenterChild;
    GameObject Panel;
    UIGrid Grid;
    GameObject Obj;
    /// <summary>
    /// bInit stops the widget lookup from running twice; bInitdata stops the entries from being
    /// cloned more than once.
    /// </summary>
    bool bInit = false;
    bool bInitdata = false;
    string vipGoodsByActor;
    UITexture m_Bg2;
    /// <summary>
    /// Entry i is built from VipList[i] and is named from i, so ItemList[CurLevel - 1] is the
    /// centered entry.
    /// </summary>
    List<VipLevelItem> ItemList = new List<VipLevelItem>();
    /// <summary>
    /// Level1 is found before CurLevel = 1 runs, because the setter writes to it.
    /// </summary>
    private void InitCompent()
    {
        if(!bInit)
        {
            bInit = true;
            CostLabel = transform.FindChild("Label").GetComponent<UILabel>();
            NumLabel = transform.FindChild("NumLabel").GetComponent<UILabel>();
            CostSlider = transform.FindChild("ExpSlider").GetComponent<UISlider>();
            Panel = transform.FindChild("Panel").gameObject;
            Grid = Panel.transform.FindChild("Grid").GetComponent<UIGrid>();
            Obj = Grid.transform.FindChild("LevelItem").gameObject;
            CenterChild = Grid.transform.GetComponent<UICenterOnChild>();
            Level1 = transform.FindChild("LevelSp1").GetComponent<UILabel>();
			m_Bg2 = transform.FindChild("Frame/Bg2").GetComponent<UITexture>();
            CenterChild.onCenter = OnCenter;
            // The LevelItem template stays hidden so that only its clones appear in the grid.
            Obj.SetActive(false);
            CurLevel = 1;
        }
    }
    float Panel_x;
    /// <summary>
    /// The first call clones the template once per configured VIP level. Later calls re-run Init on
    /// the existing clones, which re-reads the player's occupation and rewrites slots and text.
    /// </summary>
    private void InitData()
    {
        if (!bInitdata) 
        {
            bInitdata = true;
            for (int i = 0; i < DataManager.Instance.VipConfigerInfo.VipList.Count;i++ )
            {
                GameObject Child = (GameObject)GameObject.Instantiate(Obj);
                Child.transform.parent = Grid.transform;
                // OnCenter parses this index back, and the refresh branch finds the clone by it,
                // so both places must build the name with the same Helper.IntToString(i, 2) call.
                Child.name = "LevelItem" + Helper.IntToString(i,2);
                Child.transform.localPosition = Vector3.zero;
                Child.transform.localScale = Vector3.one;
                Child.SetActive(true);
                VipLevelItem Item = new VipLevelItem();
                Item.Init(Child, DataManager.Instance.VipConfigerInfo.VipList[i]);
                // Every entry starts as unclaimed; SetExpInfo marks claimed levels later.
                Item.SetBtnLabel(false);
                ItemList.Add(Item);
            }
        }
        else
        {
            // Entries are refreshed only while their count still matches the config; otherwise
            // they are left as they are.
            if (ItemList.Count > 0 && ItemList.Count == DataManager.Instance.VipConfigerInfo.VipList.Count)
            {
                for (int i = 0; i < ItemList.Count; i++)
                {
                    GameObject Child = Grid.transform.FindChild("LevelItem" + Helper.IntToString(i, 2)).gameObject;
                    ItemList[i].Init(Child, DataManager.Instance.VipConfigerInfo.VipList[i]);
                }
            }
        }
    }
    /// <summary>
    /// If the suffix after "LevelItem" parses as 3, CurLevel becomes 4. The template's own name
    /// leaves an empty suffix, the parse fails, and CurLevel stays the same.
    /// </summary>
    private void OnCenter(GameObject Obj)
    {
        if (Obj != null)
        {
            int index = 0;
            if (int.TryParse(Obj.name.Replace("LevelItem",string.Empty),out index))
            {
                CurLevel = index+1;
            }
        }
    }
    /// <summary>
    /// Widgets must exist before entries are built. repositionNow makes the grid lay out its
    /// children again, which picks up new clones.
    /// </summary>
    public override void Show()
    {
        InitCompent();
        base.Show();
        InitData();
        Grid.GetComponent<UIGrid>().repositionNow = true;
		if(m_Bg2.mainTexture == null)
		{
			StartCoroutine(Helper.SetTexture("Vip_flag", m_Bg2));
		}
    }
    public override void Hide()
    {
        base.Hide();
    }
    /// <summary>
    /// Destroys every grid child except the template, which is kept so it can still be cloned.
    /// </summary>
    private void DestoryChild()
    {
        int Childcount = Grid.transform.childCount;
        for(int i=0;i<Childcount;i++)
        {
            if(Grid.transform.GetChild(i).name != "LevelItem")
            {
                Destroy(Grid.transform.GetChild(i).gameObject);
            }
        }
    }
    /// <summary>
    /// Only clicks on named widgets are handled here, and they go to ClickGoods.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    ClickGoods(name);
                }
                break;
        }
    }
    /// <summary>
    /// Reward slots are named "GoodsItem" plus the slot number. The number picks the slot, and the
    /// goods id comes from the vipGoodsId component that RewareGoodsItem.SetInfo filled. The
    /// CurLevel check keeps the index inside ItemList.
    /// </summary>
    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        base.OnUIEvent(obj, envent);
        if (obj.transform.name.StartsWith("GoodsItem"))
        {
            int index = 0;
            if (int.TryParse((obj.transform).name.Replace("GoodsItem", string.Empty), out index))
            {
                if (CurLevel-1 < ItemList.Count)
                {
                    int GoodsId = obj.transform.GetComponent<vipGoodsId>().reGoodsId;
                    ItemList[CurLevel - 1].ShowGoodsInfo(index, GoodsId);
                }
            }
        }
    }
    /// <summary>
    /// For an unclaimed centered level, the claim button sends a reward request for CurLevel. For a
    /// claimed level, it shows the same string that SetBtnLabel uses as the claimed label.
    /// </summary>
    private void ClickGoods(string name)
    {
        if (name.Equals("Btn_Get"))
        {
            if (!ItemList[CurLevel - 1].bGet)
            {
                com.game.proto.ReqRewardMessage msg = new com.game.proto.ReqRewardMessage();
                msg.vipLevel = CurLevel;
                // The message is serialized with its own msgID as the type id and sent on the game
                // connection.
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqRewardMessage>(msg, (int)msg.msgID));
                
            }
            else 
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, DataManager.Instance.GetString(720182));
            }
        }
    }
    /// <summary>
    /// Every entry is first reset to unclaimed, so only the levels listed in msg.rewards end up
    /// marked. Each reward value is a one-based level: a value of 3 marks ItemList[2], and 0 is
    /// skipped.
    /// </summary>
    public void SetExpInfo(com.game.proto.ResVIPInfoMessage msg)
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            ItemList[i].SetBtnLabel(false);
        }
        int Vip = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel;
        int Curvip = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Curvipvalue;
        int Needcost = 0;
        // The branch is chosen by msg.vipLevel, but the cost target is read for the player's
        // VipLevel + 1.
        if (msg.vipLevel < 15 && msg.vipLevel >= 0)
        {
            Needcost = DataManager.Instance.GetVipInfoLevel(Vip + 1).NeedCost;
            CostLabel.text = string.Format(DataManager.Instance.GetString(700352), Needcost, Vip + 1);
            // Example: Curvip 300 with Needcost 1000 gives a slider value of 0.3 and the label
            // "300/1000".
            CostSlider.value = Curvip * 1.0f / Needcost;
            NumLabel.text = Curvip.ToString() + "/" + Needcost.ToString();
            for (int i = 0; i < msg.rewards.Count; i++)
            {
                if (Vip <= 15)
                {
                    if (msg.rewards[i] > 0)
                    {
                        ItemList[msg.rewards[i] - 1].SetBtnLabel(true);
                    }
                }
            }
        }
        // At the top level, the bar compares rechargeRecord with level 15's own cost.
        if (msg.vipLevel == 15)
        {
            Needcost = DataManager.Instance.GetVipInfoLevel(msg.vipLevel).NeedCost;
            CostLabel.text = string.Format(DataManager.Instance.GetString(700352), Needcost, msg.vipLevel);
            CostSlider.value = msg.rechargeRecord * 1.0f / Needcost;
            // The label is capped at the cost: a record of 1200 against a cost of 1000 shows
            // "1000/1000".
            if (msg.rechargeRecord <= Needcost)
            {
                NumLabel.text = msg.rechargeRecord.ToString() + "/" + Needcost.ToString();
            }
            else
            {
                NumLabel.text = Needcost.ToString() + "/" + Needcost.ToString();
            }
            for (int i = 0; i < msg.rewards.Count; i++)
            {
                // At level 15 every reward entry within the built items is marked as claimed.
                if (msg.rewards[i] <= ItemList.Count)
                {
                    if (msg.rewards[i] > 0)
                    {
                        ItemList[msg.rewards[i] - 1].SetBtnLabel(true);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Marks the centered entry as claimed on the client, without waiting for a new info message.
    /// </summary>
    public void UpBetnShow()
    {
        ItemList[CurLevel - 1].SetBtnLabel(true);
    }
}
/// <summary>
/// Drives one reward slot: a quality background sprite, an icon and a count label. It adds a
/// vipGoodsId component to the slot object so that UIVip's object-event handler can read the shown
/// goods id back.
/// </summary>
public class RewareGoodsItem
{
    UISprite LevelIcon;
    UISprite GoodsIcon;
    UILabel NumLabel;
    public GoodsData goodsdata;
    Transform Tran;
    public int rewGoodsId;
    bool IsAdd=false;
    vipGoodsId _vipGoodsId;
    public void Init(Transform tranObj)
    {
        LevelIcon = tranObj.FindChild("bg").GetComponent<UISprite>();
        GoodsIcon = tranObj.FindChild("Icon").GetComponent<UISprite>();
        NumLabel = tranObj.FindChild("NumLabel").GetComponent<UILabel>();
        if(!IsAdd)
        {
            IsAdd = true;
            (tranObj.gameObject).AddComponent<vipGoodsId>();
        }
        _vipGoodsId = tranObj.transform.GetComponent<vipGoodsId>();
        Tran = tranObj;
    }
    /// <summary>
    /// The goods id is stored on the component even when the lookup fails; in that case the slot's
    /// visuals stay as they were. A count of 0 shows an empty label.
    /// </summary>
    public void SetInfo(int goodsindex, int num)
    {
        _vipGoodsId.reGoodsId = goodsindex;
        goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(goodsindex);
        if (goodsdata != null)
        {
            LevelIcon.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsdata.Quality);
            GoodsIcon.spriteName = goodsdata.IconName;
            GoodsIcon.gameObject.SetActive(true);
            if (num != 0)
            {
                NumLabel.text = num.ToString();
            }
            else
            {
                NumLabel.text = string.Empty;
            }
        }
    }
    /// <summary>
    /// Clearing goodsdata makes VipLevelItem's cleanup and ShowGoodsInfo treat this slot as empty.
    /// </summary>
    public void Clear()
    {
        LevelIcon.spriteName = "ZB_empty";
        GoodsIcon.gameObject.SetActive(false);
        NumLabel.text = string.Empty;
        goodsdata = null;
    }
    /// <summary>
    /// ShowGoodsInfo uses the cached goods, while ShowGoodsInfor looks up the id passed in from the
    /// click handler.
    /// </summary>
    public void ShowGoodsInfo()
    {
        if (goodsdata != null)
        {
            UnitySingleton<UIManager>.Instance.ShowGoodsTips(goodsdata, ShowType.SHOW_OTHER);
        }
    }
    public void ShowGoodsInfor(int goodid)
    {
        
        if (UnitySingleton<GoodsManager>.Instance.GetGoods(goodid)!= null)
        {
            UnitySingleton<UIManager>.Instance.ShowGoodsTips(UnitySingleton<GoodsManager>.Instance.GetGoods(goodid), ShowType.SHOW_OTHER);
        }
    }
}
/// <summary>
/// Fills one VIP entry: four reward slots, a claim button label and the privilege description. bGet
/// holds the claimed state that ClickGoods reads.
/// </summary>
public class VipLevelItem
{
    UITable Tabel;
    UILabel DescLabel;
    UILabel BtnLabel;
    public bool bGet = false;
    RewareGoodsItem[] goodsitem = new RewareGoodsItem[4];
    VipInfo vipInfo = null;
    int actor = 0;
    /// <summary>
    /// Table rewards fill the slots in order first. Levels 11, 14 and 15 then read
    /// occupation-specific rewards from RewardGoods, which is split on ';' into entries that start
    /// with the occupation number. Each entry has comma fields of the form "goodsId=count".
    /// Example: occupation 2 with entry "2,5001=1" puts goods 5001 with count 1 into slot 3.
    /// </summary>
    public void Init(GameObject Obj, VipInfo Info)
    {
        actor = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
        int level = Info.VipLevel;
        vipInfo = Info;
        Tabel = Obj.transform.FindChild("LeftPanel/Table").GetComponent<UITable>();
        DescLabel = Tabel.transform.FindChild("DescLabel").GetComponent<UILabel>();
        BtnLabel = Obj.transform.FindChild("Btn_Get/label").GetComponent<UILabel>();
        // The slots are GoodsItem0 to GoodsItem3, the same names UIVip parses on click.
        for (int j = 0; j < 4; j++)
        {
            goodsitem[j] = new RewareGoodsItem();
            goodsitem[j].Init(Obj.transform.FindChild("GoodsItem" + j.ToString()));
        }
        // Table rewards past the fourth are not shown.
        for (int j = 0; j < Info.RewardGoodsList.Count; j++)
        {
            if (j < 4)
            {
                goodsitem[j].SetInfo(Info.RewardGoodsList[j].GoodsIndex, Info.RewardGoodsList[j].Num);
            }
        }
        if (level == 11)
        {
            string[] ZGodos = Info.RewardGoods.Split(';');
            for (int i = 0; i < ZGodos.Length; i++)
            {
                if (ZGodos[i].StartsWith(actor.ToString()))
                {
                    string godstr = ZGodos[i];
                    string[] godstrs = godstr.Split(',');
                    string goodtrs1 = godstrs[1];
                    string[] r = goodtrs1.Split('=');
                    int x = 0, y = 0;
                    if (int.TryParse(r[0], out x) && int.TryParse(r[1], out y))
                    {
                        goodsitem[3].SetInfo(x, y);
                    }
                }
            }
        }
        else if (level == 14)
        {
            string godstr = Info.RewardGoods;
            string[] ZGodos = godstr.Split(';');
            for (int i = 0; i < ZGodos.Length; i++)
            {
                if (ZGodos[i].StartsWith(actor.ToString()))
                {
                    string[] godstrs = ZGodos[i].Split(',');
                    string goodtrs1 = godstrs[1];
                    string[] r = goodtrs1.Split('=');
                    int x = 0, y = 0;
                    if (int.TryParse(r[0], out x) && int.TryParse(r[1], out y))
                    {
                        goodsitem[3].SetInfo(x, y);
                    }
                }
            }
        }
        else if (level == 15)
        {
            string godstr = Info.RewardGoods;
            string[] ZGodos = godstr.Split(';');
            for (int i = 0; i < ZGodos.Length; i++)
            {
                if (ZGodos[i].StartsWith(actor.ToString()))
                {
                    string godstr1 = ZGodos[i];
                    string[] godstrs = ZGodos[i].Split(',');
                    // Level 15 needs at least three fields: field 1 fills slot 2 and field 2 fills
                    // slot 3.
                    if (godstrs.Length >= 3)
                    {
                        string goodtrs1 = godstrs[1];
                        string[] rGoods = goodtrs1.Split('=');
                        int x = 0, y = 0;
                        if (int.TryParse(rGoods[0], out x) && int.TryParse(rGoods[1], out y))
                        {
                            goodsitem[2].SetInfo(x, y);
                        }
                        string goodtrs2 = godstrs[2];
                        string[] rDiamd = goodtrs2.Split('=');
                        int m = 0, p = 0;
                        if (int.TryParse(rDiamd[0], out m) && int.TryParse(rDiamd[1], out p))
                        {
                            goodsitem[3].SetInfo(m, p);
                        }
                    }
                }
            }
        }
        // Slots past the table reward count are cleared, except a slot an occupation reward was
        // just written into at that index.
        for (int j = Info.RewardGoodsList.Count; j < 4; j++)
        {
            if (goodsitem[j].goodsdata == null)
                goodsitem[j].Clear();
        }
        // Each privilege line ends with a newline, including the last one.
        string rieD = string.Empty;
        for (int i = 0; i < Info.RiviegeList.Count; i++)
        {
            rieD += DataManager.Instance.GetString(Info.RiviegeList[i].DescStrID) + "\n";
        }
        DescLabel.text = rieD;
    }
    public void ShowGoodsInfo(int index, int goodsid)
    {
        goodsitem[index].ShowGoodsInfor(goodsid);
    }
    /// <summary>
    /// The unclaimed label formats string 700371 with this entry's VIP level.
    /// </summary>
    public void SetBtnLabel(bool bget)
    {
        bGet = bget;
        if (bget)
        {
            BtnLabel.text = DataManager.Instance.GetString(720182);
        }
        else 
        {
            BtnLabel.text = string.Format(DataManager.Instance.GetString(700371), vipInfo.VipLevel);
        }
    }
}
