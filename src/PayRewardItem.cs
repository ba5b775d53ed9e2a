/*
 * A single reward row in a recharge or spending event list: SetDate caches the row's child widgets
 * once, resets its four reward slots, then fills the claim button, the reward icons and the
 * description from one Chargemoney record. Each filled slot is renamed "Item" plus its goods
 * index, so a click on that slot can parse the index back out and open a goods tooltip.
 * LoadRewardData stores actionid and gettype, which the click handler later reads to decide
 * whether to send the claim request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PayRewardItem : UIController
{
    /// <summary>
    /// Holds -1 until a record is loaded, then the record's ID, which is what the claim request
    /// sends.
    /// </summary>
    public int actionid = -1;

    private bool isInit;

    private UILabel Desclabel;

    /// <summary>
    /// Fixed at four slots, filled from the children List/Item0 to List/Item3.
    /// </summary>
    private Transform[] rewardlist = new Transform[4];

    private UISprite btn_sp;

    private UILabel btn_label;

    /// <summary>
    /// Copy of the record's isGetReward; 0, 1 and 2 pick the button look, and only 2 lets a click
    /// send the claim.
    /// </summary>
    private int gettype;

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void Init()
    {
        // SetDate calls this on every load, so the guard makes the child lookups happen once and
        // later loads reuse the cached references.
        if (!isInit)
        {
            Desclabel = base.transform.FindChild("namelabel").GetComponent<UILabel>();
            btn_sp = base.transform.FindChild("Btn_GetReward/bg").GetComponent<UISprite>();
            btn_label = base.transform.FindChild("Btn_GetReward/namelabel").GetComponent<UILabel>();
            for (int i = 0; i < 4; i++)
            {
                rewardlist[i] = base.transform.FindChild("List/Item" + i);
            }
            isInit = true;
        }
    }

    public void SetDate(Chargemoney mobj)
    {
        Init();
        // Must run before loading because slots keep the names and visible icons of the previous
        // record.
        ClearReward();
        LoadRewardData(mobj);
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.Click:
                _OnClick(name);
                break;
        }
    }

    private void _OnClick(string name)
    {
        int result = 0;
        // After SetReward a slot's name carries a goods index, so "Item12" is parsed to 12 and
        // passed to GetGoods; a tooltip opens only if that lookup returns goods.
        if (name.StartsWith("Item") && int.TryParse(name.Substring(4), out result))
        {
            GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(result);
            if (goods != null)
            {
                UnitySingleton<UIManager>.Instance.ShowGoodsTips(goods, ShowType.SHOW_OTHER);
            }
        }
        string key;
        switch (key = name)
        {
            case "Btn_GetReward":
                // In states 0 and 1 the button still takes clicks but sends nothing.
                if (gettype == 2)
                {
                    UnitySingleton<NetManager>.Instance.SendGetAward(actionid);
                }
                break;
        }
    }

    private void ClearReward()
    {
        for (int i = 0; i < 4; i++)
        {
            // Restores the default slot name, undoing the goods index written by SetReward.
            rewardlist[i].name = "Item" + i;
            rewardlist[i].FindChild("namelabel").gameObject.SetActive(false);
            rewardlist[i].FindChild("bg_lv").gameObject.SetActive(false);
            rewardlist[i].FindChild("good").gameObject.SetActive(false);
        }
    }

    private void SetReward(int index, int id, int num)
    {
        GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(id);
        if (goods == null)
        {
            return;
        }
        // An index of 4 or more is dropped, so rewards past the fourth never show; when the goods
        // lookup fails the slot stays hidden, yet the caller still advances its index.
        if (index < rewardlist.Length)
        {
            rewardlist[index].FindChild("namelabel").GetComponent<UILabel>().text = num.ToString();
            rewardlist[index].FindChild("bg_lv").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goods.Quality);
            rewardlist[index].FindChild("good").GetComponent<UISprite>().spriteName = goods.IconName;
            // Uses the goods' GoodIndex rather than the id passed in, and the click handler feeds
            // this value back to GetGoods.
            rewardlist[index].name = "Item" + goods.GoodIndex;
            rewardlist[index].FindChild("namelabel").gameObject.SetActive(true);
            rewardlist[index].FindChild("bg_lv").gameObject.SetActive(true);
            rewardlist[index].FindChild("good").gameObject.SetActive(true);
        }
    }

    private void LoadRewardData(Chargemoney item)
    {
        // The occupation is used as an index into ShowNormalRewardList, whose list 0 is filled
        // into the slots first.
        int byOccupation = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
        int num = 0;
        int num2 = 0;
        actionid = item.ID;
        gettype = item.isGetReward;
        // States 0 and 1 share a sprite and differ only in text; any other value leaves the button
        // as the previous record set it.
        if (gettype == 0)
        {
            btn_sp.spriteName = "SK__button5hb";
            btn_label.text = UnitySingleton<DataManager>.Instance.GetString(710191);
        }
        else if (gettype == 1)
        {
            btn_sp.spriteName = "SK__button5hb";
            btn_label.text = UnitySingleton<DataManager>.Instance.GetString(710483);
        }
        else if (gettype == 2)
        {
            btn_sp.spriteName = "SK__button5";
            btn_label.text = UnitySingleton<DataManager>.Instance.GetString(710191);
        }
        if (item.ShowNormalRewardList.Count > 0)
        {
            num2 = item.ShowNormalRewardList[0].Count;
        }
        // Slots are filled in order: with 2 rewards in list 0 and 3 in the occupation list, they
        // take indexes 0 to 4, and the fifth is dropped.
        for (int j = 0; j < num2; j++)
        {
            SetReward(num, item.ShowNormalRewardList[0][j].rewardModelId, item.ShowNormalRewardList[0][j].rewardNum);
            num++;
        }
        // An occupation id at or past the list count adds no occupation rewards.
        num2 = (byOccupation < item.ShowNormalRewardList.Count) ? item.ShowNormalRewardList[byOccupation].Count : 0;
        for (int k = 0; k < num2; k++)
        {
            SetReward(num, item.ShowNormalRewardList[byOccupation][k].rewardModelId, item.ShowNormalRewardList[byOccupation][k].rewardNum);
            num++;
        }
        // Each group fills different format arguments; a type not listed here leaves the
        // description from the previous record.
        switch ((eActionType)item.type)
        {
            case eActionType.PayEveryday:
            case eActionType.PayTotal:
            case eActionType.NewHorseDayPay:
            case eActionType.NewhorseAddUpPay:
                Desclabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(item.qDescribe), item.money.ToString());
                break;
            case eActionType.CostEveryday:
            case eActionType.CostTotal:
            case eActionType.EveryDayAlchemy:
            case eActionType.PropsConsume:
                {
                    int chargemoneyTotalNumber = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetChargemoneyTotalNumber(item.type);
                    // Below the target, current progress is wrapped in a red colour tag: progress
                    // 30 against stone 100 gives "[ff0000]30[-]" and "100"; at or above it, the
                    // target is shown twice.
                    Desclabel.text = ((chargemoneyTotalNumber < item.stone) ? string.Format(UnitySingleton<DataManager>.Instance.GetString(item.qDescribe), "[ff0000]" + chargemoneyTotalNumber + "[-]", item.stone.ToString()) : string.Format(UnitySingleton<DataManager>.Instance.GetString(item.qDescribe), item.stone.ToString(), item.stone.ToString()));
                    break;
                }
            case eActionType.VipOfTiemLimit:
                Desclabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(item.qDescribe), item.Lv.ToString());
                break;
            case eActionType.Level:
                {
                    int result = 0;
                    // If qTime does not parse as an integer, the description is not updated.
                    if (int.TryParse(item.qTime, out result))
                    {
                        Desclabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(item.qDescribe), result.ToString(), item.Lv.ToString());
                    }
                    break;
                }
            case eActionType.Login:
                // The activity time text is put in front of the description string, which is not
                // formatted with any arguments.
                Desclabel.text = MySingleton<Helper>.Instance.ShowActivityTime(item.OpenCloseTime, true) + UnitySingleton<DataManager>.Instance.GetString(item.qDescribe);
                break;
            case eActionType.ContinuityBuy:
            case eActionType.NewHorsePayByPay:
                Desclabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(item.qDescribe), item.money.ToString());
                break;
            case eActionType.ContinuityCost:
                Desclabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(item.qDescribe), item.stone.ToString());
                break;
        }
    }
}
