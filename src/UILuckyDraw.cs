/*
 * Runs a lucky-draw window: it caches its child widgets once, fills twelve prize slots and two
 * draw buttons from DataManager's draw table, and shows the player's or the world's rewards in a
 * ten-row list. A button click sends the chosen draw count to the server through NetManager. The
 * reply reaches ShowmyLuckyRewards, which either lights every won slot at once or, for a single
 * prize, sets isDrawing so FixedUpdate runs a timed random highlight that ends on the won slot.
 * Show must call Init before SetData, and Show and Hide add and remove the money-update handler as
 * a pair.
 */
using System.Collections.Generic;
using System;
using com.game;
using System.Collections;
using System.Text;
using UnityEngine;
using Newtonsoft.Json;

public class UILuckyDraw : UIWindow
{
    /// <summary>
    /// Slots 0 to 9 show goodsInfos2 entries and slots 10 and 11 show goodsInfos1 entries; _OnClick
    /// maps the child names Item0 to Item11 back to the same split.
    /// </summary>
    private LuckyItem[] tranitemlist = new LuckyItem[12];

    private UILabel stonenum;
    private UILabel lucknum;

    private UILabel Btn_onetext;
    private UILabel Btn_tentext;
    private UILabel title;

    private bool isInit = false;

    /// <summary>
    /// Draw count last sent by a button; Btn_one and Btn_ten rebuild str only when it changes, and
    /// Show and Hide reset it to 0.
    /// </summary>
    private int checktime;

    /// <summary>
    /// time1 and time2 are the draw counts sent for each button; time1desc and time2desc are string
    /// ids shown in the title.
    /// </summary>
    private int time1;
    private int time2;
    private int time1desc;
    private int time2desc;

    private UILabel[] getitemlist = new UILabel[10];

    private int curmyrewards = 0;
    private int curworldrewards = 0;
    /// <summary>
    /// 0 selects the player's list and 1 the world list; the reply handlers refresh the rows only
    /// when their list is the selected one.
    /// </summary>
    private int curcheckcannel = 0;

    private List<LuckyRewards> myrewards = new List<LuckyRewards>();
    private List<LuckyRewards> worldrewards = new List<LuckyRewards>();

    private string str = string.Empty;

    private UIChargeAction uiChargeAction;

    private UITexture uiTexture;

    private GameObject effectobj;

    private UIGrid uiList;

    private UIToggle uitoggle;

    /// <summary>
    /// Spin timers in seconds: totaltime limits the whole spin and is set back to 3 afterwards,
    /// while ctime counts down to the next hop and reloads from showtime, so the first hop comes
    /// after 0.1s and later ones every 0.2s.
    /// </summary>
    private float totaltime = 3f;
    private float showtime = 0.2f;
    private float ctime = 0.1f;

    bool isDrawing = false;
    /// <summary>
    /// Slot lit by the spin; it is not reset between draws, so a new spin starts from where the
    /// last one stopped.
    /// </summary>
    int curshowcheck = 0;

    /// <summary>
    /// Slot whose prize matches a single-draw result, or -1 when no slot matched.
    /// </summary>
    int luckygoodindex = -1;

    void Start()
    {

    }

    void Update()
    {

    }

