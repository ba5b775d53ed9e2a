/*
 * Fills one day cell of a seven-day login reward list and handles its clicks. setData writes the
 * day title and shows one of three buttons from the claim state DataManager reports for the day.
 * It then fills up to seven reward slots from the reward's entries and keeps the resolved goods in
 * goodsDataList. The click handlers read that list for item tips and send a claim request with
 * dayType and the stored reward's DayID, so setData must run first.
 */
using UnityEngine;
using com.game.proto;
using System.Collections.Generic;

public class ContinuedDayItem : UIController {
    /// <summary>
    /// Number of reward slots. Init expects children named reward/goodIcon00 to reward/goodIcon06.
    /// </summary>
    const int rewardNum = 7;
    UILabel label_dayTittle;
    GameObject btn_GetObj;
    GameObject btn_NotGetObj;
    GameObject btn_canotObj;

    GameObject[] rewardObjs;
    UISprite[] goodIcons;
    UISprite[] goodKuangs;
    UILabel[] good_reNums;
    private List<GoodsData> goodsDataList;
    public WelfareSevenReward loingMyReward;
    public int dayType;
    bool bInit = false;

    /// <summary>
    /// Builds the list and the slot arrays once; the guard keeps repeat calls from rebuilding them.
    /// </summary>
    void Init() {
        if (bInit)
            return;
        bInit = true;
        goodsDataList = new List<GoodsData>();
        label_dayTittle = transform.FindChild("label_dayTittle").GetComponent<UILabel>();
        btn_GetObj = transform.FindChild("btn_Get").gameObject;
        btn_NotGetObj = transform.FindChild("btn_notGet").gameObject;
        btn_canotObj = transform.FindChild("btn_canot").gameObject;
        rewardObjs = new GameObject[rewardNum];
        goodIcons = new UISprite[rewardNum];
        goodKuangs = new UISprite[rewardNum];
        good_reNums = new UILabel[rewardNum];
        for (int i = 0; i < rewardNum; ++i) {
            rewardObjs[i] = transform.FindChild("reward/goodIcon0" + i).gameObject;
            goodIcons[i] = rewardObjs[i].transform.FindChild("icon").GetComponent<UISprite>();
            goodKuangs[i] = rewardObjs[i].transform.FindChild("bg").GetComponent<UISprite>();
            good_reNums[i] = rewardObjs[i].transform.FindChild("num").GetComponent<UILabel>();
        }
    }

    public void setData(WelfareSevenReward Reward, int itemType) {
        Init();
        goodsDataList.Clear();
        dayType = itemType;
        loingMyReward = Reward;
        int dayValue = UnitySingleton<DataManager>.Instance.GetSevenRewardDayValue(Reward.DayID);
        // Only days 1 to 3 get their own suffix. DayID 1 gives "1 st" and DayID 21 gives "21 th".
        if (Reward.DayID == 1) {
            label_dayTittle.text = Reward.DayID + " st";
        } else if (Reward.DayID == 2) {
            label_dayTittle.text = Reward.DayID + " nd";
        } else if (Reward.DayID == 3) {
            label_dayTittle.text = Reward.DayID + " rd";
        } else {
            label_dayTittle.text = Reward.DayID + " th";
        }
        Helper.LogError("label_dayTittle" + label_dayTittle);
        // dayValue 1 shows the claim button, 2 the not-get button and 0 the cannot button. Any
        // other value hides all three.
        btn_GetObj.SetActive(dayValue == 1);
        btn_NotGetObj.SetActive(dayValue == 2);
        btn_canotObj.SetActive(dayValue == 0);
        int num = Reward.GerAllRewardNum();
        // Slots at or past the reward count are hidden, and a null reward hides its slot. A slot
        // whose goods lookup returns null keeps its previous active state and adds nothing to
        // goodsDataList.
        for (int i = 0; i < rewardNum; ++i) {
            if (i >= num) {
                rewardObjs[i].SetActive(false);
            } else {
                RewardData reward = Reward.GetReardData(i);
                if (reward != null) { 
                    GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(reward.rewardModelId);
                    if (goods != null) {
                        goodsDataList.Add(goods);
                        rewardObjs[i].SetActive(true);
                        goodIcons[i].spriteName = goods.IconName;
                        goodKuangs[i].spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goods.Quality);
                        good_reNums[i].text = reward.rewardNum.ToString();
                    }
                } else {
                    rewardObjs[i].SetActive(false);
                }
            }
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent) {
        base.OnUIEvent(name, envent);
        switch (envent) {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }

    void _OnClick(string name) {
        // Slot clicks arrive by child name: "goodIcon03" becomes "03" and parses to 3.
        // goodsDataList holds only resolved goods, in slot order, so the list index matches the
        // slot only while no earlier slot was skipped.
        if (name.StartsWith("goodIcon")) {
            name = name.Replace("goodIcon", string.Empty);
            int index = 0;
            if (int.TryParse(name, out index)) {
                if (goodsDataList.Count > index) {
                    UnitySingleton<UIManager>.Instance.ShowGoodsTips(goodsDataList[index], ShowType.SHOW_OTHER);
                }
            }
        } else if (name.Equals("btn_Get")) {
            UnitySingleton<NetManager>.Instance.SendReqGetWelfareMessage(dayType,loingMyReward.DayID);
        }
    }
}
