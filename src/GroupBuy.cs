/*
 * Shows a group-buy or group-pay offer list with a countdown and tier progress, fed from
 * DataManager tables and updated by server pushes. open starts the countdown from the first
 * ChargemoneyTable entry and loads one of two lists: index 13 loads the buy list, any other index
 * the pay list. Each loader fills pooled grid rows named ItemNN and auto-selects the first row.
 * Selecting a row sets curhodid and fills the tier labels, slider and totals through changeperson
 * and SetProgress. Btn_Buy acts on curhodid, and UpdateGourp rewrites server counts on the
 * matching row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.game.proto;
using com.game;


/// <summary>
/// Plain holder whose constructor zeroes index, level and state; num and obj keep their defaults.
/// </summary>
public class GrowUpItem
{
    public int index;
    public int level;
    public int state;
    public int num;

    public Transform obj = null;
    public GrowUpItem()
    {
        index = 0;
        level = 0;
        state = 0;
    }
};
/// <summary>
/// One offer row; person and groupprice are parallel five-slot tier arrays, and tran is the grid
/// row it is drawn into.
/// </summary>
public class GroupBuyItem
{
    public int Id;
    public int index;
    
    public int price;
    public int number;

    public int totaltimes;
    public int curtimes;
    public int maxtimes;
    public int type;
    public int Rmb;

    public int ShowStoneNumber;
    /// <summary>
    /// Five slots cap the tiers; the loaders ignore any reward keys beyond the fifth.
    /// </summary>
    public int[] person = new int[5];
    public int[] groupprice = new int[5];
    public int maxperson;
    public Transform tran;
}

public class GroupBuy : UIWindow
{
    private bool bInit = false;
    /// <summary>
    /// Index passed to open; 13 means buy mode, and both SetItem and Btn_Buy branch on it.
    /// </summary>
    int curtype;
    /// <summary>
    /// Id of the selected row; it becomes 0 when CheckoneByname finds no matching row.
    /// </summary>
    int curhodid;
    /// <summary>
    /// Remaining time from ReBackTime; Update counts down only while it is positive, and Hide sets
    /// it to -1 to stop that.
    /// </summary>
    long ctime;
    /// <summary>
    /// Seconds left until the next minute step of the countdown.
    /// </summary>
    float cdtime = 60.0f;
    Transform item;

    UILabel[] RoleList = new UILabel[5];
    UILabel[] MoneyList = new UILabel[5];

    List<GroupBuyItem> GroupItemList = new List<GroupBuyItem>();
    UILabel TimeLabel;
    UILabel totalpeople;
    UILabel GroupPrice;

    UIGrid grid;
    UISlider showslider;

    UITexture uiTexture;
    UILabel RoleNumberLabel;
    UILabel MoneyLabel;
    int curgroupbuytotalpeople;
    int curpricereward;
    public override void Show()
    {
        base.Show();
        InitCompent();
    }

    /// <summary>
    /// Every grid child is deactivated so rows from the previous list do not linger; the loaders
    /// reactivate only the rows they fill.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        ctime=-1;
        int childCount = grid.transform.childCount;
        for (int n = 0; n < childCount; n++)
        {
            grid.transform.GetChild(n).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Lookups run once, guarded by bInit. GroupPrice and MoneyLabel point at the same node, as do
    /// totalpeople and RoleNumberLabel. Label1..Label5 map to array slots 0..4.
    /// </summary>
    private void InitCompent()
    {
        if (bInit == false)
        {
            item = transform.FindChild("Panel/Item");
            item.gameObject.SetActive(false);
            uiTexture = transform.FindChild("Texture").GetComponent<UITexture>();
            GroupPrice = transform.FindChild("MoneyLabel").GetComponent<UILabel>();
            TimeLabel = transform.FindChild("TimeLabel").GetComponent<UILabel>();
            totalpeople = transform.FindChild("RoleNumberLabel").GetComponent<UILabel>();

            grid = transform.FindChild("Panel/Grid").GetComponent<UIGrid>();
            showslider = transform.FindChild("Slider").GetComponent<UISlider>();

            RoleNumberLabel = transform.FindChild("RoleNumberLabel").GetComponent<UILabel>();
            MoneyLabel = transform.FindChild("MoneyLabel").GetComponent<UILabel>();

            for (int n = 1; n < 6; n++)
            {
                RoleList[n - 1] = transform.FindChild("RoleList/Label" + n.ToString()).GetComponent<UILabel>();
                MoneyList[n - 1] = transform.FindChild("MoneyList/Label" + n.ToString()).GetComponent<UILabel>();
            }
            bInit = true;
        }
    }

    public void open(int index)
    {
        // Show runs InitCompent, so it must come before uiTexture, TimeLabel and grid are touched
        // below.
        Show();
        curpricereward = 0;

        if (uiTexture.mainTexture == null)
        { 
            StartCoroutine(Helper.SetTexture("Chongzhi17", uiTexture));
        }
        

        // index is 1-based into ChargemoneyTable. The loop breaks after the first key, so only
        // that entry's first OpenCloseTime sets the countdown. If that entry has no times, ctime
        // keeps its previous value.
        foreach (int Id in UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1].Keys)
        {
            if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][Id].OpenCloseTime.Count > 0)
            {
                ctime = MySingleton<Helper>.Instance.ReBackTime(UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][Id].OpenCloseTime[0].CloseTime);
                TimeLabel.text = MySingleton<Helper>.Instance.ReBackTimeLimit(ctime);
            }
            break;
        }
        if (index ==13)
        {
            LoadDateGroupBuy(index);
            curtype = index;
        }
        else
        {
            LoadDateGroupPay(index);
            curtype = index;
        }

        
    }

    /// <summary>
    /// Reuses grid children by name and clones the hidden template for rows beyond the existing
    /// count. Each list entry is copied into a new GroupBuyItem, drawn with SetItem and collected
    /// into GroupItemList. That list is the only lookup that selection, purchase and server updates
    /// use.
    /// </summary>
    public void LoadDateGroupBuy(int ty)
    {
        GroupItemList.Clear();
        Transform tran = null;
        int leng = UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy.Count;
        int Totalnumber = grid.transform.childCount;
        string str = string.Empty;
        for (int i = 0; i < leng; i++)
        {
            if (i < Totalnumber)
            {
                // Zero-padded names (Item00..Item09, then Item10...) keep the FindChild lookup
                // matching the names given to clones.
                if (i < 10)
                {
                    str = "Item0" + i;
                }
                else
                {
                    str = "Item" + i;
                }
                
                tran = grid.transform.FindChild(str);
            }
            else
            {
                // The clone is parented under the grid with unit scale and zero position;
                // grid.repositionNow later lays it out.
                GameObject go = GameObject.Instantiate(item.gameObject) as GameObject;
                go.transform.parent = grid.transform;
                go.transform.localScale = new Vector3(1, 1, 1);
                go.transform.localPosition = Vector3.zero;
                if (i < 10)
                {
                   go.name ="Item0"+ i;
                }
                else
                {
                   go.name = "Item" + i;
                }
                tran = go.transform;
                
            }

            // tran is null when an existing child lacks the expected name; that entry is then
            // skipped and gets no row in GroupItemList.
            if (tran != null)
            {
                GroupBuyItem obj = new GroupBuyItem();
                
                obj.tran = tran;
                obj.Id = UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].Id;
                obj.index = UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].Goodindex;
                
                obj.curtimes = UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].curTimes;
                obj.maxtimes = UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].qTimes;
                obj.totaltimes = UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].totalTimes;
                // The price shown as the old price is the reward number of truePrice.
                obj.price = UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].truePrice.rewardNum;
                obj.Rmb = UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].Rmb;

                obj.number = UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].Goodsnumber;
                obj.ShowStoneNumber = UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].Pricenumber;

                obj.type = ty;
                
                SetItem(obj, tran);
                tran.gameObject.SetActive(true);
                int count = 0;
                int maxperson = 0;
                
                // Keys fill person in dictionary enumeration order, and SetProgress reads the
                // slots in that order. count advances even for a key with an empty reward list, so
                // that slot keeps its team size with price 0 and is not counted in maxperson.
                // Example: keys 5, 10 and 20, all with rewards, give person [5,10,20,0,0] and
                // maxperson 20.
                foreach (int teamnumber in UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].RewardItemList.Keys)
                {
                    if (count < obj.person.Length)
                    {
                        obj.person[count] = teamnumber;
                       
                        if (UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].RewardItemList[teamnumber].Count > 0)
                        {
                            obj.groupprice[count] = UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].RewardItemList[teamnumber][0].rewardNum;
                            if (maxperson < teamnumber)
                            {
                                maxperson = teamnumber;
                            }
                        }
                        count++;
                    }
                }
                obj.maxperson = maxperson;
                GroupItemList.Add(obj);
            }
            
        }
        // The first row is toggled on and selected so the labels and curhodid match the visible
        // selection right after loading.
        if (GroupItemList.Count > 0)
        {

            GroupItemList[0].tran.GetComponent<UIToggle>().value = true;
            CheckoneByname(GroupItemList[0].tran.name);
        }
        
        grid.repositionNow = true;
    }

    /// <summary>
    /// Same flow as LoadDateGroupBuy, but price, number and the name label are not used. SetItem
    /// shows ShowStoneNumber and the Rmb amount instead.
    /// </summary>
    public void LoadDateGroupPay(int ty)
    {
        GroupItemList.Clear();
        Transform tran = null;
        int leng = UnitySingleton<DataManager>.Instance.gPurchaseGroupPay.Count;
        int Totalnumber = grid.transform.childCount;
        string str = string.Empty;
        for (int i = 0; i < leng; i++)
        {
            if (i < Totalnumber)
            {
                if (i < 10)
                {
                    str = "Item0" + i;
                }
                else
                {
                    str = "Item" + i;
                }

                tran = grid.transform.FindChild(str);
            }
            else
            {
                GameObject go = GameObject.Instantiate(item.gameObject) as GameObject;
                go.transform.parent = grid.transform;
                go.transform.localScale = new Vector3(1, 1, 1);
                go.transform.localPosition = Vector3.zero;
                if (i < 10)
                {
                    go.name = "Item0" + i;
                }
                else
                {
                    go.name = "Item" + i;
                }
                tran = go.transform;
            }
            if (tran != null)
            {
                GroupBuyItem obj = new GroupBuyItem();


                obj.tran = tran;
                obj.Id = UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[i].Id;
                obj.index = UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[i].Goodindex;

                obj.curtimes = UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[i].curTimes;
                obj.maxtimes = UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[i].qTimes;
                obj.totaltimes = UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[i].totalTimes;
                obj.Rmb = UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[i].Rmb;

                obj.ShowStoneNumber = UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[i].Pricenumber;

                obj.type = ty;

                SetItem(obj, tran);
                tran.gameObject.SetActive(true);
                int count = 0;
                int maxperson = 0;
                foreach (int teamnumber in UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[i].RewardItemList.Keys)
                {
                    if (count < obj.person.Length)
                    {
                        obj.person[count] = teamnumber;

                        if (UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[i].RewardItemList[teamnumber].Count > 0)
                        {
                            obj.groupprice[count] = UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[i].RewardItemList[teamnumber][0].rewardNum;
                            if (maxperson < teamnumber)
                            {
                                maxperson = teamnumber;
                            }
                        }
                        count++;
                    }
                }
                obj.maxperson = maxperson;
                GroupItemList.Add(obj);
            }

        }
        if (GroupItemList.Count > 0)
        {
            GroupItemList[0].tran.GetComponent<UIToggle>().value = true;
            CheckoneByname(GroupItemList[0].tran.name);
            
        }
        
        grid.repositionNow = true;
    }

    /// <summary>
    /// Returns early when the goods lookup fails, and the caller still activates the row, which
    /// then keeps whatever a previous list drew there. Type 13 shows the name, item count, old
    /// price and bought/limit; other types hide the name and show the stone number and "$"+Rmb.
    /// </summary>
    private void SetItem(GroupBuyItem item,Transform tran)
    {
        GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(item.index);
        if (goods == null)
        {
            return;
        }
        if (item.type == 13)
        {
            tran.FindChild("NameLabel").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(goods.TextName);
            tran.FindChild("NameLabel").gameObject.SetActive(true);
            tran.FindChild("Goods/Icon").GetComponent<UISprite>().spriteName = goods.IconName;

            tran.FindChild("Goods/levelIcon").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goods.Quality);

            tran.FindChild("Goods/NumLabel").GetComponent<UILabel>().text = item.number.ToString();

            tran.FindChild("oldprice").gameObject.SetActive(true);
            tran.FindChild("payshow").gameObject.SetActive(false);

            tran.FindChild("oldprice/OldPrice").GetComponent<UILabel>().text = item.price.ToString();
            tran.FindChild("oldprice/BuyNum").GetComponent<UILabel>().text = item.curtimes.ToString() + "/" + item.maxtimes.ToString();
        }
        else
        {
            tran.FindChild("NameLabel").gameObject.SetActive(false);
            tran.FindChild("Goods/Icon").GetComponent<UISprite>().spriteName = goods.IconName;
            tran.FindChild("Goods/levelIcon").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goods.Quality);
    
            tran.FindChild("Goods/NumLabel").GetComponent<UILabel>().text = item.ShowStoneNumber.ToString();
            tran.FindChild("oldprice").gameObject.SetActive(false);
            tran.FindChild("payshow").gameObject.SetActive(true);
            tran.FindChild("payshow/RMB").GetComponent<UILabel>().text = "$" + item.Rmb.ToString();
        }
    }
    /// <summary>
    /// Linear search by row name. When nothing matches, obj stays a fresh item with Id 0:
    /// changeperson then draws nothing and curhodid becomes 0, which makes Btn_Buy skip the pay
    /// path.
    /// </summary>
    private void CheckoneByname(string tranname)
    {
        GroupBuyItem obj=new GroupBuyItem();
        int leng = GroupItemList.Count;
        for (int i = 0; i < leng; i++)
        {
            if (GroupItemList[i].tran.name.Equals(tranname))
            {
                obj = GroupItemList[i];
                break;
            }
        }
        curpricereward = 0;
        curgroupbuytotalpeople = 0;
        changeperson(obj,false);
        curhodid = obj.Id;
    }

    /// <summary>
    /// Makebuyag ends as the price of the last slot whose team size has been reached. Example:
    /// person [5,10,20,0,0], groupprice [100,80,60,0,0] and totaltimes 12 reach slots 0 and 1,
    /// giving 80. Only Id 0 draws nothing.
    /// </summary>
    private void changeperson(GroupBuyItem item,bool isupdata)
    {
        int Makebuyag = 0;

        if (item.Id != 0)
        {
            for (int i = 0; i < item.person.Length; i++)
            {
                if (i < MoneyList.Length && i < RoleList.Length)
                {
                    RoleList[i].text = item.person[i].ToString();
                    MoneyList[i].text = item.groupprice[i].ToString();
                    // The person > 0 check keeps unused zero slots from counting as reached.
                    if (item.person[i] > 0 && item.totaltimes >= item.person[i])
                    {
                        Makebuyag = item.groupprice[i];
                    }
                }
            }

            // For server updates, the slider and count stay unchanged when the total is 0, and the
            // price label stays unchanged when no tier is reached. The first draw below writes all
            // of them.
            if (isupdata)
            {
                // A total past the largest tier shows a full slider without searching the tiers.
                if (item.totaltimes > item.maxperson)
                {
                    showslider.value = 1;

                    RoleNumberLabel.text = item.totaltimes.ToString();
                }
                else if (item.totaltimes != 0)
                {
                    SetProgress(item);
                    RoleNumberLabel.text = item.totaltimes.ToString();
                }
                if (Makebuyag != 0)
                {
                    MoneyLabel.text = Makebuyag.ToString();
                }
            }
            else
            {
                if (item.totaltimes > item.maxperson)
                {
                    showslider.value = 1;
                }
                else
                {
                    SetProgress(item);
                }

                RoleNumberLabel.text = item.totaltimes.ToString();
                MoneyLabel.text = Makebuyag.ToString();
            }

        }
    }
    /// <summary>
    /// Finds the first slot whose team size is at least totaltimes and maps the position onto four
    /// equal quarters between the five markers. Example: person [5,10,20,30,40] with totaltimes 15
    /// gives index 2, so the value is 0.25 + (15-10)/(20-10)*0.25 = 0.375. No such slot gives 1,
    /// and at or below the first tier gives 0.
    /// </summary>
    public void SetProgress(GroupBuyItem item)
    {
        int number = item.person.Length ;
        int index = -1;
        for (int i = 0; i < number; i++) 
        {
            if (item.totaltimes <= item.person[i])
            {
                index = i;
                break;
            }
        }
        if (index == -1)
        {
            showslider.value=1;
        }
        else if (index == 0)
        {
            showslider.value = 0;
        }
        else if (index == 1)
        {
            // The second segment scales by person[4] rather than by a quarter: with person[4] =
            // 40, a total of 7 gives 0.175.
            showslider.value =item.totaltimes * 1f / item.person[4];
        }
        else
        {
            if (index - 1 > 0)
            {
                showslider.value =(index-1)*1f*0.25f+(item.totaltimes-item.person[index-1 ])*1f /(item.person[index]-item.person[index-1])  *0.25f  ;
            }
        }
    }

    void Start()
    {
        
    }

    /// <summary>
    /// deltaTime accumulates in cdtime. Each time 60 seconds pass, ctime drops by 60 and the label
    /// is refreshed, so the text changes once a minute.
    /// </summary>
    void Update()
    {
        if (ctime > 0)
        {
            cdtime -= Time.deltaTime;
            if (cdtime < 0)
            {
                cdtime = 60;
                ctime -= 60;
               

                TimeLabel.text = MySingleton<Helper>.Instance.ReBackTimeLimit(ctime);
            }
        }
    }

    public override void OnUIEvent(string name,EUIEvent envent)
    {
     
        // Grid rows are named ItemNN, so any such name selects the row with that exact name.
        if (name.StartsWith("Item"))
        {
            CheckoneByname(name);
           
        }
        else
        {
            switch (name)
            {
                case "Btn_Buy":
                    // Buy mode sends a team-buy request carrying the selected Id. The pay mode
                    // instead charges the Rmb of the row whose Id matches, and sends nothing when
                    // no row is selected.
                    if (curtype == 13)
                    {
                        ReqTeamBuyMessage request = new ReqTeamBuyMessage();
                        request.bID = curhodid;
                        UnitySingleton<NetManager>.Instance.GetGameNet().Send( ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqTeamBuyMessage>(request, (int)request.msgID));

                    }
                    else
                    {
                        if (curhodid == 0)
                        {
                            return;
                        }
                        for (int i = 0; i < GroupItemList.Count; i++)
                        {
                            if (GroupItemList[i].Id == curhodid)
                            {
                                UnitySingleton<AllSDKManager>.Instance.SendRechargeMsg(GroupItemList[i].Rmb, GroupItemList[i].Id);
                                break;
                            }
                        }
                    }
                    break;
            }
        }
    }


    /// <summary>
    /// A tap on a row's Goods child identifies the row by the parent's name and shows the tip for
    /// that row's goods, when the goods exist.
    /// </summary>
    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        if (obj.name.Equals("Goods"))
        {
            string tranname = obj.transform.parent.name;
            for (int i = 0; i < GroupItemList.Count; i++)
            {
                if (GroupItemList[i].tran.name.Equals(tranname))
                {
                    GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(GroupItemList[i].index);
                    if (goods != null)
                    {
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(goods, ShowType.SHOW_OTHER);
                    }
                    break;
                }
            }
        }
      
    }


    /// <summary>
    /// The server push is matched to a row by bID. zCount always becomes the total, while bCount
    /// replaces the player's own count only when playerID is nonzero. Labels are redrawn only for
    /// the currently selected row, through changeperson's update path.
    /// </summary>
    public void UpdateGourp(TeamBuyInfo temp)
    {

        int leng = GroupItemList.Count;

        for (int i = 0; i < leng; i++)
        {
            if (GroupItemList[i].Id == temp.bID)
            {
            
                GroupItemList[i].totaltimes = temp.zCount;
                if (temp.playerID != 0)
                {
                    GroupItemList[i].curtimes = temp.bCount;
                }
                if (curhodid == temp.bID)
                {
                    if (GroupItemList[i].type== 13)
                    {
                        GroupItemList[i].tran.FindChild("oldprice/BuyNum").GetComponent<UILabel>().text = GroupItemList[i].curtimes.ToString() + "/" + GroupItemList[i].maxtimes.ToString();
                    }

                    changeperson(GroupItemList[i], true);
                 }
                break;
            }
        }
        
    }
  
}
