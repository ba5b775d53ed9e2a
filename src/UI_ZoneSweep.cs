/*
 * Sweep result window. Show opens it for a zone, caches UI references once through Init, clears
 * the rewards and remembers the zone id that the sweep button sends to NetManager. SetSweepReward
 * routes three model ids into the top labels, queues every other reward for a slot and starts one
 * fly-in tween per slot. EffectNotify, called with a finished effect object, then reveals that
 * slot's icon, quality frame and count. Clicking a slot opens goods tips for its item.
 */
using System.Collections.Generic;
using UnityEngine;
using com.game.proto;

public class UI_ZoneSweep: UIWindow
{
    /// <summary>
    /// Number of reward slots; the slot child names are built from it in Init.
    /// </summary>
    const int rewardMaxNum = 12;
    private UITexture tittle_texture;
    private UITexture tittle_Success;
    private UILabel label_exp;
    private UILabel label_gold;
    private UILabel label_lilian;
    private UISprite[] rewards;
    private UILabel[] rewardNums;
    private UISprite[] rewardbgs;
    private GameObject sweepCostObj;
    private GameObject successSpr;
    private GameObject sweepSpr;
    private UILabel label_costDiamond;

    /// <summary>
    /// goodsDataList[i] and goodsNums[i] together describe slot i, in the order SetSweepReward
    /// fills them.
    /// </summary>
    List<GoodsData> goodsDataList;
    List<int> goodsNums;
    private TweenPosition panelShowPosition;
    private TweenPosition[] effectPositons;

    /// <summary>
    /// Stored by Show and sent with the sweep check when btn_sweep is clicked.
    /// </summary>
    private int MyChooseZoneModelID = 0;

