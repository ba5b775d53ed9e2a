/*
 * Shows a gift panel with four reward slots and an activity-time label for one charge-table row,
 * and sends a claim for it. OpenFiveStarsGoodsPanel runs Show, which sets up widgets once through
 * Incomte, then takes the row's first entry. From that entry it stores actionid and fills the
 * slots with common rewards first, then class rewards. Filled slot parents are renamed "Goods"
 * plus the model id, and OnUIEvent parses that id to show a tip. GetGoods sends the claim request
 * using actionid.
 */
using System;
using System.Linq;
using UnityEngine;

using com.game;

using Proto = com.game.proto;


/// <summary>
///vip礼包
/// </summary>
public class FiveStartsGoodCompent: UIWindow
{
    /// <summary>
    /// Set on the first Incomte call, so the widget lookups run only once.
    /// </summary>
    bool binte = false;
    UILabel TipOfGoodComment;//商品评论UILabel
    UILabel Labeloflimittime;//限时时间
    UILabel[] goodsCount;//商品的数量
    UISprite[] goods;//商品
    UISprite[] quanlityofgoods;//商品的品质
    int actionid;
    UITexture Fivestars;
    /// <summary>
    /// Reward model id shown in each of the four slots; OpenFiveStarsGoodsPanel resets it to 0
    /// before refilling.
    /// </summary>
    int[] indexlist = new int[4];

    void Incomte()
    {
        if (!binte)
        {
            binte = true;
            TipOfGoodComment = transform.FindChild("TipOfGoodComment").GetComponent<UILabel>();
            Labeloflimittime = transform.FindChild("Labeloflimittime").GetComponent<UILabel>();
            goodsCount = new UILabel[4];
            goodsCount[0] = transform.FindChild("Items/Item01/namelabel").GetComponent<UILabel>();
            goodsCount[1] = transform.FindChild("Items/Item02/namelabel").GetComponent<UILabel>();
            goodsCount[2] = transform.FindChild("Items/Item03/namelabel").GetComponent<UILabel>();
            goodsCount[3] = transform.FindChild("Items/Item04/namelabel").GetComponent<UILabel>();

            goods = new UISprite[4];
            goods[0] = transform.FindChild("Items/Item01/good").GetComponent<UISprite>();
            goods[1] = transform.FindChild("Items/Item02/good").GetComponent<UISprite>();
            goods[2] = transform.FindChild("Items/Item03/good").GetComponent<UISprite>();
            goods[3] = transform.FindChild("Items/Item04/good").GetComponent<UISprite>();

            quanlityofgoods = new UISprite[4];
            quanlityofgoods[0] = transform.FindChild("Items/Item01/bg_lv").GetComponent<UISprite>();
            quanlityofgoods[1] = transform.FindChild("Items/Item02/bg_lv").GetComponent<UISprite>();
            quanlityofgoods[2] = transform.FindChild("Items/Item03/bg_lv").GetComponent<UISprite>();
            quanlityofgoods[3] = transform.FindChild("Items/Item04/bg_lv").GetComponent<UISprite>();
            Fivestars = transform.FindChild("planebg/Fivestars").GetComponent<UITexture>();
        }
    }
    /// <summary>
    /// Resets every slot to the empty placeholder sprites and blank counts, so slots that receive
    /// no reward stay visibly empty.
    /// </summary>
    void ShowNullOfGoods()
    {
        for (int i = 0; i < goodsCount.Length; i++)
        {
            goodsCount[i].text = string.Empty;
            goods[i].spriteName = "ZB_empty";
            quanlityofgoods[i].spriteName = "Goods_white";
        }
    }
    /// <summary>
    /// 弹开界面
    /// </summary>
    public void OpenFiveStarsGoodsPanel(int index)
    {
        // Cleared before Show, so the ids from an earlier open do not remain for unused slots.
        for (int i = 0; i < indexlist.Length; i++)
        {
            indexlist[i] = 0;
        }
        Show();
        if (Fivestars.mainTexture == null) { StartCoroutine(Helper.SetTexture("Chongzhi18", Fivestars)); }
        // index is 1-based, so index 1 reads row 0. Only the first entry is used, and actionid
        // stays unchanged when the row is empty.
        Chargemoney item = new Chargemoney();
        foreach (int keyid in DataManager.Instance.ChargemoneyTable[index - 1].Keys) 
        {
            item = DataManager.Instance.ChargemoneyTable[index - 1][keyid];
            ShowTimeAndGoods(DataManager.Instance.ChargemoneyTable[index - 1][keyid]);
            actionid = DataManager.Instance.ChargemoneyTable[index - 1][keyid].ID;
            break;
        }
    }

