/*
 * Runs the mount bone star-upgrade window: the current mount's model, the star sprites and
 * progress slider, the current and next bonus percentages, the material cost of the next level,
 * and the upgrade requests. Show initialises child references once, resets to StarUp.GiveUp with
 * automatic stone use off, then rebuilds the model and each panel from
 * DataManager.Instance.CurMountList and MountDateXML. Each upgrade request first stores
 * qhStarlevel in beforelv. UpdataStar compares the current level with it to choose between a
 * slider-only refresh with effect and a full refresh. While StarUpType is Atuo, SendAutoStarUp
 * queues another request after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIMountBone : UIWindow
{
    List<MountArriute> arriautelist = new List<MountArriute>();

    /// <summary>
    /// Filled from mountstar0 to mountstar7. SetStarValue shows Star3 for reached stars and Star4
    /// for the rest.
    /// </summary>
    UISprite[] starlist = new UISprite[8];

    /// <summary>
    /// Slot 0 takes the cost entry with id 34050 and slot 1 the other material. Each slot keeps its
    /// goods id and its object under Bootom/UIMoney.
    /// </summary>
    StartLevelUp[] itemlist = new StartLevelUp[2];
    /// <summary>
    /// Id of the mount whose model is built. 0 means none, which SetModenID uses to tell first
    /// creation from replacement.
    /// </summary>
    int curmountid;
    Transform Model;
    /// <summary>
    /// Objects created under Model. ClearModel returns them to the pool.
    /// </summary>
    List<GameObject> modellist = new List<GameObject>();
    UILabel ModelName;
    UILabel mountattribue;

    // star
    UISlider MountStarSlider;
    UILabel MountStarexpvalue;

    /// <summary>
    /// When true, a request is sent even if CheckItemNumber fails, and the flag goes to the server.
    /// Check_AutoBuy toggles it and every Show resets it.
    /// </summary>
    bool AutoUseStone = false;
    UILabel AutoUseStoneLabel;

    Transform AutoUseStoneBg;

    UILabel CurAddArriute;
    UILabel NextAddArriute;

    UILabel atuolvup;

    UILabel GoodLabel;
    UILabel StoneLabel;



    bool bInit;

    /// <summary>
    /// MountDateXML entry whose ID matches curmountid, set by CreateModel. The attribute and bonus
    /// panels do nothing while it is null.
    /// </summary>
    MountItem mountItem;
    /// <summary>
    /// Handle for a single request, Atuo while requests repeat, and GiveUp when idle.
    /// </summary>
    StarUp StarUpType;

    UILabel mountname;

    /// <summary>
    /// qhStarlevel captured just before each upgrade request, for UpdataStar to compare against.
    /// </summary>
    int beforelv;

    GameObject EffectStar;


	void Start () 
    {
	
	}
	
	
	void Update () 
    {
	
	}

    
    void InitCompent()
    {
        if (bInit == true)
            return;

        bInit = true;

        Model = transform.FindChild("Center/model/Model");
        ModelName = transform.FindChild("Center/model/desc").GetComponent<UILabel>();

        mountattribue = transform.FindChild("Center/descbg/desc").GetComponent<UILabel>();



        //初始化段位

        for (int i = 0; i < 8; i++)
        {
            starlist[i] = transform.FindChild("Bootom/UIStar/mountstar/mountstar" + i).GetComponent<UISprite>();
        }

        MountStarSlider = transform.FindChild("Bootom/UIStar/MountStarSlider").GetComponent<UISlider>();
        MountStarexpvalue = transform.FindChild("Bootom/UIStar/expvalue").GetComponent<UILabel>();


        itemlist[0] = new StartLevelUp();
        itemlist[1] = new StartLevelUp();
        itemlist[0].obj = transform.FindChild("Bootom/UIMoney/item0");
        itemlist[1].obj = transform.FindChild("Bootom/UIMoney/item1");

        AutoUseStoneBg = transform.FindChild("Bootom/UIMoney/Check_AutoBuy/Checkmark");
        AutoUseStoneLabel = transform.FindChild("Bootom/UIMoney/Check_AutoBuy/Label").GetComponent<UILabel>();


        GoodLabel = transform.FindChild("Bootom/UICost/gold/value").GetComponent<UILabel>();
        StoneLabel = transform.FindChild("Bootom/UICost/stone/value").GetComponent<UILabel>();

        CurAddArriute = transform.FindChild("Center/descbg/curadd").GetComponent<UILabel>();
        NextAddArriute = transform.FindChild("Center/descbg/nextadd").GetComponent<UILabel>();

        // Same path as ModelName, so both fields hold the same label.
        mountname = transform.FindChild("Center/model/desc").GetComponent<UILabel>();


        atuolvup = transform.FindChild("Buttons/Btn_Direct/Label").GetComponent<UILabel>();

    }

    public override void Show()
    {
        base.Show();
        InitCompent();
        StarUpType = StarUp.GiveUp;


        AutoUseStone = false;
        AutoUseStoneBg.gameObject.SetActive(false);

        // Must run before SetMountBoneArriute, which reads the mountItem that CreateModel sets.
        SetModenID();

        SetMountBoneArriute();
        // Must run before changemoney, whose delayed ShowStone reads the itemlist ids set here.
        SetCost();
        SetStarValue();
        changemoney();

        atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710490);

        // Loads the shared effect unless the object already loaded is named newui_xiangqian.
        if (UIMount.effectobj == null)
        {

            StartCoroutine(DataManager.Instance.LoadMountUIEffect("newui_xiangqian"));
        }
        else if (UIMount.effectobj.name.Equals("newui_xiangqian") == false)
        {
            StartCoroutine(DataManager.Instance.LoadMountUIEffect("newui_xiangqian"));
        }
    }

    /// <summary>
    /// Lists each reward in the AddValueRate row for the current Starlevel, with its base value and
    /// the bonus scaled by the dBoneStarAdd factor for qhStarlevel. For example, base 100 with
    /// factor 0.15 shows "+100(+15)".
    /// </summary>
    public void ShowArriatueData()
    {
        if (mountItem != null)
        {
            if (mountItem.AddValueRate == null)
            {
                return;
            }
            if (mountItem.dBoneStarAdd.ContainsKey(DataManager.Instance.CurMountList.qhStarlevel))
            {
                float value = mountItem.dBoneStarAdd[DataManager.Instance.CurMountList.qhStarlevel];

                // A Starlevel equal to the row count shows the last row, and a larger one shows
                // nothing.
                if (mountItem.AddValueRate.Count >= DataManager.Instance.CurMountList.Starlevel)
                {
                    string attribute = string.Empty;

                    int index = DataManager.Instance.CurMountList.Starlevel;

                    if (index == mountItem.AddValueRate.Count)
                    {
                        index--;
                    }

                    int count = mountItem.AddValueRate[index].Count;

                    for (int i = 0; i < count; i++)
                    {
                        int basevalue = mountItem.AddValueRate[index][i].rewardNum;
                        int adddata = (int)(basevalue * value);

                        attribute += mountItem.AddValueRate[index][i].backname(mountItem.AddValueRate[index][i].rewardModelId) + " +" + basevalue.ToString() + "(+" + adddata.ToString() + ")\n";
                    }

                    mountattribue.text = attribute;
                }
            }

        }

    }

    public void SetModenID()
    {
        // A same-id call keeps the existing model. A new id rebuilds it.
        if (curmountid == 0)
        {
            curmountid = DataManager.Instance.CurMountList.ID;

            CreateModel();
        }
        else if (curmountid != DataManager.Instance.CurMountList.ID)
        {
            // ClearModel resets curmountid to 0, so the new id is assigned after it.
            ClearModel();

            curmountid = DataManager.Instance.CurMountList.ID;

            CreateModel();
        }

    }


    public void CreateModel()
    {

        if (curmountid != 0)
        {

            // Entries are matched by their ID field rather than by dictionary key, and the first
            // match is used.
            foreach (int key in DataManager.Instance.MountDateXML.Keys)
            {
                if (curmountid == DataManager.Instance.MountDateXML[key].ID)
                {
                    mountItem = DataManager.Instance.MountDateXML[key];

                    mountname.text = DataManager.Instance.MountDateXML[key].DescName;
                    StartCoroutine(MySingleton<Helper>.Instance.CreateLeftMountModel(DataManager.Instance.MountDateXML[key].ModeId, modellist, Model));
                    Model.localScale = new Vector3(200, 200, 200);

                    break;
                }
            }


        }
    }

    public override void Hide()
    {
        // Going back to GiveUp makes later SendAutoStarUp calls start no new requests.
        StarUpType = StarUp.GiveUp;
        if (UIMount.effectobj != null)
        {
            UIMount.effectobj.SetActive(false);
        }
        base.Hide();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }

    }

    void _OnClick(string name)
    {
        // Any name starting with item shows the tip for the goods in itemlist[1].
        if (name.StartsWith("item") == true)
        {
            if (itemlist[1].id != 0)
            {
                GoodsData _gooddata = UnitySingleton<GoodsManager>.Instance.GetGoods(itemlist[1].id);
                if (_gooddata != null)
                {
                    UnitySingleton<UIManager>.Instance.ShowGoodsTips(_gooddata, ShowType.SHOW_OTHER);
                }
            }
        }
        else switch (name)
            {
                case "Btn_LevelUp":
                    {


                        if (UnitySingleton<DataManager>.Instance.CurMountList.ID != 0)
                        {
                            // A manual level-up during automatic mode resets the button text.
                            // StarUpType becomes Handle in the max-level branch and the request
                            // branch.
                            if (StarUpType == StarUp.Atuo)
                            {
                                atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710490);
                            }
                            int beforeLv = DataManager.Instance.CurMountList.qhStarlevel;


                            // The star level is at its maximum when qhStarlevel equals the Level
                            // of the MountDateXML entry keyed by the current mount ID.
                            if (beforeLv == DataManager.Instance.MountDateXML[UnitySingleton<DataManager>.Instance.CurMountList.ID].Level)
                            {
                                StarUpType = StarUp.Handle;

                                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710453));
                            }
                            else
                            {
                                // costitem and costnumber come from the last SetCost. The request
                                // also proceeds when automatic stone use is on.
                                if (MySingleton<Helper>.Instance.CheckItemNumber(costitem, costnumber) || AutoUseStone)
                                {
                                    beforelv = DataManager.Instance.CurMountList.qhStarlevel;

                                    StarUpType = StarUp.Handle;

                                    UnitySingleton<NetManager>.Instance.ReqMountQHMessage(2, (int)(StarUpType), 0, AutoUseStone);
                                }
                                else
                                {
                                    UnitySingleton<UIManager>.Instance.ShowTip(0,UnitySingleton<DataManager>.Instance.GetString(710497));
                                }
                            }
                        }

                    }
                    break;

                case "Btn_Direct":
                    {

                        // A second press of Btn_Direct stops automatic mode without sending
                        // anything.
                        if (StarUpType == StarUp.Atuo)
                        {
                            StarUpType = StarUp.GiveUp;

                            atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710490);
                        }
                        else
                        {
                            if (UnitySingleton<DataManager>.Instance.CurMountList.ID != 0)
                            {
                                int beforeLv = DataManager.Instance.CurMountList.qhStarlevel;


                                if (beforeLv == DataManager.Instance.MountDateXML[UnitySingleton<DataManager>.Instance.CurMountList.ID].Level)
                                {
                                    //已满级

                                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710453));
                                }
                                else
                                {
                                    if (MySingleton<Helper>.Instance.CheckItemNumber(costitem, costnumber) || AutoUseStone)
                                    {
                                        beforelv = DataManager.Instance.CurMountList.qhStarlevel;

                                        // Set before the request, so SendAutoStarUp keeps sending
                                        // while the mode stays Atuo.
                                        StarUpType = StarUp.Atuo;

                                        atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710494);


                                        UnitySingleton<NetManager>.Instance.ReqMountQHMessage(2, (int)(StarUp.Atuo), 0, AutoUseStone);
                                    }
                                    else
                                    {
                                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710497));
                                    }

                                }
                            }
                        }

                    }
                    break;


                case "Check_AutoBuy":
                    {

                        AutoUseStone = !AutoUseStone;

                        if (AutoUseStone)
                        {
                            AutoUseStoneBg.gameObject.SetActive(true);
                        }
                        else
                        {
                            AutoUseStoneBg.gameObject.SetActive(false);
                        }
                    }
                    break;
            }
    }



    public void changemoney()
    {
        // GoodLabel stays null until InitCompent runs, so calls before the first Show do nothing.
        if (GoodLabel != null)
        {


            GoodLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney.ToString();

            StoneLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();
            changestone();
        }

    }

    void changestone()
    {
        StartCoroutine(ShowStone());
    }



    IEnumerator ShowStone()
    {
        // Owned counts are read only after a 0.2 second delay.
        yield return new WaitForSeconds(0.2f);


        for (int i = 0; i < 2; i++)
        {
            if (itemlist[i].id == 0)
            { continue; }

            // The 34050 slot shows a plain cost and is skipped. For the other slot, the text
            // before "/" is replaced by the current owned count: with 5 owned, "3/10" becomes
            // "5/10". Labels without "/" are left unchanged.
            if (itemlist[i].id != 34050)
            {
                string number = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(itemlist[i].id).ToString();
                string labe = (itemlist[i].obj.transform.FindChild("num").GetComponent<UILabel>()).text;

                if (labe.Contains("/"))
                {

                    int pos = labe.IndexOf("/");

                    (itemlist[i].obj.transform.FindChild("num").GetComponent<UILabel>()).text = number.ToString() + labe.Substring(pos, labe.Length - pos);
                }
            }
        }
    }



    /// <summary>
    /// Bonus factors are shown as whole percentages: 0.25 becomes "25%", and zero shows "0" without
    /// a sign. A missing current level leaves CurAddArriute unchanged.
    /// </summary>
    public void SetMountBoneArriute()
    {
        if (mountItem != null)
        {
            int lv = DataManager.Instance.CurMountList.qhStarlevel;

            int value = 0;
            if (mountItem.dBoneStarAdd.ContainsKey(lv))
            {
                value = (int)(mountItem.dBoneStarAdd[lv] * 100);
                if (value == 0)
                    CurAddArriute.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710495), value.ToString());
                else
                    CurAddArriute.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710495), value.ToString() + "%");
            }

            if (mountItem.dBoneStarAdd.ContainsKey( lv +1 ))
            {
                value = (int)(mountItem.dBoneStarAdd[lv + 1] * 100);
                if (value == 0)
                    NextAddArriute.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710495), value.ToString());
                else
                    NextAddArriute.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710495), value.ToString() + "%");
            }
            else
            {
                NextAddArriute.text = string.Empty;

               foreach(int key in UnitySingleton<DataManager>.Instance.MountDateXML.Keys)
               {
                   if (DataManager.Instance.MountDateXML[key].Level == mountItem.Level + 1)
                   {
                       if (DataManager.Instance.MountDateXML[key].dBoneStarAdd.ContainsKey(lv + 1))
                       {
                           value = (int)(DataManager.Instance.MountDateXML[key].dBoneStarAdd[lv + 1]*100);

                           if (value == 0)
                               NextAddArriute.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710495), value.ToString());
                           else
                               NextAddArriute.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710495), value.ToString() + "%");
                       }


                       break;
                   }

               }
            }
        }
    }


    public void SetCost()
    {
        MountItem tempdata = new MountItem();

        int value = 0;
        // The target is the next star level, capped at the MountDateXML entry count. For example,
        // qhStarlevel 3 with 5 entries gives 4, and 5 stays 5.
        value = DataManager.Instance.CurMountList.qhStarlevel + 1;

        if (value > DataManager.Instance.MountDateXML.Count)
        {
            value = DataManager.Instance.MountDateXML.Count;
        }


        foreach (int key in DataManager.Instance.MountDateXML.Keys)
        {
            if (DataManager.Instance.MountDateXML[key].Level == value)
            {
                tempdata = DataManager.Instance.MountDateXML[key];
                break;
            }
        }

        (itemlist[0].obj.transform.FindChild("num").GetComponent<UILabel>()).text = string.Empty;
        (itemlist[1].obj.transform.FindChild("num").GetComponent<UILabel>()).text = string.Empty;

        if (tempdata != null)
        {
            foreach (int key in tempdata.dBoneStarCost.Keys)
            {
                GoodsData Tempgooddata = UnitySingleton<GoodsManager>.Instance.GetGoods(key);
                if (Tempgooddata != null)
                {
                    // Key 34050 goes to slot 0 with its bare amount and the ZB_gold sprite. Any
                    // other key goes to slot 1 as "owned/needed" and becomes costitem and
                    // costnumber; if there are several, the last one iterated wins.
                    if (key == 34050)
                    {
                        itemlist[0].id = key;
                        (itemlist[0].obj.transform.FindChild("num").GetComponent<UILabel>()).text = tempdata.dBoneStarCost[key].ToString();
                        (itemlist[0].obj.transform.FindChild("icon").GetComponent<UISprite>()).spriteName = "ZB_gold";
                    }
                    else
                    {
                        int ownercount = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(Tempgooddata.GoodIndex);

                        string number = ownercount.ToString() + "/" + tempdata.dBoneStarCost[key].ToString();
                        itemlist[1].id = key;
                        (itemlist[1].obj.transform.FindChild("iconbg").GetComponent<UISprite>()).spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(Tempgooddata.Quality);
                        (itemlist[1].obj.transform.FindChild("num").GetComponent<UILabel>()).text = number;
                        (itemlist[1].obj.transform.FindChild("icon").GetComponent<UISprite>()).spriteName = Tempgooddata.IconName;
                        costitem = key;
                        costnumber = tempdata.dBoneStarCost[key];
                    }

                }
            }
        }


        // If no entry has the target Level, tempdata stays the empty MountItem created above.
        AutoUseStoneLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710488), tempdata.BoneCostStoneValue.ToString());

    }


    public void SetStarValue()
    {
        int max = DataManager.Instance.MountDateXML.Count;
        int curlv = DataManager.Instance.CurMountList.qhStarlevel;

        int i = 0;
        // Runs once per MountDateXML entry. For example, qhStarlevel 3 with 5 entries gives Star3
        // on stars 0 to 2 and Star4 on 3 and 4.
        for (i = 0; i < max; i++)
        {
            if (curlv > i)
            {
                starlist[i].spriteName = "Star3";
            }
            else
            {
                starlist[i].spriteName = "Star4";
            }
        }

        // Progress uses the entry whose Level equals hLevel. A zero requirement shows a full bar
        // with string 710456. Otherwise the bar shows the ratio: 30 of 120 gives 0.25 and
        // "30/120".
        MountItem itemdata = GetMountItemFromLv(DataManager.Instance.CurMountList.hLevel);

        if (itemdata != null)
        {
            if (itemdata.dBoneStarValue.ContainsKey(DataManager.Instance.CurMountList.qhStarlevel))
            {
                if (itemdata.dBoneStarValue[DataManager.Instance.CurMountList.qhStarlevel] == 0)
                {
                    MountStarSlider.value = 1f;
                    MountStarexpvalue.text = UnitySingleton<DataManager>.Instance.GetString(710456);
                }
                else
                {
                    MountStarSlider.value = (float)(DataManager.Instance.CurMountList.qhStarvalue) * 1f / ((float)(itemdata.dBoneStarValue[DataManager.Instance.CurMountList.qhStarlevel]));

                    MountStarexpvalue.text = DataManager.Instance.CurMountList.qhStarvalue.ToString() + "/" + itemdata.dBoneStarValue[DataManager.Instance.CurMountList.qhStarlevel].ToString();
                }

            }
        }

    }


    /// <summary>
    /// Returns the first entry whose Level matches, or null if none does.
    /// </summary>
    public MountItem GetMountItemFromLv(int lv)
    {
        foreach (int key in UnitySingleton<DataManager>.Instance.MountDateXML.Keys)
        {
            if (UnitySingleton<DataManager>.Instance.MountDateXML[key].Level == lv)
            {
                return UnitySingleton<DataManager>.Instance.MountDateXML[key];
            }
        }
        return null;
    }


    public void ClearModel()
    {
        int max = modellist.Count;
        int i = 0;

        for (i = 0; i < max; i++)
        {
            // Each model is returned to the pool under its object name. DetachChildren then
            // unparents whatever is still under Model.
            UnitySingleton<PoolManager>.Instance.BackPool(modellist[i].name, modellist[i]);
        }
        curmountid = 0;

        if (Model != null)
        {
            Model.DetachChildren();
        }
        modellist.Clear();

    }

    int costitem;
    int costnumber;


    public void UpdataStar()
    {
        // An unchanged level means only progress moved, so just the slider and effect refresh. A
        // changed level redraws every panel.
        if (beforelv == DataManager.Instance.CurMountList.qhStarlevel)
        {

            SetStarValue();

            if (UIMount.effectobj != null)
            {
                // The effect is reparented onto the slider at x 147 only when it has no parent or
                // a differently named one. Repeated gains therefore keep its placement.
                if (UIMount.effectobj.transform.parent == null)
                {
                    UIMount.effectobj.transform.parent = MountStarSlider.transform;

                    UIMount.effectobj.transform.localPosition = new Vector3(147, 0, 0);

                    UIMount.effectobj.transform.localScale = Vector3.one;
                }
                else if (UIMount.effectobj.transform.parent.name.Equals(MountStarSlider.transform.name) == false)
                {
                    UIMount.effectobj.transform.parent = MountStarSlider.transform;

                    UIMount.effectobj.transform.localPosition = new Vector3(147, 0, 0);

                    UIMount.effectobj.transform.localScale = Vector3.one;
                }


                UIMount.effectobj.SetActive(true);
            }
        }
        else
        {
            SetMountBoneArriute();
            SetCost();
            SetStarValue();

            ShowArriatueData();
        }
    }

    public void SendAutoStarUp()
    {
        if (StarUpType == StarUp.Atuo)
        {
            StartCoroutine(AutoSendUp());
        }
    }


    IEnumerator AutoSendUp()
    {
        yield return new WaitForSeconds(0.2f);
        // Materials are checked again before each automatic request. On failure a tip is shown and
        // StarUpType stays Atuo.
        if (MySingleton<Helper>.Instance.CheckItemNumber(costitem, costnumber) || AutoUseStone)
        {
            beforelv = DataManager.Instance.CurMountList.qhStarlevel;

            UnitySingleton<NetManager>.Instance.ReqMountQHMessage(2, (int)(StarUp.Atuo), 0, AutoUseStone);
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710497));

        }
    }


    /// <summary>
    /// Returns the button text and the mode to idle, so no further automatic requests are queued.
    /// </summary>
    public void starupfailed()
    {
        atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710490);
        StarUpType = StarUp.GiveUp;
    }
}