    void Init()
    {
        // Widget lookup and event wiring run only on the first call; later calls skip to resetting
        // the slots below.
        if (!isInit)
        {
            for (int i = 0; i < 12; i++)
            {
                // A LuckyItem is added at runtime when the child lacks one, so every slot has one
                // before it is stored.
                if (transform.FindChild("ActivePanel/Item" + i).GetComponent<LuckyItem>() == null)
                {
                    transform.FindChild("ActivePanel/Item" + i).gameObject.AddComponent<LuckyItem>();
                }

                tranitemlist[i] = transform.FindChild("ActivePanel/Item" + i).GetComponent<LuckyItem>();

                // Pointing each UIEventSend at this window routes its clicks to OnUIEvent with the
                // child's name, which _OnClick parses.
                transform.FindChild("ActivePanel/Item" + i).GetComponent<UIEventSend>().uiController = this;
                tranitemlist[i].Init();
                tranitemlist[i].Defalutbgcheck();
            }

            for (int i = 0; i < 10; i++)
            {
                getitemlist[i] = transform.FindChild("Right/List/item" + i + "/namelabel").GetComponent<UILabel>();
            }

            stonenum = transform.FindChild("bottom/stone/value").GetComponent<UILabel>();
            lucknum = transform.FindChild("bottom/luck/value").GetComponent<UILabel>();

            uiTexture = transform.FindChild("TopTexture/top1").GetComponent<UITexture>();

            Btn_onetext = transform.FindChild("Point/Btn_one/namelabel").GetComponent<UILabel>();
            Btn_tentext = transform.FindChild("Point/Btn_ten/namelabel").GetComponent<UILabel>();
            title = transform.FindChild("TopTexture/label").GetComponent<UILabel>();

            uiChargeAction = transform.parent.parent.GetComponent<UIChargeAction>();

            transform.FindChild("Btn_goldstore").GetComponent<UIEventSend>().uiController = this;
            transform.FindChild("Btn_GetReward").GetComponent<UIEventSend>().uiController = this;
            transform.FindChild("Point/Btn_one").GetComponent<UIEventSend>().uiController = this;
            transform.FindChild("Point/Btn_ten").GetComponent<UIEventSend>().uiController = this;
            transform.FindChild("Point/Btn_luck").GetComponent<UIEventSend>().uiController = this;
            transform.FindChild("Right/Btn_my").GetComponent<UIEventSend>().uiController = this;
            transform.FindChild("Right/Btn_world").GetComponent<UIEventSend>().uiController = this;

            uiList = transform.FindChild("Right/List").GetComponent<UIGrid>();

            uitoggle = transform.FindChild("Right/Btn_my").GetComponent<UIToggle>();

            uiList.repositionNow = true;
            isInit = true;
        }
        // Runs on every Show, so highlights left by an earlier draw are cleared before SetData
        // fills the slots.
        for (int i = 0; i < tranitemlist.Length; i++)
        {
            tranitemlist[i].Init();
            tranitemlist[i].setbgcheck(false);
        }
    }

    void SetData()
    {
        // The banner texture is loaded only once; later Shows keep the texture already assigned.
        if (this.uiTexture.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("Xunbao",
                this.uiTexture));
        }

        stonenum.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();
        lucknum.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pLuckyStar.ToString();

        // Without a draw table only the gem and lucky-star labels update, and the slots stay as
        // Init left them.
        if (UnitySingleton<DataManager>.Instance.myLuckDrawTable == null)
        {
            return;
        }

