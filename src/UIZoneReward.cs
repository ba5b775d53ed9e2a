/*
 * Runs the reward screen shown after a zone. SetData opens the window, flies six face-down cards
 * from a start point to their slots, animates up to three stars and starts a 60-second auto-close
 * countdown. A card click sends a lottery request for that card and blocks further picks until
 * SetTurnCard delivers the reply, which fills and flips the same card and updates the remaining
 * draws and the next cost. ShowTurnAll reveals rewards on the cards still face down and hides the
 * window a few seconds later. isShows, bTuranNotClick and currentItemID carry card state between
 * the click handler and these replies, and CleanCardInfo resets that state on Hide.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public class UIZoneReward : UIWindow
{
    /// <summary>
    /// Six cards and three stars; every per-card and per-star array is sized from these constants.
    /// </summary>
    private const int itemNum = 6;
    private const int starNum = 3;
    UILabel labeltime, labelChance, labelLotteryNeed;

    UILabel label_basicExp, label_basicLilian, label_basicGold, label_refTime;

    GameObject[] starObj;
    /// <summary>
    /// Total draws allowed and draws already used, both from SetData. Their difference is the
    /// remaining count shown in labelChance.
    /// </summary>
    int GetRewardNum = 0;
    int currentRewardNum = 0;
    UISprite moneySpr;
    GameObject btn_Exit;

    Transform reStarTran;

    UISprite[] itemBgs,itemIcons;
    UITexture[] rewardBgs;
    UILabel[] itemNames;
    GameObject[] items;
    Transform[] tweenPos;
    /// <summary>
    /// Per-card flags: isShows is set once the card has been turned face up, and bTuranNotClick
    /// once a lottery request has been sent for it. A card with the second flag set but not the
    /// first has a request still waiting for its reply.
    /// </summary>
    bool[] isShows;
    bool[] bTuranNotClick;

    ZoneRewardItem[] zoneRewardItems;
    TweenPosition[] tweenPositionScrs;
    TweenRotation[] tweenRotationScrs;
    TweenScale[] tweenStarScales;

    long reftime = 0;
    bool bInit = false;

    UITexture m_rewardTexture;
    UITexture m_sTexture;
    /// <summary>
    /// False until the first exit press or ShowTurnAll. While it is true, the next exit press hides
    /// the window and leaves the zone.
    /// </summary>
    bool isExit = false;

    /// <summary>
    /// Card index of the last lottery request; SetTurnCard applies the server reply to this card.
    /// </summary>
    private int currentItemID = 0;
    private int canLotteryNum = 0;
    private List<com.game.proto.RewardGoods> myRewardGoods;
    /// <summary>
    /// Delay before ShowTurnAll reveals cards: 1 when it started the exit step itself, 0 when exit
    /// had already been pressed.
    /// </summary>
    private float waitTime = 0;
    private int refTime = 60;

    private long RefTime
    {
        set
        {
            this.reftime = value;
        }
        get
        {
            return this.reftime;
        }
    }

    /// <summary>
    /// Caches all widgets once, guarded by bInit. Show calls it, so SetData and the click path can
    /// rely on the arrays being filled. Each card's position tween is aimed at the local position
    /// of its uiTabel/tran0i slot, and the exit button starts hidden until a card is revealed.
    /// </summary>
    void Init()
    {
        if (this.bInit)
            return;
        this.bInit = true;
        itemBgs = new UISprite[itemNum];
        itemIcons = new UISprite[itemNum];
        rewardBgs = new UITexture[itemNum];
        itemNames = new UILabel[itemNum];
        items = new GameObject[itemNum];
        tweenPos = new Transform[itemNum];
        isShows = new bool[itemNum];
        bTuranNotClick = new bool[itemNum];
        tweenPositionScrs = new TweenPosition[itemNum];
        tweenRotationScrs = new TweenRotation[itemNum];
        zoneRewardItems = new ZoneRewardItem[itemNum];

        starObj = new GameObject[starNum];
        tweenStarScales = new TweenScale[starNum];

        labeltime = transform.FindChild("time/label_time").GetComponent<UILabel>();
        labelChance = transform.FindChild("Chance/ChanceNum").GetComponent<UILabel>();
        labelLotteryNeed = transform.FindChild("UseMoney/label_Use").GetComponent<UILabel>();

        moneySpr = transform.FindChild("UseMoney/moneySpr").GetComponent<UISprite>();

        label_basicExp = transform.FindChild("BasicReward/label_exp").GetComponent<UILabel>();
        label_basicGold = transform.FindChild("BasicReward/label_gold").GetComponent<UILabel>();
        label_basicLilian = transform.FindChild("BasicReward/label_lilian").GetComponent<UILabel>();

        btn_Exit = transform.FindChild("btn_exit").gameObject;
        this.reStarTran = this.transform.FindChild("uiTabel/reStarTran");

        btn_Exit.SetActive(false);

        label_refTime = transform.FindChild("RefTime/label_time").GetComponent<UILabel>();

        for (int i = 0; i < itemNum; i++)
        {
            isShows[i] = false;
            bTuranNotClick[i] = false;
            tweenPos[i] = transform.FindChild("uiTabel/tran0" + i);
            zoneRewardItems[i] = transform.FindChild("uiTabel/RewardItem_0"+i).GetComponent<ZoneRewardItem>();
            tweenPositionScrs[i] = transform.FindChild("uiTabel/RewardItem_0" + i).GetComponent<TweenPosition>();
            tweenRotationScrs[i] = transform.FindChild("uiTabel/RewardItem_0" + i).GetComponent<TweenRotation>();
            tweenPositionScrs[i].to = tweenPos[i].localPosition;

            rewardBgs[i] = transform.FindChild("uiTabel/RewardItem_0" + i + "/bg").GetComponent<UITexture>();
            items[i] = transform.FindChild("uiTabel/RewardItem_0" + i + "/item").gameObject;
            itemNames[i] = transform.FindChild("uiTabel/RewardItem_0" + i + "/item/itemname").GetComponent<UILabel>();
            itemBgs[i] = transform.FindChild("uiTabel/RewardItem_0" + i + "/item/itembg").GetComponent<UISprite>();
            itemIcons[i] = transform.FindChild("uiTabel/RewardItem_0" + i + "/item/itemIcon").GetComponent<UISprite>();
        }

        for (int i = 0; i < starNum; i++)
        {
            starObj[i] = transform.FindChild("Star/star0" + i).gameObject;
            tweenStarScales[i] = starObj[i].GetComponent<TweenScale>();
        }

        m_rewardTexture = transform.FindChild("fream/bg_tg").GetComponent<UITexture>();
    }

    /// <summary>
    /// Puts every card back face down at reStarTran with its tweens stopped and rewound. It also
    /// restores the background depth of 20 that a flip lowers, rewinds the stars and clears the
    /// exit step, so the next SetData starts fresh.
    /// </summary>
    void CleanCardInfo()
    {
        isExit = false;
        for (int i = 0; i < itemNum; i++)
        {
            isShows[i] = false;
            bTuranNotClick[i] = false; 
            tweenRotationScrs[i].enabled = false;
            tweenPositionScrs[i].enabled = false;
            tweenPositionScrs[i].transform.position = this.reStarTran.position;
            tweenPositionScrs[i].ResetToBeginning();
            tweenRotationScrs[i].ResetToBeginning();
            rewardBgs[i].depth = 20;
        }
        for (int i = 0; i < starNum; i++)
        {
            tweenStarScales[i].ResetToBeginning();
        }
    }

    /// <summary>
    /// Starts the fly-in: card 0 after 0.5 s, then one more card every 0.2 s, so card 5 starts at
    /// 1.5 s.
    /// </summary>
    IEnumerator MoveItem()
    {
        yield return new WaitForSeconds(0.5f);
        tweenPositionScrs[0].enabled = true;
        yield return new WaitForSeconds(0.2f);
        tweenPositionScrs[1].enabled = true;
        yield return new WaitForSeconds(0.2f);
        tweenPositionScrs[2].enabled = true;
        yield return new WaitForSeconds(0.2f);
        tweenPositionScrs[3].enabled = true;
        yield return new WaitForSeconds(0.2f);
        tweenPositionScrs[4].enabled = true;
        yield return new WaitForSeconds(0.2f);
        tweenPositionScrs[5].enabled = true;
    }

    public override EUIType GetUIType()
    {
        return EUIType.ZONEREWARD;
    }

    /// <summary>
    /// Init must come before the texture loads because they use the cached widgets. The frame
    /// texture is only loaded when none is set yet, and every card then gets the FB_card back.
    /// </summary>
    public override void Show()
    {
        base.Show();
        Init();

        if (m_rewardTexture.mainTexture == null)
            StartCoroutine(Helper.SetTexture("FB_tg", m_rewardTexture));

        StartCoroutine(SetCardBackGroud("FB_card"));
    }


    /// <summary>
    /// Acts only while the object is active in the hierarchy, so a call after it is already
    /// inactive does not touch the cards. The countdown, exit clicks and HideByWaitTime can all
    /// reach this method.
    /// </summary>
    public override void Hide()
    {
        if (this.gameObject.activeInHierarchy)
        {
            CleanCardInfo();
            base.Hide();
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    _OnClick(name);
                }
                break;
        }
    }

    private void _OnClick(string btnName)
    {
        // Card names end in an index after the underscore: RewardItem_03 splits into RewardItem
        // and 03, which parses to 3. A card that was already requested is ignored.
        if (btnName.StartsWith("RewardItem_"))
        {
            string[] turnName = btnName.Split('_');
            int clickID;
            if (int.TryParse(turnName[1],out clickID))
            {
                if (bTuranNotClick[clickID])
                    return;
                // Waits for the reply to the previous card before another card can be requested.
                for (int j = 0; j < itemNum; j++)
                {
                    if (bTuranNotClick[j] && !isShows[j])
                        return;
                }
                // currentItemID must be set before the request is sent, since SetTurnCard uses it
                // to find the card.
                currentItemID = clickID;
                bTuranNotClick[currentItemID] = true;
                UnitySingleton<NetManager>.Instance.SendReqZoneLottery(currentItemID);
            }
            else
            {
                Helper.LogError("ID错误:"+ turnName[1]);
            }
        }
        // Exit takes two steps. The first press sends the lottery close and arms isExit; the
        // second press hides the window and sends the leave request for the current map.
        if (btnName.EndsWith("btn_exit"))
        {
            if (isExit)
            {
                isExit = false;
                Hide();
                UnitySingleton<NetManager>.Instance.SendOutZone((int)UnitySingleton<SceneManager>.Instance.CurMapID);
            }
            else
            {
                isExit = true;
                UnitySingleton<NetManager>.Instance.SendLotteryClose();
            }
        }
    }


    /// <summary>
    /// Show runs first so the widgets exist before anything is written. For example, rewardNum 3
    /// and lotteryIndex 1 leave 2 draws in labelChance. canLotteryNum is computed before
    /// SetLotteryNeed, which clears the cost label when no draws are left. The 60-second countdown
    /// starts here.
    /// </summary>
    public void SetData(int rewardNum, int lotteryIndex, int indexConsumeType, int indexConsumeValue, int starLv, int useTime, int gold, int exp, int experience)
    {
        Show();
        StartCoroutine(MoveItem());
        StartCoroutine(ShowStarsEffect(starLv));
        GetRewardNum = rewardNum;
        currentRewardNum = lotteryIndex;
        labeltime.text =  MySingleton<Helper>.Instance.SetLastTimeShow(useTime,2);
        label_basicGold.text = gold.ToString();
        label_basicLilian.text = experience.ToString();
        label_basicExp.text = exp.ToString();
        canLotteryNum = GetRewardNum - currentRewardNum;
        labelChance.text = canLotteryNum.ToString();
        RefTime = 60;
        SetRefTime();
        InvokeRepeating("SetRefTime", 0, 1);
        SetLotteryNeed(indexConsumeType, indexConsumeValue);
    }


    /// <summary>
    /// The text is built before the decrement and without zero padding, so 65 shows "1:5". When
    /// RefTime is 1, the label shows "0:1", the value drops to 0, the repeat is cancelled and the
    /// window hides.
    /// </summary>
    void SetRefTime()
    {
        string tip = string.Format("{0}:{1}", RefTime / 60, RefTime % 60);
        RefTime --;
        if (RefTime <= 0)
        {
            CancelInvoke("SetRefTime");
            Hide();
        }
        label_refTime.text = tip;
    }

    /// <summary>
    /// Hides and rewinds all stars, then shows the first starlv of them 0.3 s apart. Any value
    /// outside 1 to 3 leaves all stars hidden.
    /// </summary>
    IEnumerator ShowStarsEffect(int starlv)
    {
        for (int i = 0; i < starNum; i++)
        {
            starObj[i].SetActive(false);
            tweenStarScales[i].ResetToBeginning();
        }
        if (starlv == 0)
        {
            yield break;
        }
        else if(starlv == 1)
        {
            starObj[0].SetActive(true);
            tweenStarScales[0].enabled = true;
        }
        else if (starlv == 2)
        {
            starObj[0].SetActive(true);
            tweenStarScales[0].enabled = true;
            yield return new WaitForSeconds(0.3f);
            starObj[1].SetActive(true);
            tweenStarScales[1].enabled = true;
        }
        else if (starlv == 3)
        {
            starObj[0].SetActive(true);
            tweenStarScales[0].enabled = true;
            yield return new WaitForSeconds(0.3f);
            starObj[1].SetActive(true);
            tweenStarScales[1].enabled = true;
            yield return new WaitForSeconds(0.3f);
            starObj[2].SetActive(true);
            tweenStarScales[2].enabled = true;
        }
    }

    /// <summary>
    /// Reply to the lottery request for currentItemID. curentIndex is the new count of used draws,
    /// so the remaining draws become GetRewardNum minus it. The card face is filled only when the
    /// goods ID is known, but the card flips either way. Setting isShows then releases the pick
    /// lock in _OnClick, and a repeat reply leaves the card as it is.
    /// </summary>
    public void SetTurnCard(long goodID, int goodNum, int curentIndex, int nextConsumeType, int nextConsumeValue)
    {
        UpdateCardData(curentIndex, nextConsumeType, nextConsumeValue);
        GoodsData goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(goodID);
        if (goodsData != null)
        {
            btn_Exit.SetActive(true);
            itemIcons[currentItemID].spriteName = goodsData.IconName;
            itemBgs[currentItemID].spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsData.Quality);
            itemNames[currentItemID].text = UnitySingleton<DataManager>.Instance.GetString(goodsData.TextName) +" * "+ goodNum;
            items[currentItemID].gameObject.SetActive(true);
        }
        else
        {
            Helper.LogError("找不到ID为:" + goodID + "的物品");
        }

        if (!isShows[currentItemID])
        {
            zoneRewardItems[currentItemID].PlayTurn();
            StartCoroutine(SetCardBackGroudFC("FB_card2", zoneRewardItems[currentItemID]));

            isShows[currentItemID] = true;
        }
    }

    void UpdateCardData(int indexLottery,int ConsSumeType,int ConsSumeValue)
    {
        canLotteryNum = GetRewardNum - indexLottery;
        labelChance.text = canLotteryNum.ToString();
        SetLotteryNeed(ConsSumeType, ConsSumeValue);
    }

    /// <summary>
    /// A positive cost shows the amount with a gold sprite for type 1 or a diamond sprite for type
    /// 2; any other type keeps the previous sprite. Zero or less hides the sprite and shows a
    /// string-table text. With no draws left, the label is cleared whatever the cost.
    /// </summary>
    void SetLotteryNeed(int consumType, int consumValue)
    {
        if (consumValue > 0)
        {
            labelLotteryNeed.text = consumValue.ToString();
            moneySpr.gameObject.SetActive(true);
            if (consumType == 1)
            {
                moneySpr.spriteName = "ZB_gold";
            }
            else if (consumType == 2)
            {
                moneySpr.spriteName = "ZB_diamond";
            }
        }
        else
        {
            moneySpr.gameObject.SetActive(false); 
            labelLotteryNeed.text = UnitySingleton<DataManager>.Instance.GetString(720023);
        }
        if (canLotteryNum == 0)
        {
            labelLotteryNeed.text = string.Empty;
        }
    }

    /// <summary>
    /// If exit was not yet pressed, this arms isExit so the exit button hides the window straight
    /// away, and the reveal waits one second. Otherwise the cards are revealed at once.
    /// </summary>
    public void ShowTurnAll(List<com.game.proto.RewardGoods> rewardGoods)
    {
        this.myRewardGoods = rewardGoods;
        this.waitTime = 0;
        if (!isExit)
        {
            isExit = !isExit;
            this.waitTime = 1;
        }
        StartCoroutine(HideByWaitTime());
    }

    /// <summary>
    /// The card face texture is downloaded before the loop and unloaded only 3 + waitTime seconds
    /// later. That keeps it loaded while each SetCardBackGroud waits 0.35 s and then reads it. Each
    /// reward fills the first card not yet shown. Unknown goods are skipped without using a card,
    /// and rewards beyond the free cards are not shown. For example, waitTime 1 reveals after 1 s
    /// and hides 4 s after that.
    /// </summary>
    IEnumerator HideByWaitTime()
    {
        yield return new WaitForSeconds(this.waitTime);
        yield return UnitySingleton<AssetManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down("FB_card2", AssetType.Texture));
        for (int i = 0; i < myRewardGoods.Count; i++)
        {
            GoodsData goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(myRewardGoods[i].goodsModelId);
            if (goodsData != null)
            {
                for (int j = 0; j < itemNum; j++)
                {
                    if (!isShows[j])
                    {
                        itemIcons[j].spriteName = goodsData.IconName;
                        itemBgs[j].spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsData.Quality);
                        itemNames[j].text = UnitySingleton<DataManager>.Instance.GetString(goodsData.TextName) + " * " + myRewardGoods[i].goodsNum;
                        items[j].gameObject.SetActive(true);
                        zoneRewardItems[j].PlayTurn();
                        StartCoroutine(SetCardBackGroud("FB_card2", zoneRewardItems[j]));
                        isShows[j] = true;
                        break;
                    }
                }
            }
        }

        yield return new WaitForSeconds(3 + this.waitTime);
        UnitySingleton<AssetManager>.Instance.Unload("FB_card2", AssetType.Texture);
        Hide();
    }

    /// <summary>
    /// Does not download anything; it reads a texture that the caller must keep loaded for at least
    /// 0.35 s.
    /// </summary>
    IEnumerator SetCardBackGroud(string namess, ZoneRewardItem zitem)
    {
        yield return new WaitForSeconds(0.35f);
        zitem.setBackGroud((Texture)UnitySingleton<AssetManager>.Instance.GetResource(namess, AssetType.Texture));
    }

    /// <summary>
    /// Waits 0.35 s, past the 0.25 s point where ZoneRewardItem turns the card. It then downloads
    /// the face texture, applies it and unloads it.
    /// </summary>
    IEnumerator SetCardBackGroudFC(string namess, ZoneRewardItem zitem)
    {
        yield return new WaitForSeconds(0.35f);

        yield return UnitySingleton<AssetManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(namess, AssetType.Texture));
        zitem.setBackGroud((Texture)UnitySingleton<AssetManager>.Instance.GetResource(namess, AssetType.Texture));
        UnitySingleton<AssetManager>.Instance.Unload(namess, AssetType.Texture);
    }
    
    /// <summary>
    /// Uses the same load, apply and unload pattern, applying one texture to all six cards.
    /// </summary>
    IEnumerator SetCardBackGroud(string namess)
    {
        yield return new WaitForSeconds(0.35f);
        
        yield return UnitySingleton<AssetManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(namess, AssetType.Texture));
        for (int i = 0; i < zoneRewardItems.Length; i++)
        {
            zoneRewardItems[i].setBackGroud((Texture)UnitySingleton<AssetManager>.Instance.GetResource(namess, AssetType.Texture));
        }
        UnitySingleton<AssetManager>.Instance.Unload(namess, AssetType.Texture);
    }


}
