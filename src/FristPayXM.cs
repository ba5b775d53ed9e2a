/*
 * A reward window that fills eight slots from a row of DataManager.ChargemoneyTable, picked by row
 * index and claim day. Open loads four header textures and calls LoadDate. LoadDate places a
 * weapon model and a UI effect by the player's occupation, fills the slots with shared and
 * occupation-specific rewards, and then calls SetButtonAndState. SetButtonAndState turns the
 * entries' isGetReward values into a buttonstate code that sets the claim button's label and
 * sprite. OnUIEvent sends clicks to item tips, to day reloads of row 20 or to row 21, and
 * BtnGetRward acts on buttonstate. Show must run first, because it caches every child that later
 * methods use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FristPayXM : UIWindow
{
    /// <summary>
    /// Makes InitCompent run its child lookups once per instance; later Show calls reuse the cached
    /// references.
    /// </summary>
    private bool bInit = false;
    private UILabel btn_show;
    private UISprite btn_bg;
    /// <summary>
    /// The entry that the last LoadDate found. It is never cleared, so if a later LoadDate finds no
    /// match, this keeps the earlier entry and BtnGetRward still claims curitem.ID.
    /// </summary>
    private Chargemoney curitem;
  
    /// <summary>
    /// The day of the last LoadDate that found an entry; UpdteXM compares incoming updates against
    /// it.
    /// </summary>
    private int curday=0;
    private UIToggle uitoggle;
    List<RewardData> rewardlist = new List<RewardData>();
    private UITexture tp0;
    private UITexture tp1;
    private UITexture tp2;
    private UITexture tp3;
    private UITexture bggirl;

    /// <summary>
    /// loaditem renames each filled slot to "Goods" plus the goods id, so OnUIEvent can read the id
    /// back from the clicked name; rename restores the original names on each Show.
    /// </summary>
    private Transform[] goodlist = new Transform[8];
    private GameObject Btn_repay;
    /// <summary>
    /// Codes 0, 1, 2 and 6 come from row 20 and codes 3, 4 and 5 from other rows. SetButtonAndState
    /// writes this, and BtnGetRward reads it to choose a request.
    /// </summary>
    private int buttonstate = 0;
    private UILabel spName;
    private Transform WeponModel;
    /// <summary>
    /// Lets LoadUIEffect start its effect only once per showing; Show resets it to false.
    /// </summary>
    private bool iseffect = false;
    
    void Start()
    {
    }

    void Update()
    {

    }

    void InitCompent()
    {
        if (!bInit)
        {

            // These path strings must match the window's child hierarchy, because every later
            // lookup goes through these cached slots.
            for (int i = 0; i < 8; i++)
            {
                goodlist[i] = transform.FindChild("Rewardlist/List/FristPayItem"+i);
            }
            WeponModel=transform.FindChild("Rewardlist/SPreward/wPos");
            spName = transform.FindChild("Rewardlist/SPreward/namelabel").GetComponent<UILabel>();
            btn_show = transform.FindChild("Btn_FristPay/namelabel").GetComponent<UILabel>();
            btn_bg= transform.FindChild("Btn_FristPay/bg").GetComponent<UISprite>();
            tp0 = transform.FindChild("TopTexture/top0").GetComponent<UITexture>();
            tp1 = transform.FindChild("TopTexture/top1").GetComponent<UITexture>();
            tp2 = transform.FindChild("TopTexture/top2").GetComponent<UITexture>();
            tp3 = transform.FindChild("TopTexture/top3").GetComponent<UITexture>();
            Btn_repay = transform.FindChild("DayButton/repay").gameObject;
            uitoggle = transform.FindChild("DayButton/day1").GetComponent<UIToggle>();
            bInit = true;
        }
    }

    public override void Show()
    {
        base.Show();
        // Must come before the label below, since btn_show is only set once InitCompent has run.
        InitCompent();
        btn_show.text = UnitySingleton<DataManager>.Instance.GetString(710671);
        // Marks the day1 toggle as selected to match the day 1 that Open loads.
        uitoggle.value = true;
        iseffect = false;
        rename();
   
    }
    void rename() {
        for (int i = 0; i < 8; i++) {
            goodlist[i].name = "FristPayItem"+i.ToString();
        }
    }
    public override void Hide()
    {
        // Destroy only takes effect at the end of the frame, so DetachChildren is what drops
        // childCount to 0 at once. The next LoadDate then loads the weapon model again, and the
        // effect parented here is removed with it.
        if (WeponModel != null)
        {
            int childcount = WeponModel.childCount;

            for (int i = 0; i < childcount; i++)
            {
                GameObject.Destroy(WeponModel.GetChild(i).gameObject);

            }
            WeponModel.DetachChildren();
        }
        base.Hide();
    }

    /// <summary>
    /// Occupations 1 to 3 each have their own effect offset; any other value, including 0, uses the
    /// fallback offset.
    /// </summary>
    private void LoadUIEffect(int occ )
    {
        if (!iseffect)
        {
                iseffect = true;
                Vector3 v3 = new Vector3(0, 0, 0);
                if (occ == 1)
                {
                    v3 = new Vector3(24.98f, 53.09f, 48.5f);
                }
                else if (occ == 2)
                {
                     v3 = new Vector3(27.08f, 30.25f, 41.6f);
                }
                else if (occ == 3)
                {
                    v3 = new Vector3(38.03f, 63.01f,71.9f);
                        
                }
                else
                {
                    v3 = new Vector3(4.5f, 0f, 71.9f);
                }
                // The effect is parented under WeponModel, so Hide destroys it along with the
                // model.
                StartCoroutine(MySingleton<Helper>.Instance.LoadUIEffectByPos("newui_sdwc", WeponModel, v3, true));
        }


    }
    public void Open(int index)
    {
        Show();
        // A texture loads only while its slot is still empty, so reopening the window reuses the
        // textures it already has.
        if (tp0.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("chongzhi02", tp0));
        }
        if (tp2.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("chongzhi01", tp2));
        }
        if (tp1.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("Chongzhi19", tp1));
        }
        if (tp3.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("Vip_flag", tp3));
        }
        LoadDate(index,1);
    }

    /// <summary>
    /// Rewards come from row index-1, but the weapon model always comes from row 19, the one mainlv
    /// selects. Occupation 1 and the fallback branch share a position.
    /// </summary>
    public void LoadDate(int index,int day)//底部领取面板
    {
        int mainocc = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
        if (mainocc == 3)
        {
            WeponModel.transform.localPosition = new Vector3(-35.8f, -64.5f, -50f);
        }
        else if (mainocc == 2)
        {
            WeponModel.transform.localPosition = new Vector3(-16.3f, -35.6f, -50f);
        }
        else if (mainocc == 1)
        {
            WeponModel.transform.localPosition = new Vector3(-23.9f, -43.1f, -50f);
        }
        else {
            WeponModel.transform.localPosition = new Vector3(-23.9f, -43.1f, -50f);
        }


        // Because mainlv is fixed at 20, the model block is skipped whenever the table holds fewer
        // than 20 rows.
        int mainlv = 20;
        if (mainlv>0 && mainlv<=UnitySingleton<DataManager>.Instance.ChargemoneyTable.Count)
        foreach (var key in UnitySingleton<DataManager>.Instance.ChargemoneyTable[mainlv - 1].Keys)
        {
            int shownumm = UnitySingleton<DataManager>.Instance.ChargemoneyTable[mainlv - 1][key].ShowSpecialRewardList.Count;
            // Occupation 0, or one at or past the end of ShowSpecialRewardList, shows no model and
            // leaves the name label unchanged.
            if (mainocc < shownumm
                && mainocc > 0
                && UnitySingleton<DataManager>.Instance.ChargemoneyTable[mainlv - 1][key].ShowSpecialRewardList[mainocc].Count > 0)
            {
                int E_goodid = UnitySingleton<DataManager>.Instance.ChargemoneyTable[mainlv - 1][key].ShowSpecialRewardList[mainocc][0].rewardModelId;

                GoodsData ddg = UnitySingleton<GoodsManager>.Instance.GetGoods(E_goodid);

                if (ddg != null)
                {
                    spName.text = UnitySingleton<DataManager>.Instance.GetString(ddg.TextName);
                    // The model loads only when no model is present yet; Hide clears it, so one
                    // model stays until the window closes.
                    if (WeponModel.childCount == 0)
                    {
                        StartCoroutine(UnitySingleton<EquipAssetsManager>.Instance.ShowWeponModel(WeponModel, ddg.Modelid, new Vector3(-50f, 83.1f, 0f)));
                    }
                    
                }
             
            }
            // Only the first enumerated entry of the row supplies the model, whether or not it
            // matched.
            break;
        }

        LoadUIEffect(mainocc);

        // All eight slots are cleared first, so a reward set with fewer items leaves no old icons
        // behind.
        for (int i = 0; i < 8; i++)
        {
            goodlist[i].transform.FindChild("good").GetComponent<UISprite>().spriteName = "ZB_empty";
            goodlist[i].transform.FindChild("bg_lv").GetComponent<UISprite>().spriteName = "Goods_white";
          
            goodlist[i].transform.FindChild("namelabel").GetComponent<UILabel>().text = string.Empty;
        }


        // Day 0 takes the first enumerated entry of the row. Other days take the entry whose
        // qGetRewardTimes equals day, and no match leaves curitem unchanged.
        if (day == 0)//大奖励
        {
            foreach (var key in UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1].Keys)
            {
                curitem = UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][key];
                break;
            }
        }
        else
        {
            foreach (var key in UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1].Keys)
            {
                if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][key].qGetRewardTimes == day)
                {
                    curitem = UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][key];
                    break;
                }
            }
     

        }


        if (curitem != null)
        {   
            curday = day;
            int count = 0;
            rewardlist.Clear();
            // List 0 holds the rewards shown to every occupation, and list mainocc holds the class
            // rewards. For example, 5 shared and 4 class rewards fill slots 0 to 7 and skip the
            // ninth without logging, because only the first loop logs an overflow.
            int rgoodnum = curitem.ShowNormalRewardList[0].Count;//普通奖励
            for (int i = 0; i < rgoodnum; i++)
            {
                if (count < 8)
                {
                    loaditem(count, curitem.ShowNormalRewardList[0][i]); //显示普通奖励
                    // rewardlist keeps only the rewards that got a slot, in slot order.
                    rewardlist.Add(curitem.ShowNormalRewardList[0][i]);
                }
                else
                {
                    Helper.LogError(("Count:" + count).ToString());
                }

                count++;
            }
            // An occupation past the list adds no class rewards.
            rgoodnum = mainocc < curitem.ShowNormalRewardList.Count ? curitem.ShowNormalRewardList[mainocc].Count : 0;//特殊奖励
            for (int i = 0; i < rgoodnum; i++)
            {

                if (count < 8)
                {
                    loaditem(count, curitem.ShowNormalRewardList[mainocc][i]);//显示专属奖励
                    rewardlist.Add(curitem.ShowNormalRewardList[mainocc][i]);
                }


                count++;
            }

            SetButtonAndState(index,day);

        }
    }


    /// <summary>
    /// For row 20, any entry with a nonzero isGetReward shows the repay button. The entry for the
    /// requested day then maps 1 to 1, 2 to 2 and 0 to 6. If no entry matches, or isGetReward is
    /// outside 0 to 2, buttonstate keeps its earlier value.
    /// </summary>
    private void SetButtonAndState(int index,int day)
    {
        bool twoOK = false;
        if (index == 20)
        {
            foreach (var key in UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1].Keys)
            {
                Helper.LogError("inde :"+index+" key :"+key+" 得到了没："+ UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][key].isGetReward);
                if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][key].isGetReward != 0)
                {
                    twoOK = true;
                }
            }
            if (!twoOK)
            {
                buttonstate = 0;
                Btn_repay.gameObject.SetActive(false);
            }
            else
            {
                Btn_repay.gameObject.SetActive(true);
                foreach (var key in UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1].Keys)
                {
                    if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][key].qGetRewardTimes == day)
                    {
                        if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][key].isGetReward == 1)
                        {
                            buttonstate = 1;
                        }
                        else if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][key].isGetReward == 2)
                        {
                            buttonstate = 2;
                        }
                        else if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][key].isGetReward == 0)
                        {
                            if (twoOK)
                            {
                                buttonstate = 6;
                            }
                        }
                        break;
                    }
                }
            }
       
        }
        else
        {
            // Other rows look only at the first enumerated entry and map isGetReward 0, 1 and 2 to
            // 3, 4 and 5.
            foreach (var key in UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1].Keys)
            {
                if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][key].isGetReward == 0)
                {
                    buttonstate = 3;
                }
                else if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][key].isGetReward == 1)
                {
                    buttonstate = 4;
                }
                else if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][key].isGetReward == 2)
                {
                    buttonstate = 5;
                }
                break;
            }
        }
        Helper.LogError("当前显示的情况::"+ buttonstate.ToString());
        // Codes 0 and 3 use text 710671 with the plain sprite, codes 1 and 4 use 710672 with the
        // "hb" sprite, code 2 and 5 use 710673 with the plain sprite, and code 6 uses 710673 with
        // the "hb" sprite.
        switch (buttonstate){
            case 0:case 3:
                btn_show.text = UnitySingleton<DataManager>.Instance.GetString(710671);
                btn_bg.spriteName = "SK__button5";
                break;
            case 1:
            case 4:
                btn_show.text = UnitySingleton<DataManager>.Instance.GetString(710672);
                btn_bg.spriteName = "SK__button5hb";
                break;
            case 2:case 5:
                btn_show.text = UnitySingleton<DataManager>.Instance.GetString(710673);
                btn_bg.spriteName = "SK__button5" ;
                break;
            case 6:
                btn_show.text = UnitySingleton<DataManager>.Instance.GetString(710673);
                btn_bg.spriteName = "SK__button5hb";
                break;
                   
        }

    }

    /// <summary>
    /// Slot indexes of 8 or more are ignored. A reward whose goods id is unknown leaves its slot in
    /// the cleared state and keeps its old name.
    /// </summary>
    private void loaditem(int index, RewardData rgood)
    {
        if (index < goodlist.Length)
        {
            GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods(rgood.rewardModelId);
            if (data != null)
            {
                goodlist[index].transform.FindChild("good").GetComponent<UISprite>().spriteName = data.IconName;
                goodlist[index].transform.FindChild("bg_lv").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(data.Quality);
                goodlist[index].transform.FindChild("namelabel").GetComponent<UILabel>().text = rgood.rewardNum.ToString();
                // OnUIEvent reads the goods id back from this name.
                goodlist[index].transform.name = "Goods" + rgood.rewardModelId;
            }
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {

        // A slot named "Goods1234" yields 1234 and opens that item's tip; a tail that is not a
        // number is ignored.
        if (name.StartsWith("Goods")) {
            var strNum = name.Substring("Goods".Length);
            var goodid = 0;
            if (int.TryParse(strNum, out goodid))
            {
                GoodsData good = UnitySingleton<GoodsManager>.Instance.GetGoods(goodid);
                if (good != null) { UnitySingleton<UIManager>.Instance.ShowGoodsTips(good, ShowType.SHOW_OTHER); }
            }
        }else{
            switch (name)
            {
                case "Btn_FristPay"://领取奖励
                    BtnGetRward();
                    break;
                case "day1"://第一天
                    // Each day button reloads row 20 for its own day, and "repay" loads row 21
                    // with day 0, which takes that row's first entry.
                    LoadDate(20, 1);
                    break;
                case "day2"://第二天
                    LoadDate(20, 2);
                    break;
                case "day3"://第三天
                    LoadDate(20, 3);
                    break;
                case "repay":
                    LoadDate(21, 0);
                    break;
            }
        }
    }

    public void BtnGetRward()
    {
        // Codes 0 and 3 request VIP info, codes 2 and 5 claim the current entry, and codes 1, 4
        // and 6 do nothing.
        switch (buttonstate)
        {
            case 0:
                UnitySingleton<NetManager>.Instance.SendReqVIPInfoMessage(true);
                break;
            case 3:
                UnitySingleton<NetManager>.Instance.SendReqVIPInfoMessage(true);
                break;
            case 2:case 5:
                UnitySingleton<NetManager>.Instance.SendGetAward(curitem.ID);
                break;
        }
    }



    public void UpdteXM(Chargemoney item)
    {
        // An updated row-20 entry reloads the panel only when its day is the one on screen. Any
        // other type reloads row 21 only while curday is 0.
        if (item.type == 20)
        {
            if (item.qGetRewardTimes == curday)
            {
                LoadDate(20, item.qGetRewardTimes);
            }
        }
        else if (curday == 0)
        {
            LoadDate(21, 0);
        }

    }

    
}