        // Both buttons need two count entries; with fewer, the labels and time values keep earlier
        // contents.
        if (UnitySingleton<DataManager>.Instance.myLuckDrawTable.counts.Count > 1)
        {
            time1desc = UnitySingleton<DataManager>.Instance.myLuckDrawTable.counts[0].index;
            time1 = UnitySingleton<DataManager>.Instance.myLuckDrawTable.counts[0].count;
            time2desc = UnitySingleton<DataManager>.Instance.myLuckDrawTable.counts[1].index;
            time2 = UnitySingleton<DataManager>.Instance.myLuckDrawTable.counts[1].count;

            Btn_onetext.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710657), time1.ToString());
            Btn_tentext.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710657), time2.ToString());
            title.text = UnitySingleton<DataManager>.Instance.GetString(time1desc);
        }

        int count = UnitySingleton<DataManager>.Instance.myLuckDrawTable.goodsInfos1.Count;

        // Only the first two goodsInfos1 entries are shown, in slots 10 and 11; extra entries are
        // ignored.
        for (int i = 0; i < count; i++)
        {
            if (i < 2)
            {
                tranitemlist[i + 10].Init();
                tranitemlist[i + 10].setdata(UnitySingleton<DataManager>.Instance.myLuckDrawTable.goodsInfos1[i].goodsmodelid,
                    UnitySingleton<DataManager>.Instance.myLuckDrawTable.goodsInfos1[i].goodscount);
                tranitemlist[i + 10].setbgcheck(false);
            }
        }

        count = UnitySingleton<DataManager>.Instance.myLuckDrawTable.goodsInfos2.Count;

        // At most ten goodsInfos2 entries fill slots 0 to 9.
        for (int i = 0; i < count; i++)
        {
            if (i < 10)
            {
                tranitemlist[i].Init();
                tranitemlist[i].setdata(UnitySingleton<DataManager>.Instance.myLuckDrawTable.goodsInfos2[i].goodsmodelid,
                    UnitySingleton<DataManager>.Instance.myLuckDrawTable.goodsInfos2[i].goodscount);
                tranitemlist[i].setbgcheck(false);
            }
        }

        SetRewardsList(0);
    }

    /// <summary>
    /// Flag 0 fills rows from myluckgoodslist and any other value from myworldluckgoodslist, after
    /// blanking all rows.
    /// </summary>
    void SetRewardsList(int flag)
    {
        for (int i = 0; i < getitemlist.Length; i++)
        {
            getitemlist[i].text = string.Empty;
        }

        int count = 0;

        if (flag == 0)
        {
            curmyrewards = 0;
            count = UnitySingleton<DataManager>.Instance.myluckgoodslist.Count;
            // Walks from the last element backwards and stops after ten rows; with 13 entries it
            // shows entries 12 down to 3.
            for (int i = count; i > 0; i--)
            {
                if (curmyrewards < 10)
                {
                    this.getitemlist[curmyrewards].text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710664), UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.myluckgoodslist[i - 1].igood.TextName),
                        UnitySingleton<DataManager>.Instance.myluckgoodslist[i - 1].number.ToString());
                    curmyrewards++;
                }
                else
                {
                    break;
                }
            }

            if (curmyrewards < 10)
            {
                for (int i = curmyrewards; i < 10; i++)
                {
                    getitemlist[curmyrewards].text = string.Empty;
                }
            }
        }
        else
        {
            curworldrewards = 0;
            count = UnitySingleton<DataManager>.Instance.myworldluckgoodslist.Count;

            for (int i = count; i > 0; i--)
            {
                if (curworldrewards < 10)
                {
                    this.getitemlist[curworldrewards].text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710666),
                        UnitySingleton<DataManager>.Instance.myworldluckgoodslist[i - 1].iname, UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.myworldluckgoodslist[i - 1].igood.TextName),
                        UnitySingleton<DataManager>.Instance.myworldluckgoodslist[i - 1].number.ToString());
                    curworldrewards++;
                }
                else
                {
                    break;
                }
            }

            if (curworldrewards < 10)
            {
                for (int i = curworldrewards; i < 10; i++)
                {
                    getitemlist[curworldrewards].text = string.Empty;
                }
            }
        }
    }

    public override void Hide()
    {
        base.Hide();
        // Removing the handler here matches the add in Show, so repeated Show/Hide cycles do not
        // stack handlers.
        NetManager.OurmoneyUpData -= changemoney;
        this.isDrawing = false;
        checktime = 0;
    }

    public override void Show()
    {
        base.Show();
        NetManager.OurmoneyUpData += changemoney;
        this.isDrawing = false;
        checktime = 0;

        // Init must come first because SetData writes to the labels and slots that Init caches.
        Init();
        SetData();
        // Selects the player tab to match curcheckcannel being set to 0 on the next line.
        uitoggle.value = true;
        curcheckcannel = 0;

        // The effect is loaded once; on later Shows the existing object is only hidden until a
        // multi-draw reply turns it on.
        if (effectobj == null)
        {
            UnitySingleton<NetManager>.Instance.StartCoroutine(LoadMountUIEffect("newui_xiangqian"));
        }
        else
        {
            effectobj.SetActive(false);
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

    /// <summary>
    /// Downloads the effect asset, creates one hidden copy under this window, then unloads the
    /// asset.
    /// </summary>
    public IEnumerator LoadMountUIEffect(string ename)
    {

        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(ename, AssetType.Effect));

        // Checked again after the download because another Show may have finished a load in the
        // meantime, which would otherwise create a second copy.
        if (effectobj == null)
        {
            effectobj = UnityEngine.Object.Instantiate(UnitySingleton<AssetManager>.Instance.GetResource(ename, AssetType.Effect)) as GameObject;

            // An object named "New Game Object" is destroyed and effectobj is reset to null, so
            // the next Show tries the load again.
            if (!effectobj.name.StartsWith("New Game Object"))
            {
                effectobj.transform.parent = this.transform;
                effectobj.transform.localPosition = new Vector3(0f, 0f, 0f);
                effectobj.transform.localScale = Vector3.one;
                effectobj.name = ename;
                effectobj.SetActive(false);
            }
            else
            {
                UnityEngine.Object.Destroy(effectobj);
                effectobj = null;
            }
        }
        UnitySingleton<AssetManager>.Instance.Unload(ename, AssetType.Effect);
    }
    private void _OnClick(string sname)
    {
        // Slot clicks show a tip for the goods in that slot; the name suffix gives the slot index,
        // e.g. "Item11" becomes 11, then 1 after subtracting 10, so goodsInfos1[1].
        if (sname.StartsWith("Item"))
        {
            int itemNum = 0;
            if (UnitySingleton<DataManager>.Instance.myLuckDrawTable != null && int.TryParse(sname.Substring(4), out itemNum))
            {
                // Indices below 10 read goodsInfos2 and the rest read goodsInfos1, matching how
                // SetData fills the slots.
                if (itemNum < 10)
                {
                    // Slots with no table entry show nothing.
                    if (itemNum >= UnitySingleton<DataManager>.Instance.myLuckDrawTable.goodsInfos2.Count)
                    {
                        return;
                    }
                    GoodsData itemdb = UnitySingleton<GoodsManager>.Instance.GetGoods(UnitySingleton<DataManager>.Instance.myLuckDrawTable.goodsInfos2[itemNum].goodsmodelid);
                    if (itemdb != null)
                    {
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(itemdb, ShowType.SHOW_OTHER);
                    }
                }
                else
                {
                    itemNum -= 10;
                    if (itemNum >= UnitySingleton<DataManager>.Instance.myLuckDrawTable.goodsInfos1.Count)
                    {
                        return;
                    }
                    GoodsData itemdb = UnitySingleton<GoodsManager>.Instance.GetGoods(UnitySingleton<DataManager>.Instance.myLuckDrawTable.goodsInfos1[itemNum].goodsmodelid);
                    if (itemdb != null)
                    {
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(itemdb, ShowType.SHOW_OTHER);
                    }
                }
            }
        }

        switch (sname)
        {
            case "Btn_one":
                // The title is updated before the isDrawing check, so it changes even when the
                // draw is refused.
                title.text = UnitySingleton<DataManager>.Instance.GetString(time1desc);
                // A second draw is refused while the spin animation runs.
                if (isDrawing)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710665));
                    return;
                }

                if (checktime != time1)
                {
                    checktime = time1;
                    str = string.Format(UnitySingleton<DataManager>.Instance.GetString(710663), time1.ToString());
                }

                // Sends the draw count; the result comes back later through ShowmyLuckyRewards.
                UnitySingleton<NetManager>.Instance.SendLuckturnTable(checktime);
                break;
            case "Btn_ten":
                title.text = UnitySingleton<DataManager>.Instance.GetString(time2desc);
                if (isDrawing)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710665));
                    return;
                }

                if (checktime != time2)
                {
                    checktime = time2;
                    str = string.Format(UnitySingleton<DataManager>.Instance.GetString(710663), time2.ToString());
                }
                UnitySingleton<NetManager>.Instance.SendLuckturnTable(checktime);
                break;
            case "Btn_my":
                {
                    curcheckcannel = 0;
                    SetRewardsList(0);
                }
                break;
            case "Btn_world":
                {
                    curcheckcannel = 1;
                    SetRewardsList(1);
                }
                break;
            case "Btn_goldstore":

                UnitySingleton<UIManager>.Instance.HideChargeAction();
                UnitySingleton<NetManager>.Instance.SendSmallStageAsk();
                break;
            case "Btn_GetReward":
                UnitySingleton<NetManager>.Instance.SendReqVIPInfoMessage(true);
                break;
            case "Btn_luck":
                UnitySingleton<NetManager>.Instance.SendShopAsk(com.game.proto.ShopType.LuckyStarShop);
                break;
        }
    }

    /// <summary>
    /// The isInit check keeps a money update that arrives before the first Show from touching
    /// labels that are still null.
    /// </summary>
    public void changemoney()
    {
        if (isInit)
        {
            stonenum.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();
        }
    }

    public void ChangeLuckyStar()
    {
        lucknum.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pLuckyStar.ToString();
    }

    /// <summary>
    /// ti.count is the number of draws made; a single draw is animated, while any other count
    /// lights its results at once.
    /// </summary>
    public void ShowmyLuckyRewards(com.game.proto.ResLuckturnTableMessage ti)
    {
        if (ti.count == 1)
        {
            int goodid = 0;
            // A goodid stays 0 unless exactly one goods entry came back, and then the method does
            // nothing.
            if (ti.goodsInfos1.Count == 1)
            {
                goodid = ti.goodsInfos1[0].goodsmodelid;
            }

            if (goodid != 0)
            {
                luckygoodindex = -1;
                for (int i = 0; i < tranitemlist.Length; i++)
                {
                    // The last slot whose index equals the goods id wins; -1 is kept if none
                    // match.
                    if (tranitemlist[i].index == goodid)
                    {
                        this.luckygoodindex = i;
                    }
                    tranitemlist[i].setbgcheck(false);
                }
                // The list refresh waits until FixedUpdate finishes the spin.
                isDrawing = true;
                return;
            }
        }
        else
        {
            // Every slot whose index matches any returned goods id is lit, and the effect is shown
            // if it has been loaded.
            int count = ti.goodsInfos1.Count;
            for (int i = 0; i < tranitemlist.Length; i++)
            {
                tranitemlist[i].setbgcheck(false);

                for (int j = 0; j < count; j++)
                {
                    if (ti.goodsInfos1[j].goodsmodelid == tranitemlist[i].index)
                    {
                        tranitemlist[i].setbgcheck(true);
                        if (effectobj != null)
                        {
                            effectobj.SetActive(true);
                        }
                    }
                }
            }

            if (curcheckcannel == 0)
            {
                SetRewardsList(0);
            }
        }
    }

    /// <summary>
    /// Only refreshes when the world list is the one on screen.
    /// </summary>
    public void ShowworldLuckyRewards()
    {
        if (curcheckcannel == 1)
        {
            SetRewardsList(1);
        }
    }

    /// <summary>
    /// Runs the single-draw spin started by ShowmyLuckyRewards; nothing happens while isDrawing is
    /// false.
    /// </summary>
    void FixedUpdate()
    {
        if (isDrawing)
        {
            // Time.deltaTime inside FixedUpdate gives the fixed step, so the spin follows the
            // physics rate.
            totaltime -= Time.deltaTime;
            ctime -= Time.deltaTime;
            if (totaltime < 0f)
            {
                // At the end the current highlight moves to the won slot; when they are the same
                // slot it is already lit, and with -1 the last random slot stays lit.
                if (luckygoodindex != -1 && curshowcheck != luckygoodindex)
                {
                    tranitemlist[curshowcheck].setbgcheck(false);
                    tranitemlist[luckygoodindex].setbgcheck(true);
                }
                if (curcheckcannel == 0)
                {
                    SetRewardsList(0);
                }
                totaltime = 3;
                isDrawing = false;
                return;
            }
            else
            {
                // Between hops the method returns early; once ctime drops below zero it reloads
                // and a hop follows.
                if (ctime < 0f)
                {
                    ctime = showtime;
                }
                else
                {
                    return;
                }
            }

            // The int overload of Random.Range excludes its upper bound, so this yields 0 to 10; a
            // result equal to the current slot skips the hop.
            int check = UnityEngine.Random.Range(0, 11);
            if (check != curshowcheck)
            {
                if (curshowcheck < 12)
                {
                    this.tranitemlist[curshowcheck].setbgcheck(false);
                    curshowcheck = check;
                }

                if (curshowcheck < 12)
                {
                    this.tranitemlist[curshowcheck].setbgcheck(true);
                }
            }
        }
    }
}
