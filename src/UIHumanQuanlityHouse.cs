/*
 * Runs a guild reward draw panel: ten item slots are dealt the rewards for the guild level and
 * chosen draw type in random order, and a highlight ring steps around them, slowing each step
 * until it stops on the reward the server result names. Show sets up the components, requests the
 * draw count and deals the rewards. ShowDoneCount delivers a result and starts the ring when the
 * main player's member entry has byJob 1. Update drives the stepping; a match starts a coroutine
 * that fades the trail, announces the winner, sends request 3 and resets the round. IsSweepsTaking
 * marks a running round; only that coroutine or CloseBtn clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using com.game.proto;
using System;

public class UIHumanQuanlityHouse : UIWindow
{
    private bool bInte = false;

    private UILabel BeginLabel;
    private UILabel TipsLabel;
    private UILabel TipsOfJurisdiction;
    private UIToggle Contributer;
    private UIToggle PlayerOnLine;
    private UILabel ContributerLabel;
    private UILabel PlayerOnLineLabel;
    private GameObject GoodsItemGride;
    private UISprite[] ItemGroup;
    private UILabel[] ItemNum;

    private int levelint;
    private GameObject[] effect_obj;
    /// <summary>
    /// Countdown in seconds to the ring's next step; resettime keeps the starting 0.02 so each
    /// round restarts at the same pace.
    /// </summary>
    private float timer = 0.02f;
    /// <summary>
    /// Slot the ring highlights; -1 between rounds so the first step moves to slot 0.
    /// </summary>
    private int n = -1;
    /// <summary>
    /// True from the moment a result arrives until the round ends or the panel closes; while set,
    /// Begin refuses and the type toggles do not reshuffle the grid.
    /// </summary>
    private bool IsSweepsTaking = false;
    private float resettime;
    /// <summary>
    /// Gates the ring animation in Update; set only by ShowGetGoodsEffect and cleared when the ring
    /// lands on the won reward or on close.
    /// </summary>
    private bool IsAbleToGetGoods = false;
    private int Goods_id;
    private string player_name;
    private int goods_Count;
    private UILabel TipsOfGettingGoods;
    /// <summary>
    /// Last draw type picked by the toggles; it is kept when neither toggle is on.
    /// </summary>
    private int Chooseid = 1;
    /// <summary>
    /// Hidden labels holding each slot's reward model id as text; the ring's stop check and the
    /// item click tips read the id back from the hierarchy by name.
    /// </summary>
    private UILabel[] labelofid;
    private bool IsFirstAnimationDone = false;
    /// <summary>
    /// Once set, these two stay true for the life of the panel, so only the first round grows its
    /// trail over its first two steps.
    /// </summary>
    private bool IsFristGo = false;
    private bool IsSecondGo = false;
    private bool Isbreke = false;
    /// <summary>
    /// Steps taken in the current round; each one stretches the next interval by 0.01 s.
    /// </summary>
    private int GoTime = 0;
    /// <summary>
    /// Draws used and allowed today; Begin refuses only when the two are exactly equal.
    /// </summary>
    private  int usetime;
    private int maxcount;

    /// <summary>
    /// 初始化组件
    /// </summary>
    private void InteCompent()
    {

        // The child lookups run once; the lines after this block run on every Show, re-reading the
        // guild level, forcing the Contributer toggle on, clearing the ring and refreshing the
        // tips text.
        if (!bInte)
        {
            bInte = true;
            //找出所有组件
            BeginLabel = transform.FindChild("Panel/Btn_Begin/BeginLabel").GetComponent<UILabel>();
            TipsLabel = transform.FindChild("Panel/ShowTips/MaskOfLable/TipsLabel").GetComponent<UILabel>();
            TipsOfJurisdiction = transform.FindChild("Panel/TipsOfJurisdiction").GetComponent<UILabel>();
            TipsOfGettingGoods = transform.FindChild("Panel/TipsOfGettingGoods").GetComponent<UILabel>();
            Contributer = transform.FindChild("Panel/Toggle/Contributer").GetComponent<UIToggle>();
            PlayerOnLine = transform.FindChild("Panel/Toggle/PlayerOnLine").GetComponent<UIToggle>();
            ContributerLabel = transform.FindChild("Panel/Toggle/ContributerLabel").GetComponent<UILabel>();
            PlayerOnLineLabel = transform.FindChild("Panel/Toggle/PlayerOnLineLabel").GetComponent<UILabel>();
            PlayerOnLineLabel.text = UnitySingleton<DataManager>.Instance.GetString(620387);
            ContributerLabel.text = UnitySingleton<DataManager>.Instance.GetString(620386);
            GoodsItemGride = transform.FindChild("Panel/GoodsItemGride").gameObject;
            ItemGroup = new UISprite[10];
            ItemGroup[0] = GoodsItemGride.transform.FindChild("Item01/good").GetComponent<UISprite>();
            ItemGroup[1] = GoodsItemGride.transform.FindChild("Item02/good").GetComponent<UISprite>();
            ItemGroup[2] = GoodsItemGride.transform.FindChild("Item03/good").GetComponent<UISprite>();
            ItemGroup[3] = GoodsItemGride.transform.FindChild("Item04/good").GetComponent<UISprite>();
            ItemGroup[4] = GoodsItemGride.transform.FindChild("Item05/good").GetComponent<UISprite>();
            ItemGroup[5] = GoodsItemGride.transform.FindChild("Item06/good").GetComponent<UISprite>();
            ItemGroup[6] = GoodsItemGride.transform.FindChild("Item07/good").GetComponent<UISprite>();
            ItemGroup[7] = GoodsItemGride.transform.FindChild("Item08/good").GetComponent<UISprite>();
            ItemGroup[8] = GoodsItemGride.transform.FindChild("Item09/good").GetComponent<UISprite>();
            ItemGroup[9] = GoodsItemGride.transform.FindChild("Item10/good").GetComponent<UISprite>();
            ItemNum = new UILabel[10];
            ItemNum[0] = GoodsItemGride.transform.FindChild("Item01/namelabel").GetComponent<UILabel>();
            ItemNum[1] = GoodsItemGride.transform.FindChild("Item02/namelabel").GetComponent<UILabel>();
            ItemNum[2] = GoodsItemGride.transform.FindChild("Item03/namelabel").GetComponent<UILabel>();
            ItemNum[3] = GoodsItemGride.transform.FindChild("Item04/namelabel").GetComponent<UILabel>();
            ItemNum[4] = GoodsItemGride.transform.FindChild("Item05/namelabel").GetComponent<UILabel>();
            ItemNum[5] = GoodsItemGride.transform.FindChild("Item06/namelabel").GetComponent<UILabel>();
            ItemNum[6] = GoodsItemGride.transform.FindChild("Item07/namelabel").GetComponent<UILabel>();
            ItemNum[7] = GoodsItemGride.transform.FindChild("Item08/namelabel").GetComponent<UILabel>();
            ItemNum[8] = GoodsItemGride.transform.FindChild("Item09/namelabel").GetComponent<UILabel>();
            ItemNum[9] = GoodsItemGride.transform.FindChild("Item10/namelabel").GetComponent<UILabel>();
            labelofid = new UILabel[10];
            labelofid[0] = GoodsItemGride.transform.FindChild("Item01/labelofid").GetComponent<UILabel>();
            labelofid[1] = GoodsItemGride.transform.FindChild("Item02/labelofid").GetComponent<UILabel>();
            labelofid[2] = GoodsItemGride.transform.FindChild("Item03/labelofid").GetComponent<UILabel>();
            labelofid[3] = GoodsItemGride.transform.FindChild("Item04/labelofid").GetComponent<UILabel>();
            labelofid[4] = GoodsItemGride.transform.FindChild("Item05/labelofid").GetComponent<UILabel>();
            labelofid[5] = GoodsItemGride.transform.FindChild("Item06/labelofid").GetComponent<UILabel>();
            labelofid[6] = GoodsItemGride.transform.FindChild("Item07/labelofid").GetComponent<UILabel>();
            labelofid[7] = GoodsItemGride.transform.FindChild("Item08/labelofid").GetComponent<UILabel>();
            labelofid[8] = GoodsItemGride.transform.FindChild("Item09/labelofid").GetComponent<UILabel>();
            labelofid[9] = GoodsItemGride.transform.FindChild("Item10/labelofid").GetComponent<UILabel>();
            effect_obj = new GameObject[10];
            effect_obj[0] = GoodsItemGride.transform.FindChild("Item01/UI_xuanzekuang").gameObject;
            effect_obj[1] = GoodsItemGride.transform.FindChild("Item02/UI_xuanzekuang").gameObject;
            effect_obj[2] = GoodsItemGride.transform.FindChild("Item03/UI_xuanzekuang").gameObject;
            effect_obj[3] = GoodsItemGride.transform.FindChild("Item04/UI_xuanzekuang").gameObject;
            effect_obj[4] = GoodsItemGride.transform.FindChild("Item05/UI_xuanzekuang").gameObject;
            effect_obj[5] = GoodsItemGride.transform.FindChild("Item06/UI_xuanzekuang").gameObject;
            effect_obj[6] = GoodsItemGride.transform.FindChild("Item07/UI_xuanzekuang").gameObject;
            effect_obj[7] = GoodsItemGride.transform.FindChild("Item08/UI_xuanzekuang").gameObject;
            effect_obj[8] = GoodsItemGride.transform.FindChild("Item09/UI_xuanzekuang").gameObject;
            effect_obj[9] = GoodsItemGride.transform.FindChild("Item10/UI_xuanzekuang").gameObject;
            resettime = timer;
            // The id labels are made invisible because they only carry data.
            this.ClearShow();
        }
        // Must be read before Show deals rewards, since the deal uses this level.
        levelint = DataManager.Instance.MyTradeInfo.level;
        Contributer.value = true;
        HideTheEffect();
        ShowAbleTips();

    }
    public override void Hide()
    {
        base.Hide();
    }

    private void HideTheEffect()
    {
        for (int i = 0; i < effect_obj.Length; i++)
        {
            effect_obj[i].SetActive(false);
        }
    }

    private void ClearShow()
    {
        for (int i = 0; i < labelofid.Length; i++)
        {
            labelofid[i].alpha = 0;
        }
    }
    private void ShowGetGoodsEffect()
    {
        // The ring starts for the main player only if their member entry has byJob 1; otherwise
        // the round stays marked as running with no animation until Close clears it.
        long id = PlayerManager.Instance.GetMainPlayer().ID;
        if (IsSweepsTaking)
        {
            if (DataManager.Instance.MyTradeMenber[id].byJob == 1)
            {
                IsAbleToGetGoods = true;
            }
        }
    }

    private void CatchTheGoods()
    {
        // The stop check begins only once the interval has grown past 0.35 s, from about the 34th
        // step (0.02 + 0.01 × 34 = 0.36), so the ring first makes more than three laps of the ten
        // slots before it can stop on the slot whose hidden id matches the won reward.
        if (timer > 0.35f)
        {
            // Reads the id label beside the highlighted frame, so the match holds wherever the
            // shuffle placed the reward.
            if (effect_obj[n].transform.parent.transform.FindChild("labelofid").GetComponent<UILabel>().text == Goods_id.ToString())
            {
                // Clearing this stops further steps in Update; the rest of the wind-down runs in
                // the coroutine.
                IsAbleToGetGoods = false;
                Helper.LogError("ddddddddddd" + IsAbleToGetGoods);
                StartCoroutine(HadeTheEffectByTime());
            }
        }

    }


    /// <summary>
    /// Picks the two trail slots behind n with wrap-around: n 0 gives 9 and 8, n 1 gives 0 and 9,
    /// otherwise n-1 and n-2. It turns them off one second apart, keeps the winning slot lit 3.5 s
    /// more, then announces the result, sends request 3 and resets the round state so the next
    /// result starts from slot 0 at the starting pace.
    /// </summary>
    IEnumerator HadeTheEffectByTime()
    {
        int num = n - 1;
        int twonum = num - 1;
        if (n == 0)
        {
            num = 9;
            twonum = 8;
        }
        if (n == 1)
        {
            num = 0;
            twonum = 9;
        }
        yield return new WaitForSeconds(1.0f);
        effect_obj[twonum].SetActive(false);
        yield return new WaitForSeconds(1.0f);
        effect_obj[num].SetActive(false);
        yield return new WaitForSeconds(3.5f);
        effect_obj[n].SetActive(false);
        ShowGetterOfGoods();
        NetManager.Instance.ReqGuildCharacterHouseMessage(3);
        IsSweepsTaking = false;
        n = -1;
        timer = resettime;
        GoTime = 0;
        Isbreke = true;

    }

    private void ShowGettingGoodsEffect()
    {
        if (IsAbleToGetGoods)
        {
            Isbreke = false;
            // At most one step per frame, taken when the countdown reaches zero; the first step
            // comes after 0.02 s, then intervals run 0.03, 0.04, 0.05 s and so on, since GoTime is
            // raised before the new interval is set.
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                GoTime = GoTime + 1;
                timer = resettime + (0.01f * GoTime);
                // Every step clears all frames and redraws slot n plus up to two slots behind it,
                // a three-slot trail that wraps from 0 back to 9.
                HideTheEffect();
                n = n + 1;
                if (n > 9)
                {
                    n = 0;
                }
                effect_obj[n].SetActive(true);
                // The stop check runs right after lighting n, so it tests the slot just reached.
                CatchTheGoods();
                if (!Isbreke)
                {
                    if (IsFristGo)
                    {
                        int num = n - 1;
                        if (n == 0)
                        {
                            num = 9;

                        }
                        effect_obj[num].SetActive(true);
                        if (IsSecondGo)
                        {
                            int two = num - 1;
                            if (num == 0)
                            {
                                two = 9;

                            }
                            effect_obj[two].SetActive(true);
                        }
                        IsSecondGo = true;
                    }
                    IsFristGo = true;
                }
            }
        }

    }
    void Update()
    {
        ShowGettingGoodsEffect();
    }

    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        if (obj.name.StartsWith("Item"))
        {
            string numId = obj.transform.FindChild("labelofid").GetComponent<UILabel>().text;
            int idas = 0;
            if (int.TryParse(numId, out idas))
            {
                UnitySingleton<UIManager>.Instance.
                ShowGoodsTips(UnitySingleton<GoodsManager>.Instance.GetGoods(idas), ShowType.SHOW_Auction);
               
            }
        }
    }


    private void ShowGoodsWhenOpenThePanel(int SocietyGrade, int type)
    {
        CharacterHouseGoodItem items = DataManager.Instance.GetGoodsItem(SocietyGrade, type);
        for (int i = 0; i < ItemGroup.Length; i++)
        {
            // A Fisher–Yates shuffle: Range with ints excludes its max, so slot i swaps with a
            // random slot from i to 9. The three arrays swap together so each slot's icon, count
            // and id labels stay on one item node, while effect_obj keeps hierarchy order; the
            // ring therefore walks Item01 to Item10 while the rewards sit in random places.
            int endindex = UnityEngine.Random.Range(i, ItemGroup.Length);
            UISprite temporarysprite = ItemGroup[i];
            UILabel temporarylabel = ItemNum[i];
            UILabel temporaryid = labelofid[i];
            ItemGroup[i] = ItemGroup[endindex];
            ItemNum[i] = ItemNum[endindex];
            labelofid[i] = labelofid[endindex];
            ItemGroup[endindex] = temporarysprite;
            ItemNum[endindex] = temporarylabel;
            labelofid[endindex] = temporaryid;
        }
        for (int i = 0; i < ItemGroup.Length; i++)
        {
            // Reads entries 0 to 9 of SimpleGoodsList, so the config item must hold at least ten
            // rewards.
            int rewardModelId = items.SimpleGoodsList[i].rewardModelId;
            int rewardNum = items.SimpleGoodsList[i].rewardNum;
            string spriteName = UnitySingleton<GoodsManager>.Instance.GetGoods(rewardModelId).IconName;
            string numn = rewardNum.ToString();
            labelofid[i].text = rewardModelId.ToString();
            labelofid[i].gameObject.SetActive(false);
            ItemGroup[i].spriteName = spriteName;
            ItemNum[i].text = numn;

        }
    }

    private void ShowAbleTips()
    {
        if (DataManager.Instance.MyTradeInfo != null)
        {
            // Reads the current guild level here rather than the field set in InteCompent.
            int levelint = DataManager.Instance.MyTradeInfo.level;
            CharacterHouseGoodItem items = DataManager.Instance.GetQuanlityHouseItemByType(levelint, ChooseStyleToSend());
            int lable = items.q_langaugelable;
            int money = items.q_money;
            int time = items.q_times;
            string center = DataManager.Instance.GetString(lable);
            // The localized template gets the cost and the number of draws as its first two
            // arguments.
            string text = string.Format(center, money, time);
            TipsOfJurisdiction.text = text;
        }
    }

    public void ShowMaxDoneCount(int UseCount)
    {
        int levelint = DataManager.Instance.MyTradeInfo.level;
        // The limit comes from the level-only lookup, not the type-specific one used for the tips;
        // e.g. UseCount 3 with q_times 5 shows Distribute3/5.
        maxcount = DataManager.Instance.GetQuanlityHouseItem(levelint).q_times;
        BeginLabel.text = "Distribute" + UseCount.ToString() + "/" + maxcount;
        usetime = UseCount;
    }

    void ShowGetterOfGoods()
    {
        TipsLabel.gameObject.SetActive(true);
        TweenPosition positionTween = TipsLabel.GetComponent<TweenPosition>();
        // After the first announcement the tween is rewound before playing again so each result
        // slides in from its start; SetPositionretur then puts the label at a fixed spot after 5
        // s.
        if (IsFirstAnimationDone)
        {
            positionTween.ResetToBeginning();
        }
        string IdChangeToString = DataManager.Instance.GetString(UnitySingleton<GoodsManager>.Instance.GetGoods(Goods_id).TextName);
        string UseString = DataManager.Instance.GetString(620389);
        // Template arguments are the winner's name, the goods name looked up from Goods_id, and
        // the count.
        UseString = string.Format(UseString, player_name, IdChangeToString, goods_Count);
        TipsLabel.text = UseString;
        positionTween.PlayForward();
        StartCoroutine(SetPositionretur());
        IsFirstAnimationDone = true;
    }



    /// <summary>
    /// Stores the drawn result for the stop check and the announcement, updates the count text,
    /// marks the round running, then decides whether the ring starts.
    /// </summary>
    public void ShowDoneCount(int usecount, string playername, int Goodsid, int goodsCount)
    {
        Goods_id = Goodsid;
        player_name = playername;
        goods_Count = goodsCount;
        ShowMaxDoneCount(usecount);
        IsSweepsTaking = true;
        ShowGetGoodsEffect();

    }
    IEnumerator SetPositionretur()
    {
        yield return new WaitForSeconds(5);
        TipsLabel.transform.localPosition = new Vector3(10.13f, 0, 0);
    }

    public override void Show()
    {
        InteCompent();
        // The draw count is requested on each open; rewards are dealt after InteCompent so
        // levelint and the toggle state are already set.
        NetManager.Instance.ReqGuildCharacterHouseCountMessage();
        base.Show();
        ShowGoodsWhenOpenThePanel(levelint, ChooseStyleToSend());

    }

    private int ChooseStyleToSend()
    {
        // PlayerOnLine is checked last, so with both toggles on it wins and 2 is used.
        if (Contributer.value)
        {
            Chooseid = 1;
        }
        if (PlayerOnLine.value)
        {
            Chooseid = 2;
        }
        return Chooseid;
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        EUIEvent type = envent;
        switch (type)
        {
            case EUIEvent.OnClick:
                this.OnClick(name);
                break;
            default:
                break;
        }
    }

    void ShowTipsOfGettingGoodsOnCloseBtnClick()
    {
        // Close ends a round the way the finishing coroutine does, including sending request 3,
        // and also stops the ring.
        TipsLabel.gameObject.SetActive(false);
        NetManager.Instance.ReqGuildCharacterHouseMessage(3);
        this.Hide();
        IsSweepsTaking = false;
        n = -1;
        timer = resettime;
        GoTime = 0;
        Isbreke = true;
        IsAbleToGetGoods = false;
    }
    IEnumerator HadeTipsOfGettingGoods()
    {
        // Each click starts its own timer, so a hint can vanish less than 3 s after the latest
        // click while earlier timers are pending.
        yield return new WaitForSeconds(3f);
        TipsOfGettingGoods.gameObject.SetActive(false);
    }


    void OnClick(string name)
    {
        switch (name)
        {
            case "CloseBtn":
                ShowTipsOfGettingGoodsOnCloseBtnClick();
                TipsOfGettingGoods.gameObject.SetActive(false);
                break;
            case "Btn_Begin":
                // The running check comes before the limit check, so during a round the wait
                // message shows even at the limit.
                if (IsSweepsTaking)
                {
                    TipsOfGettingGoods.gameObject.SetActive(true);
                    TipsOfGettingGoods.text = "正在抽奖中！耐心等待...";
                    StartCoroutine(HadeTipsOfGettingGoods());
                }
                else if(usetime == maxcount)
                {
                    TipsOfGettingGoods.gameObject.SetActive(true);
                    TipsOfGettingGoods.text = "今日已达该公会等级的最高抽奖次数，请提升公会等级或明日再来！";
                    StartCoroutine(HadeTipsOfGettingGoods());
                }
                else
                {
                    // Only the request with the chosen type is sent here; nothing on screen
                    // changes until ShowDoneCount is called.
                    NetManager.Instance.ReqGuildCharacterHouseMessage(ChooseStyleToSend());
                }
                break;
            case "Contributer":
                ShowAbleTips();
                // While a round runs the grid is not reshuffled, since moving rewards would change
                // which slot the stop check matches.
                if (IsSweepsTaking)
                {
                    TipsOfGettingGoods.gameObject.SetActive(true);
                    TipsOfGettingGoods.text = "正在抽奖中！耐心等待...";
                    StartCoroutine(HadeTipsOfGettingGoods());
                }
                else
                {
                    ShowGoodsWhenOpenThePanel(levelint, ChooseStyleToSend());
                }
                break;
            case "PlayerOnLine":
                ShowAbleTips();
                if (IsSweepsTaking)
                {
                    TipsOfGettingGoods.gameObject.SetActive(true);
                    TipsOfGettingGoods.text = "正在抽奖中！耐心等待...";
                    StartCoroutine(HadeTipsOfGettingGoods());
                }
                else
                {
                    ShowGoodsWhenOpenThePanel(levelint, ChooseStyleToSend());
                }
                break;

        }
    }

}
