/*
 * Shows the guild boss list, with one GuildBossCallItem row per entry of
 * DataManager.Instance.GuildBossList, plus a reward panel for the chosen boss. Show runs Init and
 * then SetBossCall, which rebuilds the rows, copies the list into GuildBossList and shows the
 * first boss's rewards. Clicking a row parses its index from the name given at creation and
 * redraws the rewards. Clicking a reward slot opens the goods tip for the matching goodList entry.
 * btn_ok sends the call request for the clicked row, if there is one, and closes the window.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of the boss list, showing a Guildboss entry's monster level and name, its call cost and
/// a state marker.
/// </summary>
public class GuildBossCallItem : MonoBehaviour
{

    private UILabel label_lv;
    private UILabel label_name;
    private UILabel label_cost;
    private UISprite headIcon;
    private UISprite moneyIcon;
    private GameObject label_stateObj;

    private bool bInit = false;

    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        label_lv = transform.FindChild("label_lv").GetComponent<UILabel>();
        label_name = transform.FindChild("label_name").GetComponent<UILabel>();
        label_cost = transform.FindChild("label_cost").GetComponent<UILabel>();
        headIcon = transform.FindChild("headIcon").GetComponent<UISprite>();
        moneyIcon = transform.FindChild("spriteMoney").GetComponent<UISprite>();
        label_stateObj = transform.FindChild("label_satae").gameObject;
    }

    /// <summary>
    /// Looks up the monster by BossID. If none is found it logs and returns, leaving cost and state
    /// as the instantiated prefab had them.
    /// </summary>
    public void SetItemData(Guildboss guildBoss)
    {
        Init();
        MonsterBase monster = DataManager.Instance.GetMonster(guildBoss.BossID);
        if (monster == null)
        {
            Helper.LogError.Invoke("怪物为空ID :" + guildBoss.BossID);
            return;
        }
        label_lv.text = monster.Level.ToString();
        label_name.text = DataManager.Instance.GetString(monster.nDisName);
        SetConst(guildBoss);
        SetBossState(guildBoss);
    }


    /// <summary>
    /// A diamond cost takes precedence over gold, e.g. Diamond 50 with Gold 1000 shows 50 and the
    /// diamond icon. If both are 0, neither the label nor the icon is changed.
    /// </summary>
    private void SetConst(Guildboss guildBoss)
    {
        if (guildBoss.costConfig.Diamond != 0)
        {
            label_cost.text = guildBoss.costConfig.Diamond.ToString();
            moneyIcon.spriteName = "ZB_diamond";
        }
        else if (guildBoss.costConfig.Gold != 0)
        {
            label_cost.text = guildBoss.costConfig.Gold.ToString();
            moneyIcon.spriteName = "ZB_gold";
        }
    }

    private void SetBossState(Guildboss guildBoss)
    {
        // The marker is hidden first and then shown only for BossState 1, 3 or 5. The values 2 and
        // 4, and any other value, leave it hidden.
        label_stateObj.SetActive(false);
        switch (guildBoss.BossState)
        {
            case 1:
                label_stateObj.SetActive(true);
                break;
            case 2:
                break;
            case 4:
                break;
            case 3:
                label_stateObj.SetActive(true);
                break;
            case 5:
                label_stateObj.SetActive(true);
                break;
        }
    }
}


public class UIGuildBossCall : UIWindow
{
    private UILabel label_rewardGold;
    private UILabel label_rewardLilian;
    private UILabel label_rewardExp;

    /// <summary>
    /// Count of item reward slots, matching the children reward_00 to reward_03.
    /// </summary>
    private const int rewardNum = 4;

    private UISprite[] rewardbgs;
    private UISprite[] rewardIcons;
    private UILabel[] rewardLabels;
    private GuildBossCallItem bossCallItem;
    private UIGrid uigrid;
    private List<Guildboss> GuildBossList;
    private List<GoodsData> goodList;
    /// <summary>
    /// Index of the last clicked row, or -1 until one is clicked. btn_ok sends nothing while it is
    /// -1, and each show resets it.
    /// </summary>
    private int itemIndex = -1;

    private bool bInit = false;

    private void Init()
    {
        if (bInit)
            return;
        bInit = false;
        rewardbgs = new UISprite[rewardNum];
        rewardIcons = new UISprite[rewardNum];
        rewardLabels = new UILabel[rewardNum];
        label_rewardGold = transform.FindChild("reward/label_gold").GetComponent<UILabel>();
        label_rewardLilian = transform.FindChild("reward/label_lilian").GetComponent<UILabel>();
        label_rewardExp = transform.FindChild("reward/label_exp").GetComponent<UILabel>();
        for (int i = 0; i < rewardNum; i++)
        {
            rewardbgs[i] = transform.FindChild("reward/reward_0" + i + "/bg").GetComponent<UISprite>();
            rewardIcons[i] = transform.FindChild("reward/reward_0" + i + "/icon").GetComponent<UISprite>();
            rewardLabels[i] = transform.FindChild("reward/reward_0" + i + "/label").GetComponent<UILabel>();
        }
        bossCallItem = transform.FindChild("prefab/BossCallItem").GetComponent<GuildBossCallItem>();
        uigrid = transform.FindChild("uipanel/uigrid").GetComponent<UIGrid>();
    }

    /// <summary>
    /// Starts with no row chosen, so the first boss's rewards are displayed but btn_ok sends
    /// nothing until a row is clicked.
    /// </summary>
    private void SetBossCall()
    {
        itemIndex = -1;
        AddBossCallItem();
        if (GuildBossList.Count > 0)
        {
            SetRewardData(GuildBossList[0]);
        }
    }
    /// <summary>
    /// Unity defers Destroy until the end of the frame, so the children keep their places while
    /// this loop indexes them.
    /// </summary>
    private void CleanBossCallItem()
    {
        for (int i = 0; i < uigrid.transform.childCount; i++)
        {
            Destroy(uigrid.transform.GetChild(i).gameObject);
        }
    }
    private void AddBossCallItem()
    {
        CleanBossCallItem();
        GuildBossList = new List<Guildboss>();

        for (int i = 0; i < DataManager.Instance.GuildBossList.Count; i++)
        {
            GuildBossCallItem item = Instantiate(bossCallItem) as GuildBossCallItem;
            item.SetItemData(DataManager.Instance.GuildBossList[i]);
            // The name encodes the list index, e.g. the third entry is GuildBossItem_02. _OnClick
            // splits it on '_' to get "02", which parses as 2.
            item.transform.name = "GuildBossItem_0" + i;
            item.transform.parent = uigrid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            // GuildBossList keeps the same order as the rows, so a parsed row index picks the
            // matching boss.
            GuildBossList.Add(DataManager.Instance.GuildBossList[i]);
        }
        uigrid.repositionNow = true;
    }

    /// <summary>
    /// Resets the three currency labels to "0" and blanks all four slots, then fills them from the
    /// rewards for the main player's occupation.
    /// </summary>
    private void SetRewardData(Guildboss guildBoss)
    {
        int j = 0;
        label_rewardExp.text = "0";
        label_rewardGold.text = "0";
        label_rewardLilian.text = "0";
        for (int k = 0; k < rewardNum; k++)
        {
            rewardIcons[k].spriteName = string.Empty;
            rewardbgs[k].spriteName = string.Empty;
            rewardLabels[k].text = string.Empty;
        }


        goodList = new List<GoodsData>();
        // RewardIcons is indexed by byOccupation, so an entry for the player's value has to exist.
        List<RewardData> rewardData = guildBoss.RewardIcons[PlayerManager.Instance.GetMainPlayer().byOccupation];
        for (int i = 0; i < rewardData.Count; i++)
        {
            // Model ids 34050, 34051 and 34052 go to the gold, lilian and exp labels. Any other id
            // is looked up as goods for the next free slot.
            if (rewardData[i].rewardModelId == 34050)
            {
                label_rewardGold.text = DataManager.Instance.GetString(720054) + rewardData[i].rewardNum.ToString();
            }
            else if (rewardData[i].rewardModelId == 34051)
            {
                label_rewardLilian.text = DataManager.Instance.GetString(720055) + rewardData[i].rewardNum.ToString();
            }
            else if (rewardData[i].rewardModelId == 34052)
            {
                label_rewardExp.text = DataManager.Instance.GetString(720056) + rewardData[i].rewardNum.ToString();
            }
            else
            {


                GoodsData goods = GoodsManager.Instance.GetGoods(rewardData[i].rewardModelId);
                if (goods == null)
                {
                    Helper.LogError.Invoke("物品为空啊");
                    // An unknown item stops the fill. Slots after it stay empty.
                    return;
                }


                // Items beyond the fourth are ignored. Slots that are not reached this time stay
                // empty.
                if (j < rewardNum)
                {
                    rewardIcons[j].spriteName = goods.IconName;
                    rewardbgs[j].spriteName = GoodsManager.Instance.GetLevelIconName(goods.Quality);
                    rewardLabels[j].text = rewardData[i].rewardNum.ToString();
                    // goodList grows in step with j, so a click on slot reward_0N finds its goods
                    // at goodList[N].
                    goodList.Add(goods);
                    j++;
                }

            }
        }

    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
            default:
                break;
        }
    }
    private void _OnClick(string name)
    {
        // Row names have the form GuildBossItem_0N. The part after the underscore is parsed
        // straight into itemIndex.
        if (name.StartsWith("GuildBossItem_0"))
        {
            string indexStr = name.Split(new char[] { '_' })[1];
            if (int.TryParse(indexStr, out itemIndex))
            {
                SetRewardData(GuildBossList[itemIndex]);
            }
            else
            {
                Helper.LogError.Invoke("转型错误:" + indexStr);
            }
            return;
        }
        if (name.StartsWith("reward_0"))
        {
            // A slot named reward_0N gives N. A slot with no goods behind it fails the Count check
            // and is ignored.
            string indexStr = name.Replace("reward_0", string.Empty);
            int index = 0;
            if (int.TryParse(indexStr, out index))
            {
                if (goodList.Count > index)
                {
                    UIManager.Instance.ShowGoodsTips(goodList[index], ShowType.SHOW_OTHER);
                }

            }
            else
            {
                Helper.LogError.Invoke("转型错误");
            }
            return;
        }
        switch (name)
        {
            case "btn_close":
                Hide();
                break;
            case "btn_canel":
                Hide();
                break;
            case "btn_ok":
                // The call is sent only after a row has been clicked. The window closes either
                // way.
                if (itemIndex != -1)
                {
                    NetManager.Instance.SendReqCallBossMessage(GuildBossList[itemIndex].BossID);
                }
                Hide();
                break;
            default:
                break;
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void Show()
    {
        base.Show();
        Init();
        SetBossCall();
    }
}