    public override void Show()
    {
        Incomte();
        base.Show();
    }

    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        // Reads the model id from names set by loaditem: "Goods1203" gives 1203. A name that does
        // not parse opens nothing.
        if (obj.name.StartsWith("Goods"))
        {
            string idstr = obj.name.Substring(5);
            int id = 0;

            if (int.TryParse(idstr, out id))
            {
                GoodsData temp = UnitySingleton<GoodsManager>.Instance.GetGoods(id);
                if (temp != null)
                {
                    UnitySingleton<UIManager>.Instance.ShowGoodsTips(temp, ShowType.SHOW_OTHER);
                }
            }
            return;
        }
    }


    public override void Hide()
    {
        base.Hide();
    }


    /// <summary>
    /// 显示时间标签，和物品
    /// </summary>
    void ShowTimeAndGoods(Chargemoney item)
    {
        ShowNullOfGoods();
        int count = item.OpenCloseTimeTotal.Count;
        // The label is cleared first, so it stays empty unless the last CloseTime check fails and
        // the first OpenTime check passes.
        Labeloflimittime.text = string.Empty;
        Labeloflimittime.color = Color.yellow;
        if (count > 0)
        {
            if (!Helper.Instance.IsOnDate(item.OpenCloseTimeTotal[count - 1].CloseTime)
                && Helper.Instance.IsOnDate(item.OpenCloseTimeTotal[0].OpenTime))
            {
                Labeloflimittime.text = "活动时间：" + Helper.Instance.ShowActivityTime(item.OpenCloseTimeTotal, false);
            }
        }
        int goodsNumbertemp = goods.Length;

        // A class index outside the reward list leaves both counts at 0, so no reward is shown.
        // For example, 2 common and 3 class rewards fill slots 0 and 1, then 2 and 3, and the last
        // class reward is dropped.
        int count1 = 0;
        int occupation = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
        int loadImgNum = 0;
        if (occupation < item.ShowNormalRewardList.Count)
        {
            count1 = item.ShowNormalRewardList[0].Count;
        }
        for (int j = 0; j < count1; j++)
        {
            if (loadImgNum < goodsNumbertemp)
            {
                loaditem( loadImgNum, item.ShowNormalRewardList[0][j]);
                indexlist[loadImgNum] = item.ShowNormalRewardList[0][j].rewardModelId;
            }
            loadImgNum++;
        }
        // The class list is read only when the class index is inside the list.
        count1 = occupation < item.ShowNormalRewardList.Count ? item.ShowNormalRewardList[occupation].Count : 0;
        for (int j = 0; j < count1; j++)
        {
            if (loadImgNum < goodsNumbertemp)
            {
                loaditem( loadImgNum, item.ShowNormalRewardList[occupation][j]);

                Helper.LogError("order:" + loadImgNum);
                indexlist[loadImgNum] = item.ShowNormalRewardList[occupation][j].rewardModelId;
            }
            loadImgNum++;
        }
    }

    public void GetGoods()
    {
        // actionid is 0 until an opened row yields an entry, and no request is sent while it is 0.
        if (actionid != 0)
        {
            UnitySingleton<NetManager>.Instance.SendGetAward(actionid);
        }
    }

    void loaditem(int order , RewardData rgood)
    {
         if (order < goods.Length)
         {
             GoodsData temp = UnitySingleton<GoodsManager>.Instance.GetGoods(rgood.rewardModelId);
             if (temp != null)
             {
                 goods[order].spriteName = temp.IconName;
                 quanlityofgoods[order].spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(temp.Quality);
                 goodsCount[order].text = rgood.rewardNum.ToString();

                 // The parent Item object is renamed, not the sprite, so clicks on the item reach
                 // OnUIEvent under the "Goods" name.
                 goods[order].transform.parent.name = "Goods" + rgood.rewardModelId.ToString();
             }
         }
     }
}
