/*
 * Shows a growth fund window: a buy button with a price label and a grid of level rewards, each
 * with a claim state. open(index) reads the first entry of one charge table, sets the button look,
 * builds any missing grid slots from a hidden template and fills one slot per reward. Each filled
 * slot is stored in itemlist, which the refresh method and the click handlers search by level or
 * by object name. Show must run before the cached fields are used, and open calls it first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 成长基金
/// </summary>
public class GrowUpFund : UIWindow
{


    /// <summary>
    /// Makes sure the transform lookups in InitCompent run only once for this instance.
    /// </summary>
    private  bool bInit = false;
    private  UIGrid grid;
    private Transform item;
    /// <summary>
    /// Maps a slot's running index from open to the reward in that slot; it is cleared and rebuilt
    /// on every open.
    /// </summary>
    private Dictionary<int, GrowUpItem> itemlist = new Dictionary<int, GrowUpItem>();

    void Start()
    {

    }

    public GrowUpFund()
    {
      
    }
    void Update()
    {

    }

    void InitCompent()
    {
        // Every cached field below is assigned only here, so anything that reads them must first
        // go through Show.
        if (!bInit)
        {
            bInit = true;
            top0 = transform.FindChild("TopTexture/top0").GetComponent<UITexture>();
            top1 = transform.FindChild("TopTexture/top1").GetComponent<UITexture>();
            item = transform.FindChild("Panel/LevelItem");
            grid = transform.FindChild("Panel/Grid").GetComponent<UIGrid>();
            payactive = transform.FindChild("Btn_Buy/namelabel").GetComponent<UILabel>();
            butIcon = transform.FindChild("Btn_Buy/namelabel/Icon");
            buysprite = transform.FindChild("Btn_Buy/bg").GetComponent<UISprite>();
        }
    }

    public override void Show()
    {
        base.Show();
        InitCompent();
        // The template row stays hidden; open only clones it into the grid.
        item.gameObject.SetActive(false);
    }

    private UILabel payactive;
    private UISprite buysprite;
    private Transform butIcon;
    /// <summary>
    /// ID of the table entry read by the last open; every award request from OnUIEvent sends it.
    /// </summary>
    private int actionid;
    UITexture top0, top1;
    /// <summary>
    /// 打开
    /// </summary>
    /// <param name="index">要打开第几个id</param>
    public  void open(int index)
    {
        // Calls Show first so InitCompent has assigned top0, top1 and the other cached fields read
        // below.
        Show();

        // Loads each header texture only while it is still empty, so later opens keep the texture
        // already loaded.
        if (top0.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("Chongzhi16", top0));
           
        }
        if (top1.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("Chongzhi00", top1));
          
        }
        // Clearing is needed because the slot indexes added below start again at 0, and Add throws
        // on a key that already exists.
        itemlist.Clear();//添加等级用

        int size = 0;//列表长度
        Dictionary<int, List<RewardData>> itemlistdata = new Dictionary<int, List<RewardData>>(); //奖励key等级 
        Dictionary<int, int> itemlistvice = new Dictionary<int, int>();//副本
        bool isget = false;
        //获取其中一条数据内容
        foreach (int i in UnitySingleton<DataManager>.Instance.ChargemoneyTable[index-1].Keys)
        {
            // Only the first entry is read because the loop ends with break; index counts from 1,
            // so open(1) reads ChargemoneyTable[0].
            actionid = UnitySingleton<DataManager>.Instance.ChargemoneyTable[index-1][i].ID;
            // isGetReward of 1 sets isget and picks the other button sprite; isget later decides
            // whether reward levels can become claimable.
            if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index-1][i].isGetReward == 1)
            {
                isget = true;

                buysprite.spriteName = "SK__button5hb";
               
            }
            else
            {
                isget = false;

                buysprite.spriteName = "SK__button5";

            }
            size = UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][i].ShowNormalRewardByLvList.Count;
            itemlistvice = UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][i].ShowNormalRewardByLvListCanGet;
            itemlistdata = UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][i].ShowNormalRewardByLvList;

            payactive.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710582), UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][i].money.ToString());

            // Moves the coin icon right by one font-size step per character up to and including
            // the last "(": with "(" at index 5 and fontSize 20 the icon sits at x = 120, and with
            // no "(" it sits at 0.
            int hang = payactive.text.LastIndexOf("(");

            hang = (hang + 1) * payactive.fontSize;

            butIcon.localPosition = new Vector3(hang, 0, 0);
            break;
        }

        // With no rewards it returns before touching the grid, so itemlist stays empty and slot
        // clicks find nothing.
        if (itemlistdata.Count == 0)
        {
            return;
        }

        //生成空格子
        size = 0;
        foreach (int key in itemlistdata.Keys)
        {
            // Counts rewards, not levels: level 10 with two rewards and level 20 with one need 3
            // slots.
            size += itemlistdata[key].Count;
        }
        if (grid.transform.childCount < size)
        {
            
            // Slots from earlier opens are reused, and only the missing ones are created so that
            // every reward gets a slot.
            for (int i = grid.transform.childCount; i < size; i++)
            {
                GameObject obj = Instantiate(this.item.gameObject) as GameObject;

                obj.transform.parent = grid.transform;
                obj.transform.localScale = new Vector3(1, 1, 1);
                obj.transform.localPosition = Vector3.zero;
                // Numbers below 10 get a leading zero ("item03", but "item12") so the names match
                // the lookups in the fill loop and the hiding loop.
                if (i<10)
                {
                    obj.name = "item0"+i;
                }
                else
                {
                    obj.name = "item" + i;
                }
             

            }
        }

        // The player's level is compared with each reward level to choose between the green and
        // red claim labels.
        int mylevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel;

      
       
        //插入数据
        size = grid.transform.childCount;

        string item = "item";

        // Running slot number across all levels and their rewards, in the order the dictionaries
        // return them.
        int ii = 0;
        foreach (int key in itemlistdata.Keys)
        {
            for (int j = 0; j < itemlistdata[key].Count; j++)
            {
                // Rewards beyond the slot count are skipped instead of being looked up.
                if (ii<size)
                {

                    if (ii<10)
                    {
                        item = "item0";
                    }
                    else
                    {
                        item = "item";
                    }
                    Transform obj = grid.transform.FindChild(item + ii);
                    if (obj!=null)
                    {



                        GrowUpItem grow = new GrowUpItem();
                        grow.obj = obj;
                        grow.level = key;
                        // The reward model id is kept so the goods icon and tooltip can be found
                        // again later.
                        grow.index = (int)itemlistdata[key][j].rewardModelId;

                        grow.num =(int)itemlistdata[key][j].rewardNum;
                        obj.gameObject.SetActive(true);
                        GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(grow.index);
                        obj.FindChild("Goods/good").GetComponent<UISprite>().spriteName = goods.IconName;
                        obj.FindChild("Goods/bg_lv").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goods.Quality);
                        obj.FindChild("Goods/namelabel").GetComponent<UILabel>().text = grow.num.ToString();
                        obj.FindChild("Levellabel").GetComponent<UILabel>().text = key.ToString() + UnitySingleton<DataManager>.Instance.GetString(710583);

                        // A level missing from itemlistvice keeps the template's label and
                        // whatever state a new GrowUpItem has.
                        if (itemlistvice.ContainsKey(key))
                        {
                            // Checked in order: claimed wins; otherwise, when isget is true, a
                            // reached level is green and an unreached one red, both with state 2.
                            // Example: player level 15, isget true, value 0 gives level 10 green
                            // and level 20 red.
                            if (itemlistvice[key] == 1)//已领取
                            {
                                grow.state = 1;
                                obj.FindChild("Statelabel").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710483);
                                obj.FindChild("Statelabel").GetComponent<UILabel>().color = Color.red;
                            }
                            else if (mylevel >= key && isget != false)//可以领状态
                            {
                                grow.state = 2;

                                itemlistvice[key] = 2;//这个表示领取完成状态 下次打开界面就不处理
                                obj.FindChild("Statelabel").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(720171);
                                obj.FindChild("Statelabel").GetComponent<UILabel>().color = Color.green;
                            }
                            else if (mylevel < key && isget != false)//领取
                            {
                                // State 2 is set although the level is not reached, so OnUIEvent
                                // will still send a request for this slot.
                                grow.state = 2;
                                //任务没达成 无法领取
                                itemlistvice[key] = 2;//这个表示领取完成状态 下次打开界面就不处理

                                obj.FindChild("Statelabel").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710581);
                                obj.FindChild("Statelabel").GetComponent<UILabel>().color = Color.red;
                            }
                            else if (itemlistvice[key] == 0)//无领状态
                            {
                                grow.state = 0;
                                obj.FindChild("Statelabel").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710580);
                                obj.FindChild("Statelabel").GetComponent<UILabel>().color = Color.white;
                            }
                        }

                        // Keyed by slot index, so several rewards at the same level each keep
                        // their own entry.
                        itemlist.Add(ii, grow);

                    }
                    // Counts up even when the slot object is not found, so later rewards still go
                    // to their own numbered slot.
                    ii++;
                }
               
            }
        }

        // Hides slots left over from an earlier open that had more rewards.
        for (int k = ii; k < grid.transform.childCount; k++)
        {
            Transform spare = grid.transform.FindChild((k < 10 ? "item0" : "item") + k);
            if (spare != null)
            {
                spare.gameObject.SetActive(false);
            }
        }

        // Asks the UIGrid to lay out its active children again.
        grid.repositionNow = true;
    }

    /// <summary>
    /// 物品领取成功后 重新刷新状态
    /// </summary>
    public  void UpDataRewardList(Chargemoney item)
    {
        Helper.LogError("更新领取");
        bool isget = false;
        int mylevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel;
        // Same button sprite rule as in open.
        if (item.isGetReward == 1)
        {
            isget = true;
            buysprite.spriteName = "SK__button5hb";
          
        }
        else
        {
            isget = false;
            buysprite.spriteName = "SK__button5";
           
        }
        // Keys are copied into lists so the loops below can index them; valuekey holds slot
        // indexes and getkey holds levels.
        List<int> valuekey = new List<int>(itemlist.Keys);
        //领取到的等级字段表
        List<int> getkey = new List<int>(item.ShowNormalRewardByLvListCanGet.Keys);
      
         int size = valuekey.Count;

        // For each level, every slot with that level is updated: 1 marks it claimed, 2 and 0 mark
        // it claimable or out of reach by player level. Nothing changes while isget is false.
        for (int i = 0; i < getkey.Count; i++)
        {
            if (item.ShowNormalRewardByLvListCanGet[getkey[i]] == 1) //整个表都是领取的
            {
                for (int k = 0; k < size; k++)
                {
                    if (itemlist[valuekey[k]].level == getkey[i])
                    {
                        if (isget)
                        {
                            ChangeItem(itemlist[valuekey[k]], 1);
                        }
                       
                    }
                }
            }else if (item.ShowNormalRewardByLvListCanGet[getkey[i]] == 2) //可领状态
            {
                for (int k = 0; k < size; k++)
                {
                    if (itemlist[valuekey[k]].level == getkey[i])
                    {
                        if (isget)
                        {
                            if (mylevel >= itemlist[valuekey[k]].level)
                            {
                                ChangeItem(itemlist[valuekey[k]], 2);
                            }
                            else
                            {
                                ChangeItem(itemlist[valuekey[k]], 3);
                            }
                        }
                       
                       
                    }
                }
            }
            else if (item.ShowNormalRewardByLvListCanGet[getkey[i]] == 0)//没领状态
            {
                for (int k = 0; k < size; k++)
                {
                    if (itemlist[valuekey[k]].level == getkey[i])
                    {
                        if (isget)
                        {
                            // Turns the level's value into 2 so a later refresh takes the branch
                            // for 2; with several slots at one level it runs once per slot and
                            // just writes 2 again.
                            changetype(item, getkey[i]);

                            if (mylevel >= itemlist[valuekey[k]].level)
                            {
                                ChangeItem(itemlist[valuekey[k]], 2);
                            }
                            else
                            {
                                ChangeItem(itemlist[valuekey[k]], 3);
                            }
                        }
                       
                      
                    }
                }
            }

          
        }

    }

    /// <summary>
    /// Writes 2 only for a level already in the dictionary; other keys are ignored.
    /// </summary>
    public void changetype(Chargemoney item, int key)
    {
        if (item.ShowNormalRewardByLvListCanGet.ContainsKey(key))
        {
            item.ShowNormalRewardByLvListCanGet[key] = 2;
        }
       
    }

    /// <summary>
    /// Type 1 shows the claimed text in red, 2 the claimable text in green, 3 the not-reached text
    /// in red; types 2 and 3 both store state 2, and any other type changes nothing.
    /// </summary>
    public void ChangeItem(GrowUpItem item, int  type)
    {
        if (type == 1) //已领
        {
            item.obj.FindChild("Statelabel").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710483);
            item.obj.FindChild("Statelabel").GetComponent<UILabel>().color = Color.red;
            item.state = 1;
        }
        else if (type == 2) //可领状态
        {

            item.obj.FindChild("Statelabel").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(720171);
            item.obj.FindChild("Statelabel").GetComponent<UILabel>().color = Color.green;
            item.state = 2;
        }
        else if (type == 3) //不可领状态
        {

            item.obj.FindChild("Statelabel").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710581);
            item.obj.FindChild("Statelabel").GetComponent<UILabel>().color = Color.red;

            item.state = 2;
        }

    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        // Slot clicks come in with the slot's object name, such as "item03", which getobj matches
        // against itemlist.
        if (name.StartsWith("item"))
        {
            GrowUpItem grow = getobj(name);

            if (grow==null)
            {
                return;
            }


            // Slots at level 0 never send a request.
            if (grow.level==0)
            {
                return;
            }

            // Only state 2 sends a request, so claimed slots and slots with nothing to claim do
            // nothing.
            if (grow.state!=2)
            {
                return;
            }
            // Asks for the reward of one level, using the table ID stored by the last open.
            UnitySingleton<NetManager>.Instance.SendGetAward(actionid, grow.level);

            return;
        }

        switch (name)
        {
            case "Btn_Buy":

                // The buy button sends the same table ID without a level.
                UnitySingleton<NetManager>.Instance.SendGetAward(actionid);

                break;

                
        }
    }

    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        // The Goods object is a child of the slot, so the parent's name is what identifies the
        // slot.
        if (obj.name.Equals("Goods"))
        {
            string str = obj.transform.parent.name;
            GrowUpItem grow = getobj(str);

            if (grow==null)
            {
                return;
            }

            if (grow.level==0)
            {
                return;
            }

            // The tooltip looks up the goods again by the stored reward model id and is skipped if
            // none is found.
            GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods(grow.index);

            if (data!=null)
            {
                UnitySingleton<UIManager>.Instance.ShowGoodsTips(data, ShowType.SHOW_OTHER);
            }
          
        }
    }

    /// <summary>
    /// Linear search over itemlist by slot object name; returns the first match, or null when no
    /// slot matches.
    /// </summary>
    private GrowUpItem getobj(string str)
    {
        GrowUpItem grow = new GrowUpItem();



        foreach (int key in itemlist.Keys)
        {
            if (itemlist[key].obj.name.Equals(str))
            {
                return itemlist[key];
            }
        }
        return null;
        
    }

    public override void Hide()
    {
        // Only the base hide runs; itemlist and the slots stay as they are until the next open.
        base.Hide();
    }


}
