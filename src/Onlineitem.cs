/*
 * Shows one online-time reward. SetOnlineData reads the claim state for the reward's day, shows a
 * claim button, a claimed marker or a countdown panel, and fills two reward slots. While the state
 * is 0, Update counts played seconds locally, starting from the passed dayOnlineTime. It refreshes
 * the remaining time every frame and switches to the claim button once DayTime is reached. Both
 * the countdown and the click handling depend on the fields that SetOnlineData stores.
 */
using UnityEngine;
using com.game.proto;
using System.Collections.Generic;

public class Onlineitem : UIController {
    /// <summary>
    /// Two slots, found as reward/good00 and reward/good01.
    /// </summary>
    const int REWARDNUM = 2;
    GameObject[] rewardsObj;
    UISprite[] rewardIcons;
    UISprite[] rewardbgs;
    UILabel[] rewardlabels;
    UILabel label_tittle;
    UILabel label_reftime;
    GameObject btn_gotObj;
    GameObject btn_cangetObj;
    GameObject descObj;

    public OnlineReward onlineMyReward;
    private List<GoodsData> goodsDataList = new List<GoodsData>();
    private int dayvalue;
    private int myDayOnlineTime;
    bool bInit = false;
    /// <summary>
    /// Accumulates frame time until a whole second has passed.
    /// </summary>
    private float mytime = 0;

    void Init() {
        if (bInit)
            return;
        bInit = true;
        rewardsObj = new GameObject[REWARDNUM];
        rewardIcons = new UISprite[REWARDNUM];
        rewardbgs = new UISprite[REWARDNUM];
        rewardlabels = new UILabel[REWARDNUM];
        for (int i = 0; i < REWARDNUM; ++i) {
            rewardsObj[i] = transform.FindChild("reward/good0" + i).gameObject;
            rewardIcons[i] = rewardsObj[i].transform.FindChild("icon").GetComponent<UISprite>();
            rewardbgs[i] = rewardsObj[i].transform.FindChild("bg").GetComponent<UISprite>();
            rewardlabels[i] = rewardsObj[i].transform.FindChild("num").GetComponent<UILabel>();
        }
        label_tittle = transform.FindChild("desc/label_tittle").GetComponent<UILabel>();
        label_reftime = transform.FindChild("desc/label_reftime").GetComponent<UILabel>();
        btn_gotObj = transform.FindChild("btn_got").gameObject;
        btn_cangetObj = transform.FindChild("btn_canget").gameObject;
        descObj = transform.FindChild("desc").gameObject;
    }

    public void SetOnlineData(OnlineReward onlineReward, int dayOnlineTime) {
        Init();
        goodsDataList.Clear();
        onlineMyReward = onlineReward;
        myDayOnlineTime = dayOnlineTime;
        // State 1 means claimable, 2 means claimed and 0 means still counting down; the three
        // objects follow it one-to-one.
        dayvalue = UnitySingleton<DataManager>.Instance.GetOnlineRewardDayValue(onlineReward.DayID);
        btn_cangetObj.SetActive(dayvalue == 1);
        btn_gotObj.SetActive(dayvalue == 2);
        descObj.SetActive(dayvalue == 0);
        // activeInHierarchy also needs every parent to be active, so a row set up while hidden
        // skips these texts. Update later rewrites only label_reftime.
        if (descObj.activeInHierarchy) {
            label_tittle.text = UnitySingleton<DataManager>.Instance.GetString(onlineReward.DayTimeDesc);
            // Remaining seconds are DayTime minus the online time passed in. SetLastTimeShow
            // formats them inside [ff0000]…[-] color markup.
            label_reftime.text = UnitySingleton<DataManager>.Instance.GetString(720184) + " [ff0000]" + MySingleton<Helper>.Instance.SetLastTimeShow(onlineReward.DayTime - dayOnlineTime, 2) + "[-]";
        }
        int num = onlineReward.GerAllRewardNum();
        for (int i = 0; i < REWARDNUM; ++i) {
            if (i >= num) {
                rewardsObj[i].SetActive(false);
            } else {
                RewardData reward = onlineReward.GetReardData(i);
                if (reward != null) {
                    GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(reward.rewardModelId);
                    if (goods != null) {
                        goodsDataList.Add(goods);
                        rewardsObj[i].SetActive(true);
                        rewardIcons[i].spriteName = goods.IconName;
                        rewardbgs[i].spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goods.Quality);
                        rewardlabels[i].text = reward.rewardNum.ToString();
                    }
                } else {
                    rewardsObj[i].SetActive(false);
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
        // A click on "good01" has "good" stripped to leave "01", which is parsed as index 1 into
        // the resolved goods list.
        if (name.StartsWith("good")) {
            name = name.Replace("good", string.Empty);
            int index = 0;
            if (int.TryParse(name, out index)) {
                if (goodsDataList.Count > index) {
                    UnitySingleton<UIManager>.Instance.ShowGoodsTips(goodsDataList[index], ShowType.SHOW_OTHER);
                }
            }
        } else if (name.Equals("btn_canget")) {
            // The claim request always passes welfare type 1 with this reward's DayID.
            UnitySingleton<NetManager>.Instance.SendReqGetWelfareMessage(1, onlineMyReward.DayID);
        }
    }

    /// <summary>
    /// Does work only after SetOnlineData has stored a reward, and only while the state is still 0.
    /// </summary>
    void Update() {
        if (onlineMyReward == null)
            return;
        if (dayvalue == 0) {
            mytime += Time.deltaTime;
            // Resetting to zero drops any time beyond the full second, so the local count can fall
            // slightly behind real time.
            if (mytime >= 1) {
                mytime = 0;
                myDayOnlineTime++;
            }
            // Example: DayTime 600 and dayOnlineTime 590 reach 0 after about ten counted seconds.
            // The value is then clamped at 0, the state becomes 1 and the claim button replaces
            // the countdown panel, and later frames skip this block.
            int value = onlineMyReward.DayTime - myDayOnlineTime;
            if (value <= 0) {
                value = 0;
                dayvalue = 1;
                btn_cangetObj.SetActive(dayvalue == 1);
                btn_gotObj.SetActive(dayvalue == 2);
                descObj.SetActive(dayvalue == 0);
            }
            label_reftime.text = UnitySingleton<DataManager>.Instance.GetString(720184) + " [ff0000]" + MySingleton<Helper>.Instance.SetLastTimeShow(value, 2) + "[-]";
        }
    }
}