    bool bInit = false;
    private void Init()
    {
        if (bInit) return;
        bInit = true;
        tittle_texture = transform.FindChild("fream/bg_tittle").GetComponent<UITexture>();

        tittle_Success = transform.FindChild("fream/bg_tittle_success").GetComponent<UITexture>();

        label_exp = transform.FindChild("top/label_exp").GetComponent<UILabel>();
        label_exp.text = string.Empty;
        label_gold = transform.FindChild("top/label_gold").GetComponent<UILabel>();
        label_gold.text = string.Empty;
        label_lilian = transform.FindChild("top/label_lilian").GetComponent<UILabel>();
        label_lilian.text = string.Empty;

        rewards = new UISprite[rewardMaxNum];
        rewardbgs = new UISprite[rewardMaxNum];

        rewardNums = new UILabel[rewardMaxNum];
        effectPositons = new TweenPosition[rewardMaxNum];
        for (int i = 0; i < rewardMaxNum; i++) 
        {
            // Slots below 10 use a zero-padded name: i = 3 gives "center/reward03", while i = 11
            // gives "center/reward11".
            if (i >= 10)
            {
                rewards[i] = transform.FindChild("center/reward" + i + "/reward").GetComponent<UISprite>();
                rewardbgs[i] = transform.FindChild("center/reward" + i + "/bg").GetComponent<UISprite>();
                rewardNums[i] = transform.FindChild("center/reward" + i + "/num").GetComponent<UILabel>();
                effectPositons[i] = transform.FindChild("effectMove/effect" + i).GetComponent<TweenPosition>();
            }
            else
            {
                rewards[i] = transform.FindChild("center/reward0" + i + "/reward").GetComponent<UISprite>();
                rewardbgs[i] = transform.FindChild("center/reward0" + i + "/bg").GetComponent<UISprite>();
                rewardNums[i] = transform.FindChild("center/reward0" + i + "/num").GetComponent<UILabel>();
                effectPositons[i] = transform.FindChild("effectMove/effect0" + i).GetComponent<TweenPosition>();
            }
            rewards[i].gameObject.SetActive(false);
            rewardNums[i].gameObject.SetActive(false);
        }

        successSpr = transform.FindChild("fream/bg_tittle_success").gameObject;
        sweepSpr = transform.FindChild("fream/bg_tittle").gameObject;
        sweepCostObj = transform.FindChild("btn/btn_sweep/cost").gameObject;
        label_costDiamond = sweepCostObj.transform.FindChild("label_diamond").GetComponent<UILabel>();
        label_costDiamond.text = string.Empty;

        panelShowPosition = GetComponent<TweenPosition>();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    _Onclick(name);
                }
                break;
        }
    }

    private void _Onclick(string name)
    {
        // A slot named "reward03" becomes "03" once "reward" is removed, which parses to 3 and
        // indexes goodsDataList. An index past the list is ignored, and a name that does not parse
        // is logged.
        if (name.StartsWith("reward"))
        {
            string sn = name.Replace("reward", string.Empty);
            int index = 0;
            if (int.TryParse(sn, out index))
            {
                if (index >= goodsDataList.Count) return;
                UnitySingleton<UIManager>.Instance.ShowGoodsTips(goodsDataList[index], ShowType.SHOW_OTHER);
            }
            else
            {
                Helper.Log("转型错误:" + name);
                return;
            }
            return;
        }
        switch (name)
        {
            case "btn_closeWindow":
            case "btn_close":
                {
                    Hide();
                    break;
                }
			case "btn_sweep":
				{
					UnitySingleton<NetManager>.Instance.SendCheckSweep(MyChooseZoneModelID);
					break;
				}
        }
    }

    private void CleanReward()
    {
        label_exp.text = string.Empty;
        label_gold.text = string.Empty;
        label_lilian.text = string.Empty;
        
        for (int i = 0; i < rewardMaxNum; i++)
        {
            rewardNums[i].gameObject.SetActive(false);
            rewards[i].gameObject.SetActive(false);
        }
    }

    public void SetSweepReward(int zoneModelID, List<RewardGoods> rewardGoodList, int need)
    {
        // Show resets the labels, title sprites and zone id first; this method then switches the
        // title to the success state.
        Show(zoneModelID);
        label_costDiamond.text = need.ToString();

        // Show starts loading "Success3" into the same texture, and this coroutine, started after
        // it, loads "Success2".
        StartCoroutine(Helper.SetTexture("Success2", tittle_Success));

        successSpr.SetActive(true);
        sweepSpr.SetActive(false);

        int index = 0;

        goodsDataList = new List<GoodsData>();
        goodsNums = new List<int>();
        
        // All slots are hidden and their frames set to the empty sprite before new rewards are
        // placed.
        for (int i = 0; i < rewardMaxNum; i++) 
        {
            rewards[i].gameObject.SetActive(false);
            rewardNums[i].gameObject.SetActive(false);
            rewardbgs[i].spriteName = "ZB_empty";
        }
        for (int k = 0; k < rewardGoodList.Count; k++)
        {
            var good = rewardGoodList[k];
            // These three model ids fill top labels and take no slot, so they do not advance
            // index.
            if (good.goodsModelId == 34050)
            {
                label_gold.text = good.goodsNum.ToString();
            }
            else if (good.goodsModelId == 34051)
            {
                label_lilian.text = good.goodsNum.ToString();
            }
            else if (good.goodsModelId == 34052)
            {
                label_exp.text = good.goodsNum.ToString();
            }
            else
            {
                // index counts only slot rewards: for [34050, A, 34052, B], A goes to slot 0 and B
                // to slot 1.
                GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods(good.goodsModelId);
                goodsDataList.Add(data);
                goodsNums.Add(good.goodsNum);

                // The slot itself stays hidden; the tween restarts from its start, and
                // EffectNotify shows the slot when the effect arrives.
                effectPositons[index].ResetToBeginning();
                effectPositons[index].gameObject.SetActive(true);
                effectPositons[index].enabled = true;

                index++;
            }
        }

        for (int j = index; j < rewardMaxNum; j++)
        {
            rewards[j].gameObject.SetActive(false);
            rewardNums[j].gameObject.SetActive(false);
            rewardbgs[j].spriteName = "ZB_empty";
        }
    }

    public void Show(int zoneModelID)
    {
        gameObject.SetActive(true);
        Init();
        CleanReward();
        successSpr.SetActive(false);
        StartCoroutine(Helper.SetTexture("Success3", tittle_Success));

        sweepSpr.SetActive(true);

        MyChooseZoneModelID = zoneModelID;

        // Enabling the tween plays the show motion; Hide rewinds it so the next Show plays it
        // again.
        panelShowPosition.enabled = true;
    }

    public override void Hide()
    {
        panelShowPosition.ResetToBeginning();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// An effect named "effect07" becomes "07", which parses to 7, the same index as the slot and
    /// goodsDataList; a name that does not parse changes nothing.
    /// </summary>
    public void EffectNotify(GameObject effectObject)
    {
        string name = effectObject.transform.name;
        name = name.Replace("effect", string.Empty);
        int index = -1;
        if(int.TryParse(name, out index))
        {
            effectPositons[index].gameObject.SetActive(false);
            GoodsData data = goodsDataList[index];
            rewards[index].gameObject.SetActive(true);
            rewardNums[index].gameObject.SetActive(true);
            rewardbgs[index].gameObject.SetActive(true);
            // The frame sprite is chosen by the goods' quality through GoodsManager.
            rewardbgs[index].spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(data.Quality);
            rewards[index].spriteName = data.IconName;
            rewardNums[index].text = goodsNums[index].ToString();
        }
    }
}
