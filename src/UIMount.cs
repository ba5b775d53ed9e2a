/*
 * Drives a Unity window for a player's mounts. Its main tab previews a mount and its next level
 * and raises the current mount's star level; bone, equipment, disguise and collection panels sit
 * behind the other tabs. Open subscribes to money updates and calls Show, which looks up the
 * widgets once and reads the level range from MountDateXML. It then displays the current mount, or
 * the level-1 row when the player has none. Star-up requests go through
 * NetManager.ReqMountQHMessage, and the handlers updatastar, sendagain and starupfailed receive
 * the results. In automatic mode, sendagain sends the next request 0.2 seconds later. The
 * curwindow field records which tab is visible so that HideCurWindow can close it before another
 * tab opens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.game;

/// <summary>
/// Star-up mode. Its integer value (GiveUp 0, Handle 1, Atuo 2) is passed as the second argument of
/// ReqMountQHMessage. GiveUp also means no automatic repeat will be sent when the next result
/// arrives.
/// </summary>
public enum StarUp
{
    GiveUp,  // 不升星
    Handle, //手动升星
    Atuo //自动升星
}

/// <summary>
/// 坐骑
/// </summary>
public class UIMount : UIWindow {

    /// <summary>
    /// Cast to AssetType and passed to AssetManager.Unload in LoadEffect.
    /// </summary>
    const byte EffectUnloadFlags = 7;

    /// <summary>
    /// Guards InitCompent so the widget lookups run only once per instance, even though Show runs
    /// on every Open.
    /// </summary>
    bool bInit = false;

    UIMountBone uiMountBone;
    MountEquiment uiMountEquipment;
    MountDisguise uiMountDisguise;
	MountCollection _MountCollection;
    //控件
    Transform mountup;
    Transform LeftModel;
    Transform RightModel;

    UILabel MountPropertyLabel;
    UILabel StarQSLabel;
    UISlider MountQSValueSlider;
    UILabel MountQSValueLabel;
    UILabel GoodLabel;
    UILabel StoneLabel;
    /// <summary>
    /// Two cost slots; ShowMountInfomation fills their id and icon, and changestone later rewrites
    /// their counts.
    /// </summary>
    StartLevelUp[] itemlist = new StartLevelUp[2];
    UILabel leftname;
    UILabel rightname;
    /// <summary>
    /// Five star sprites, lit by SetInfoShow according to the star level.
    /// </summary>
    UISprite[] mountstar = new UISprite[5];
    UILabel atuolvup;
    UILabel CostLab;
    /// <summary>
    /// Goods behind cost slots item0 and item1; clicking a slot shows tips for the matching entry
    /// when it is not null.
    /// </summary>
    GoodsData[] updataneeds = new GoodsData[2];
    /// <summary>
    /// min and max hold the current star value and the threshold for the current star level, as set
    /// by SetInfoShow; rebackcanup reads them, and max 0 means there is no further progress.
    /// </summary>
    int min = 1;
    int max = 0;
    /// <summary>
    /// maxlv and minlv are filled from the table's levels on the first Show; minlv starts at 0 and
    /// moves below it only if a table level is negative.
    /// </summary>
    int maxlv = 0;
    int minlv = 0;
    StarUp StarUpType;
    /// <summary>
    /// Tab toggles; Show only resets index 0 so the star-up tab appears selected.
    /// </summary>
    UIToggle[] checklist = new UIToggle[3];
    UIDragMove uiDragMove;
    UnityEngine.GameObject _Btn_MountCollect;


    public UIMount()
    {
       
    }



    void InitCompent()
    {
        if (bInit)
        {
            return;
        }



        bInit = true;

        // Every path below must exist in the prefab hierarchy. FindChild returns null for a
        // missing child, and the chained GetComponent then throws.
        mountup = transform.FindChild("MountUp");
        LeftModel = mountup.FindChild("Center/Left/Model");
        RightModel = mountup.FindChild("Center/Right/Model");
        MountPropertyLabel = mountup.FindChild("Center/descbg/desc").GetComponent<UILabel>();
        StarQSLabel = mountup.FindChild("Bootom/UIStar/qs").GetComponent<UILabel>();
        // The star sprites are children named mountstar0 to mountstar4.
        for (int i = 0; i < 5; i++)
        {
            mountstar[i] = mountup.FindChild("Bootom/UIStar/mountstar/mountstar" + i).GetComponent<UISprite>();
        }
        MountQSValueLabel = mountup.FindChild("Bootom/UIStar/expvalue").GetComponent<UILabel>();
        MountQSValueSlider = mountup.FindChild("Bootom/UIStar/MountQSValueSlider").GetComponent<UISlider>();
        GoodLabel = mountup.FindChild("Bootom/UICost/gold/value").GetComponent<UILabel>();
        StoneLabel = mountup.FindChild("Bootom/UICost/stone/value").GetComponent<UILabel>();
        itemlist[0] = new StartLevelUp();
        itemlist[1] = new StartLevelUp();
        itemlist[0].obj = mountup.FindChild("Bootom/UIMoney/item0");
        itemlist[1].obj = mountup.FindChild("Bootom/UIMoney/item1");
        checklist[0] = transform.FindChild("Top/Btn_MountUp").GetComponent<UIToggle>();
        checklist[1] = transform.FindChild("Top/Btn_MountBone").GetComponent<UIToggle>();
        checklist[2] = transform.FindChild("Top/Btn_MountEquiment").GetComponent<UIToggle>();
		_Btn_MountCollect = transform.FindChild("Top/Btn_MountCollect").gameObject;

		uiDragMove = mountup.FindChild("Center/bg").GetComponent<UIDragMove>();
        leftname = mountup.FindChild("Center/Left/desc").GetComponent<UILabel>();
        rightname = mountup.FindChild("Center/Right/desc").GetComponent<UILabel>();
         checkusestone = mountup.FindChild("Bootom/UIMoney/Check_AutoBuy/Checkmark");
        CostLab = mountup.FindChild("Bootom/UIMoney/Check_AutoBuy/Label").GetComponent<UILabel>();
        atuolvup = mountup.FindChild("Buttons/Btn_Direct/Label").GetComponent<UILabel>();

        uiMountBone = transform.FindChild("MountBone").GetComponent<UIMountBone>();
        uiMountEquipment = transform.FindChild("MountEquiment").GetComponent<MountEquiment>();
        uiMountDisguise = transform.FindChild("MountDisguise").GetComponent<MountDisguise>();
        // Disguise starts hidden here; Show hides bone and equipment, so only the star-up panel is
        // visible after opening.
        uiMountDisguise.gameObject.SetActive(false);

		_MountCollection = transform.FindChild("MoutCollection").GetComponent<MountCollection>();

        bgUITexture = transform.FindChild("bground").GetComponent<UITexture>();
        StartCoroutine(Helper.SetTexture("Zuoqi", bgUITexture));
        Menu_MountBone = transform.FindChild("Top/Btn_MountBone");
        Menu_MountEquiment = transform.FindChild("Top/Btn_MountEquiment");
        Menu_MountDisguise = transform.FindChild("Top/Btn_MountDisguise");

    }

    /// <summary>
    /// Holds models created for both the left and the right anchor, because ShowRight also records
    /// into this list; ClearModel returns everything in it to the pool.
    /// </summary>
    List<GameObject> mountmodellistleft = new List<GameObject>();
    List<GameObject> mountmodellistright = new List<GameObject>();
    UnityEngine.GameObject MountItem;
    /// <summary>
    /// Star level recorded just before each star-up request is sent.
    /// </summary>
    int beforelv = -1;
	UnityEngine.Transform checkusestone;
	UITexture bgUITexture;

    /// <summary>
    /// Table row of the mount currently displayed; ShoweEffect, SetInfoShow and updataGoodsNumber
    /// read it.
    /// </summary>
    MountItem curMountItem;

    int MountListNum;

    /// <summary>
    /// ID of the displayed mount; DragObject updates it.
    /// </summary>
    int MountIndex;

    /// <summary>
    /// Level of the displayed mount; DragObject steps it and ShowRight previews horselv + 1.
    /// </summary>
    int horselv;

    /// <summary>
    /// ID whose star updates updatastar accepts; Hide resets it to 0.
    /// </summary>
    int curhorseid;

    int starlv;
	
	UnityEngine.Transform Menu_MountBone;
	UnityEngine.Transform Menu_MountEquiment;
	UnityEngine.Transform Menu_MountDisguise;

    string poolmodelrightname = string.Empty;

    /// <summary>
    /// Static, so one effect instance is shared by every UIMount and outlives a closed window. Open
    /// reloads it through DataManager.LoadMountUIEffect when it is null or its name is not
    /// "newui_xiangqian".
    /// </summary>
    public static UnityEngine.GameObject effectobj;

    void Start()
    {
    }

    void Update()
    {

    }



    public override void Show()
    {

        // InitCompent must run after base.Show and before any widget field is touched below.
        base.Show();

        InitCompent();






        // These values stand until SetInfoShow overwrites them; while they stand, rebackcanup
        // depends only on the item count or stone use.
        max = 1;
        min = 0;

       
        curwindow = 1;

        mountup.gameObject.SetActive(true);
        
        uiMountBone.gameObject.SetActive(false);
        uiMountEquipment.gameObject.SetActive(false);
        // Resetting to GiveUp means an automatic loop from a previous session stops at its next
        // sendagain.
        StarUpType = StarUp.GiveUp;
        uiDragMove.Open(this);
        // The stone flag and its checkmark are reset together so the toggle matches the flag.
        isUseStone = false;
		checklist[0].value = true;
        checkusestone.gameObject.SetActive(false);
		atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710490);
        // Scans the table once. Example: levels 1 to 10 give maxlv 10, and minlv stays 0.
        if (maxlv == 0 && minlv == 0)
        {
            foreach (MountItem item in UnitySingleton<DataManager>.Instance.MountDateXML.Values)
            {
                if (item.Level > maxlv)
                {
                    maxlv = item.Level;
                }
                if (item.Level < minlv)
                {
                    minlv = item.Level;
                }
            }
        }
        if (UnitySingleton<DataManager>.Instance.FunctionCanUse(1))
		{
        }
    }

    /// <summary>
    /// Steps horselv by one level: left lowers it, right raises it. It then shows the table rows
    /// with that level.
    /// </summary>
    public override void DragObject(bool isLeft)
    {
        if (horselv == minlv)
        {
            if (isLeft)
            {
                return;
            }
        }
        // Right is refused at maxlv. The horselv + 1 == maxlv check below also refuses the step
        // onto maxlv, so with maxlv 10 a right drag from 9 returns without change.
        if (horselv == maxlv && isLeft == false)
        {
            return;
        }
        if (isLeft)
        {
            horselv--;
        }
        else
        {
            if (horselv + 1 == maxlv)
                return;
            horselv++;
        }

        // Each row with the new level calls ShowMountInfomation, which first clears the previous
        // models, so the last match in enumeration order is the one left shown.
        foreach (MountItem muunt in UnitySingleton<DataManager>.Instance.MountDateXML.Values)
        {
            if (muunt.Level == horselv)
            {
                MountIndex = muunt.ID;
                ShowMountInfomation(MountIndex);
            }
        }
    }

    /// <summary>
    /// Downloads the effect bundle and instantiates it into the static effectobj only if none
    /// exists, placed at the origin with unit scale and hidden. The bundle is unloaded afterwards
    /// while the instance is kept.
    /// </summary>
    System.Collections.IEnumerator LoadEffect()
    {
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down("newui_xiangqian", AssetType.Effect));
        if (effectobj == null)
        {
			effectobj = (GameObject)Instantiate(UnitySingleton<AssetManager>.Instance.GetResource("newui_xiangqian", AssetType.Effect));
			// An instance whose name starts with "New Game Object" is treated as a failed load.
			// effectobj is reset to null so that a later Open tries loading again.
			if (!effectobj.name.StartsWith("New Game Object"))
			{
				effectobj.transform.localPosition = new Vector3(0, 0, 0);
				effectobj.transform.localScale = Vector3.one;
				effectobj.SetActive(false);
			}
			else
			{
				effectobj = null;
			}
        }
		
        UnitySingleton<AssetManager>.Instance.Unload("newui_xiangqian", (AssetType)EffectUnloadFlags);
    }

    /// <summary>
    /// Flag 3 shows a tip naming curMountItem. Any other flag plays effectobj if it exists: flag 1
    /// places it at x=216 under its current parent, and other flags reparent it under the progress
    /// slider at x=120.
    /// </summary>
    public void ShoweEffect(int flag)
    {
		if(flag==3)
		{

            string str= UnitySingleton<DataManager>.Instance.GetString(710412);
            
			str=string.Format(str,curMountItem.DescName);
            UnitySingleton<UIManager>.Instance.ShowTip(0, str);
		}
        else if(effectobj !=null)
		{
			if(flag==1)
			{
			    effectobj.transform.localPosition = new Vector3(216,0,0);
                effectobj.transform.localScale = Vector3.one;
			}
			else
			{
				// The reparenting persists, so a later flag-1 call positions the effect at x=216
				// relative to the slider.
				effectobj.transform.parent=MountQSValueSlider.transform;
				effectobj.transform.localPosition = new Vector3(120,0,0);
                effectobj.transform.localScale = Vector3.one;
			}
			effectobj.gameObject.SetActive(true);
		}
    }

    /// <summary>
    /// Server data for the displayed mount; GetMountInfo makes it non-null only when that mount is
    /// DataManager.CurMountList.
    /// </summary>
    com.game.proto.MountInfomation curMountInfomation;

    /// <summary>
    /// costitem and costnumber hold the last cost entry other than goods index 34050 and its
    /// amount, recorded by ShowMountInfomation. AutoSendUp checks the item count against them.
    /// </summary>
    int costitem;

    int costnumber;

    /// <summary>
    /// Entry point for opening the window. It needs a matching Hide, because each call adds another
    /// changemoney handler.
    /// </summary>
    public void Open()
    {
        NetManager.OurmoneyUpData += new Action(changemoney);
        Show();
        // Runs after Show, because InitCompent must already have found the money labels.
        changemoney();
        curhorseid = UnitySingleton<DataManager>.Instance.CurMountList.ID;
        // ID 0 means the player has no mount, so the level-1 row is displayed instead and horselv
        // is set by hand.
        if (UnitySingleton<DataManager>.Instance.CurMountList.ID != 0)
        {
            ShowMountInfomation(curhorseid);
        }
        else
        {
            foreach (MountItem muunt in UnitySingleton<DataManager>.Instance.MountDateXML.Values)
            {
                if (muunt.Level == 1)
                {
                    curhorseid = MountIndex = muunt.ID;
                    horselv = 1;
                    ShowMountInfomation(curhorseid);
                }
            }
        }
        CheckMenu();
        // A missing effect, or one with a different name, is reloaded asynchronously; ShoweEffect
        // does nothing until it exists.
        if (effectobj == null)
        {
            StartCoroutine(UnitySingleton<DataManager>.Instance.LoadMountUIEffect("newui_xiangqian"));
        }
        else if (!effectobj.name.Equals("newui_xiangqian"))
        {
            StartCoroutine(UnitySingleton<DataManager>.Instance.LoadMountUIEffect("newui_xiangqian"));
        }
    }

    /// <summary>
    /// Shows each of the bone, equipment and disguise tab buttons only while DataManager reports
    /// its function id usable; the check shows no tip.
    /// </summary>
    void CheckMenu()
	{
		if(UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip(34))
		{
            Menu_MountBone.gameObject.SetActive(true);
		}
		else
		{
            Menu_MountBone.gameObject.SetActive(false);
		}
		if(UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip(36))
		{
            Menu_MountEquiment.gameObject.SetActive(true);
		}
		else
		{
            Menu_MountEquiment.gameObject.SetActive(false);
		}
		if(UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip(37))
		{
            Menu_MountDisguise.gameObject.SetActive(true);
		}
		else
		{
            Menu_MountDisguise.gameObject.SetActive(false);
		}
	}
	
	
    /// <summary>
    /// Reverses Open. HideCurWindow runs while curwindow still names the open tab, and only then is
    /// curwindow cleared.
    /// </summary>
    public override void Hide()
    {
        NetManager.OurmoneyUpData -= new Action(changemoney);
        // With curhorseid 0, updatastar ignores star results that arrive after closing.
        curhorseid = 0;
        // A reply still in flight reaches sendagain with GiveUp and does not restart the automatic
        // loop.
        StarUpType = StarUp.GiveUp;
        if (effectobj != null)
        {
            effectobj.gameObject.SetActive(false);
        }
        ClearModel();
        uiDragMove.Hide();
        HideCurWindow();
        curwindow = 0;
        uiMountBone.ClearModel();
        uiMountEquipment.ClearModel();
        base.Hide();
    }

    /// <summary>
    /// Returns every tracked model to PoolManager under its own name, then detaches whatever
    /// remains under both anchors and empties the list.
    /// </summary>
    void ClearModel()
    {
        int len = mountmodellistleft.Count;
        for (int i = 0; i < len; i++)
        {
            UnitySingleton<PoolManager>.Instance.BackPool(mountmodellistleft[i].name, mountmodellistleft[i]);
        }
        LeftModel.DetachChildren();
        RightModel.DetachChildren();
        mountmodellistleft.Clear();
    }

    void SetMountList()
    {

    }

    /// <summary>
    /// Only click events are handled; the widget name selects the action.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    _OnClick(name);
                    break;
                }
            default:
                break;
        }
    }

    void _OnClick(string name)
    {
        if (name.StartsWith("MountItem"))
        {
            // "MountItem" is 9 characters and one digit follows it, used directly as a mount ID;
            // "MountItem3" shows ID 3. Only IDs 0 to 9 can be reached, and a non-digit makes
            // int.Parse throw.
            string tmp = name.Substring(9, 1);
            int index = int.Parse(tmp);
            ShowMountInfomation(index);
        }

        if (name.StartsWith("item"))
        {
            // "item" is 4 characters, so "item1" gives slot 1; the index is bounds- and
            // null-checked before tips are shown.
            string tmp2 = name.Substring(4, 1);
            int index2 = int.Parse(tmp2);
            if (index2 < updataneeds.Length && updataneeds[index2] !=null)
            {
                UnitySingleton<UIManager>.Instance.ShowGoodsTips(updataneeds[index2], ShowType.SHOW_OTHER);
            }
        }
        // Exact names are matched even when a prefix branch above already ran.
        switch (name)
        {
            case "Btn_Close":
                Hide();
                break;
            case "Btn_LevelUp":  // 手动升星
                // Manual star-up needs a current mount; a manual click also ends automatic mode
                // and restores its button text.
                if (UnitySingleton<DataManager>.Instance.CurMountList.ID != 0)
                {
                    int count = UnitySingleton<DataManager>.Instance.CurMountList.Starlevel;
                    if (StarUpType == StarUp.Atuo)
                    {
                        atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710490);
                    }
                    StarUpType = StarUp.Handle;
                    beforelv = UnitySingleton<DataManager>.Instance.CurMountList.Starlevel;
                    // Only the mode and the stone flag vary between calls; the result arrives
                    // through updatastar, sendagain or starupfailed.
                    UnitySingleton<NetManager>.Instance.ReqMountQHMessage(1, (int)StarUpType, 0, isUseStone);
                }
                break;
            case "Btn_Direct": //自动升星
                //升星按钮换成取消升星
                if (StarUpType == StarUp.Atuo)  //当前自动升星状态
                {
                    // Clicking again during automatic mode cancels it; the next sendagain sees
                    // GiveUp and only restores the label.
                    StarUpType = StarUp.GiveUp;
                    atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710490);
                }
                else
                {
                    if (UnitySingleton<DataManager>.Instance.CurMountList.ID != 0)
                    {
                        int cur = UnitySingleton<DataManager>.Instance.CurMountList.Starlevel;
                        starlv = cur;
                        StarUpType = StarUp.Atuo;
                        // While automatic mode runs, the button shows the cancel text, 710494.
                        atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710494);
                        beforelv = UnitySingleton<DataManager>.Instance.CurMountList.Starlevel;
                        UnitySingleton<NetManager>.Instance.ReqMountQHMessage(1, (int)StarUp.Atuo, 0, isUseStone);
                    }
                }
                break;
            case "Check_AutoBuy":
                // The flag is passed with every star-up request, and AutoSendUp keeps going
                // without items while it is set.
                isUseStone = !isUseStone;
                checkusestone.gameObject.SetActive(isUseStone);
                break;
            case "Btn_MountBone":
                // Each tab hides the panel recorded in curwindow and then records its own number,
                // so HideCurWindow can close it later.
                HideCurWindow();
                curwindow = 2;
                uiMountBone.Show();
                uiMountBone.ShowArriatueData();
                break;
            case "Btn_MountUp":
                HideCurWindow();
                curwindow = 1;
                if (effectobj != null)
                {
                    effectobj.gameObject.SetActive(false);
                }
                mountup.gameObject.SetActive(true);
                break;
            case "Btn_MountEquiment":
                HideCurWindow();
                curwindow = 3;
                uiMountEquipment.Show();
                break;
            case "Btn_MountDisguise":
                HideCurWindow();
                curwindow = 4;
                uiMountDisguise.Show();
                break;
			case "Btn_MountCollect":
				// Sends the collection request and records tab 5; the collection panel is not
				// shown from here.
				UnitySingleton<NetManager>.Instance.SendReqCollectHorseMessage(0);
				HideCurWindow();
				curwindow = 5;
				break;
        }
    }

    /// <summary>
    /// Returns false when max is 0. Otherwise it returns true if the value already reached the
    /// threshold, for example min 100 with max 100. Below the threshold, for example min 80 with
    /// max 100, it returns true only if the items suffice or stone use is on.
    /// </summary>
    bool rebackcanup(int id, int num)//如果道具足够直接升满级
    {
        if (max != 0)
        {
            if (max <= min)
            {
                return true;
            }
            if (MySingleton<Helper>.Instance.CheckItemNumber(id, num) || isUseStone)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Shows the mount with table ID num on the left and the next level on the right. For an ID
    /// missing from the table, only the models are cleared and ShowRight runs with the unchanged
    /// horselv.
    /// </summary>
    void ShowMountInfomation(int num)
    {

		ClearModel();

        if (UnitySingleton<DataManager>.Instance.MountDateXML.ContainsKey(num))
        {
            MountIndex = num;
            horselv = getlvfromid(num);
            curMountItem = UnitySingleton<DataManager>.Instance.MountDateXML[num];
            curMountInfomation = GetMountInfo(curMountItem.ID);
            StartCoroutine(MySingleton<Helper>.Instance.CreateLeftMountModel(curMountItem.ModeId, mountmodellistleft, LeftModel));
            // The left model is drawn at scale 200 and the right preview at 140.
            LeftModel.localScale = new Vector3(200, 200, 200);
            MountPropertyLabel.text = string.Empty;
            if (UnitySingleton<DataManager>.Instance.CurMountList.ID == curMountItem.ID)
            {
                leftname.text = UnitySingleton<DataManager>.Instance.GetString(710491) + "  " + curMountItem.DescName;
            }
            string desctmp = string.Empty;
            int shownum = 0;

            // This branch applies only to CurMountList, because GetMountInfo returns null for
            // every other ID.
            if (curMountInfomation != null)  //玩家拥有的坐骑
            {
                SetInfoShow();
                // Fills up to two cost slots from StarUpCost, where the key is a goods ID and the
                // value an amount. Keys that GoodsManager does not know are skipped and use no
                // slot.
                foreach (int key in curMountItem.StarUpCost.Keys)
                {
                    if (shownum < 2)
                    {
                        itemlist[shownum].id = key;
                        GoodsData nextgd = UnitySingleton<GoodsManager>.Instance.GetGoods(key);
                        if (nextgd != null)
                        {
                            updataneeds[shownum] = nextgd;
                            itemlist[shownum].obj.transform.FindChild("iconbg").GetComponent<UISprite>().spriteName =
                            UnitySingleton<GoodsManager>.Instance.GetLevelIconName(nextgd.Quality);
                            // Goods other than index 34050 show "owned/needed", such as "3/5", and
                            // become costitem and costnumber. Index 34050 shows only the amount,
                            // with the ZB_gold icon.
                            if (nextgd.GoodIndex != 34050)
                            {
                                int curnum = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(nextgd.GoodIndex);
                                string showtmp = curnum.ToString() + "/" + curMountItem.StarUpCost[key].ToString();
                                itemlist[shownum].obj.transform.FindChild("num").GetComponent<UILabel>().text = showtmp;
                                itemlist[shownum].obj.transform.FindChild("icon").GetComponent<UISprite>().spriteName =
                                nextgd.IconName;
                                costitem = nextgd.GoodIndex;
                                costnumber = curMountItem.StarUpCost[key];
                            }
                            else
                            {
                                itemlist[shownum].obj.transform.FindChild("num").GetComponent<UILabel>().text =
                                curMountItem.StarUpCost[key].ToString();
                                itemlist[shownum].obj.transform.FindChild("icon").GetComponent<UISprite>().spriteName =
                                "ZB_gold";
                            }
                            shownum++;
                        }
                    }
                }

                // Returning here also skips the curhorseid and CostLab updates below and the
                // ShowRight call at the end.
                if (curMountItem.AddValueRate == null)
                    return;

                // The bonuses are indexed by star level, and the top level falls back to the last
                // entry. With Count 5, level 2 uses entry 2, level 5 uses entry 4, and level 6
                // shows no bonuses.
                if (curMountItem.AddValueRate.Count >= UnitySingleton<DataManager>.Instance.CurMountList.Starlevel)
                {
                    int tmp = 0;
                    if (curMountItem.AddValueRate.Count == UnitySingleton<DataManager>.Instance.CurMountList.Starlevel)
                    {
                        tmp = UnitySingleton<DataManager>.Instance.CurMountList.Starlevel - 1;
                    }
                    else
                    {
                        tmp = UnitySingleton<DataManager>.Instance.CurMountList.Starlevel;
                    }
                    int lenth = curMountItem.AddValueRate[tmp].Count;
                    for (int i = 0; i < lenth; i++)
                    {
                        int nameid = curMountItem.AddValueRate[tmp][i].rewardModelId;
                        desctmp = desctmp + curMountItem.AddValueRate[tmp][i].backname(nameid)  + " +" + curMountItem.AddValueRate[tmp][i].rewardNum.ToString() + "\n";
                    }
                    // The speed bonus is mountspeed * 100 / 3000; for example, 4500 gives "+150%".
                    MountPropertyLabel.text = desctmp + UnitySingleton<DataManager>.Instance.GetString(720110) + " +" + curMountItem.mountspeed*100/3000 +"%"  ;
                }
                curhorseid = num;
                // The stone-cost text uses format 710488 with CostStoneValue.
                CostLab.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710488), curMountItem.CostStoneValue.ToString());
            }
            else if (getlvfromid(UnitySingleton<DataManager>.Instance.CurMountList.ID) > getlvfromid(curMountItem.ID))
            {
                // A mount below the current mount's level shows the bonuses of its last entry.
                leftname.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710492), getlvfromid(curMountItem.ID).ToString()) + "(Lv." + curMountItem.LvLimit.ToString() + ") " + curMountItem.DescName;
                int lv = curMountItem.AddValueRate.Count - 1;
                int lenth = curMountItem.AddValueRate[lv].Count;
                for (int i = 0; i < lenth; i++)
                {
                    desctmp = desctmp + curMountItem.AddValueRate[lv][i].backname(curMountItem.AddValueRate[lv][i].rewardModelId) + " +" + curMountItem.AddValueRate[lv][i].rewardNum.ToString() + "\n";
                }
                MountPropertyLabel.text = desctmp + UnitySingleton<DataManager>.Instance.GetString(720110) + " +" + curMountItem.mountspeed * 100 / 3000 + "%";
            }
            else if (getlvfromid(UnitySingleton<DataManager>.Instance.CurMountList.ID) < getlvfromid(curMountItem.ID))
            {
                // A mount above the current level, or any mount with a positive level when the
                // player has none (level 0), shows its first entry if there is one. A mount at the
                // same level with a different ID matches neither branch.
                leftname.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710492), getlvfromid(curMountItem.ID).ToString()) + "(Lv." + curMountItem.LvLimit.ToString() + ") " + curMountItem.DescName;
                if (curMountItem.AddValueRate.Count > 0)
                {
                    int lenth = curMountItem.AddValueRate[0].Count;
                    for (int i = 0; i < lenth; i++)
                    {
                        desctmp = desctmp + curMountItem.AddValueRate[0][i].backname(curMountItem.AddValueRate[0][i].rewardModelId) + " +" + curMountItem.AddValueRate[0][i].rewardNum.ToString() + "\n";
                    }
                    MountPropertyLabel.text = desctmp + UnitySingleton<DataManager>.Instance.GetString(720110) + " +" + curMountItem.mountspeed * 100 / 3000 + "%";
                }
            }

        }
        // The next-level preview updates even when the ID was not found.
        ShowRight();
    }

    /// <summary>
    /// Returns 0 for an ID missing from the table, including 0 for no mount, which the level
    /// comparisons above rely on.
    /// </summary>
    int getlvfromid(int id)
    {
        if (UnitySingleton<DataManager>.Instance.MountDateXML.ContainsKey(id))
        {
            return UnitySingleton<DataManager>.Instance.MountDateXML[id].Level;
        }
        return 0;
    }


    void ShowRight()
    {

        // Past maxlv the right-hand name is cleared and no model is created. If no row has the
        // next level, the name keeps its old text.
        int nextLv = horselv + 1;
        if (nextLv > maxlv)
        {
            rightname.text = string.Empty;
            return;
        }
        foreach (int id in UnitySingleton<DataManager>.Instance.MountDateXML.Keys)
        {
            if (UnitySingleton<DataManager>.Instance.MountDateXML[id].Level == nextLv)
            {
                // The right model also goes into mountmodellistleft, so ClearModel returns it to
                // the pool.
                StartCoroutine(MySingleton<Helper>.Instance.CreateLeftMountModel(UnitySingleton<DataManager>.Instance.MountDateXML[id].ModeId, mountmodellistleft, RightModel));
                RightModel.localScale = new Vector3(140, 140, 140);
                // The next-level name uses the same two label forms as the left side: one for the
                // current mount, and a level/limit form for any other.
                if (id == UnitySingleton<DataManager>.Instance.CurMountList.ID)
                {
                    rightname.text = UnitySingleton<DataManager>.Instance.GetString(710491) + "  " + UnitySingleton<DataManager>.Instance.MountDateXML[id].DescName;
                }
                else
                {
                    rightname.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710492), getlvfromid(UnitySingleton<DataManager>.Instance.MountDateXML[id].ID).ToString()) + "(Lv." + UnitySingleton<DataManager>.Instance.MountDateXML[id].LvLimit.ToString() + ") " + UnitySingleton<DataManager>.Instance.MountDateXML[id].DescName;
                }
                break;
            }
        }
    }

    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                break;
            case EBtnType.Cancel:
                break;
        }
    }

   /// <summary>
   /// Refreshes curhorseid from DataManager before redrawing, so later star results for the new
   /// current mount are accepted.
   /// </summary>
   public void updata(int id)
    {
        curhorseid = UnitySingleton<DataManager>.Instance.CurMountList.ID;
        ShowMountInfomation(id);
    }
    public void updatastar(int id)
    {
        // Only results for curhorseid update the display. Progress, stars and bonus text are
        // redrawn, but the cost slots are not.
        if (id == curhorseid)
        {
            SetInfoShow();
            updataGoodsNumber();
        }
    }

    /// <summary>
    /// Called after a star-up result. It continues the automatic loop, or puts the button back to
    /// its start text when not in automatic mode.
    /// </summary>
    public void sendagain()
    {
        if (StarUpType == StarUp.Atuo)
        {
            StartCoroutine(AutoSendUp());
        }
        else
        {
            atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710490);
        }
    }

    System.Collections.IEnumerator AutoSendUp()
    {
       
        // The 0.2 second delay paces the automatic requests. On an item shortage without stone
        // use, a tip is shown and nothing is sent, but StarUpType stays Atuo.
        yield return new WaitForSeconds(0.2f);
        if (MySingleton<Helper>.Instance.CheckItemNumber(costitem, costnumber) || isUseStone)
        {
            beforelv = UnitySingleton<DataManager>.Instance.CurMountList.Starlevel;
            UnitySingleton<NetManager>.Instance.ReqMountQHMessage(1, (int)StarUp.Atuo, 0, isUseStone);
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710497));
        }
    }

    /// <summary>
    /// Ends automatic mode and restores the button text.
    /// </summary>
    public void starupfailed()
    {
        atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710490);
        StarUpType = StarUp.GiveUp;
    }

    /// <summary>
    /// These two forward failures to the bone and equipment panels.
    /// </summary>
    public void starupfailedfromstreng()
    {
        uiMountBone.starupfailed();
    }

    public void starupfailedfromequipment()
    {
        uiMountEquipment.starupfailed();
    }


    bool isUseStone;

    /// <summary>
    /// 设置初始时物品信息显示
    /// </summary>
    void SetInfoShow()
    {
        // The star level always comes from CurMountList, so this is meaningful only while that
        // mount is the one displayed.
        int lv = UnitySingleton<DataManager>.Instance.CurMountList.Starlevel;

        ShowStarQSLabel(lv);
        if (curMountItem.StarUpValue.ContainsKey(lv))
        {
            // The float division happens before the zero check; with a threshold of 0, the else
            // branch overwrites the result with 1. Example: 30 of 120 gives 0.25. A level missing
            // from StarUpValue leaves the bar, the label, min and max unchanged.
            MountQSValueSlider.value = UnitySingleton<DataManager>.Instance.CurMountList.Starvalue * 1f / curMountItem.StarUpValue[lv];
            if (curMountItem.StarUpValue[lv] != 0)
            {
                MountQSValueLabel.text = UnitySingleton<DataManager>.Instance.CurMountList.Starvalue.ToString() + "/" + curMountItem.StarUpValue[lv].ToString();
                min = UnitySingleton<DataManager>.Instance.CurMountList.Starvalue;
                max = curMountItem.StarUpValue[lv];                
            }
            else
            {
                // A threshold of 0 shows a full bar and text 710456, and zeroes min and max so
                // rebackcanup returns false.
                MountQSValueSlider.value = 1;
                MountQSValueLabel.text = UnitySingleton<DataManager>.Instance.GetString(710456);
                min = 0;
                max = 0;
            }
        }

        // Stars below lv are lit. Level 3 lights three and dims two, and any level of 5 or more
        // lights all five.
        for (int i = 0; i < 5; i++)
        {
            if (i < lv)
            {
                mountstar[i].spriteName = "Star3";
            }
            else
            {
                mountstar[i].spriteName = "Star4";
            }
        }
    }




    void ShowStarQSLabel(int lv)
    {
        // Levels 0 and 1 share a title, and every level from 5 up shares one; a negative level
        // leaves the text unchanged.
        if (lv == 0)
        {
            StarQSLabel.text = UnitySingleton<DataManager>.Instance.GetString(710406);
        }
        else if (lv == 1)
        {
            StarQSLabel.text = UnitySingleton<DataManager>.Instance.GetString(710406);
        }
        else if (lv == 2)
        {
            StarQSLabel.text = UnitySingleton<DataManager>.Instance.GetString(710407);
        }
        else if (lv == 3)
        {
            StarQSLabel.text = UnitySingleton<DataManager>.Instance.GetString(710408);
        }
        else if (lv == 4)
        {
            StarQSLabel.text = UnitySingleton<DataManager>.Instance.GetString(710409);
        }
        else if (lv >= 5)
        {
            StarQSLabel.text = UnitySingleton<DataManager>.Instance.GetString(710410);
        }
    }

    /// <summary>
    /// 物品数量更新
    /// </summary>
    void updataGoodsNumber()
    {
        // Refreshes only the bonus text, using the entry for the current star level. Unlike
        // ShowMountInfomation, it leaves the text unchanged once the level reaches Count.
        if (curMountItem.AddValueRate == null)
            return;
        if (curMountItem.AddValueRate.Count > UnitySingleton<DataManager>.Instance.CurMountList.Starlevel)
        {
            string desctmp = string.Empty;
            int tmp = UnitySingleton<DataManager>.Instance.CurMountList.Starlevel;
            int lenth = curMountItem.AddValueRate[tmp].Count;
            for (int i = 0; i < lenth; i++)
            {
                desctmp = desctmp + curMountItem.AddValueRate[tmp][i].backname(curMountItem.AddValueRate[tmp][i].rewardModelId) + " +" + curMountItem.AddValueRate[tmp][i].rewardNum.ToString() + "\n";
            }
            MountPropertyLabel.text = desctmp + UnitySingleton<DataManager>.Instance.GetString(720110) + " +" + curMountItem.mountspeed * 100 / 3000 + "%";
        }
    }



    void changestone()
    {
        // For each slot other than goods index 34050, replaces the number before "/" with the
        // current count. With 4 owned, "3/5" becomes "4/5"; text without "/" is left alone.
        for (int i = 0; i < 2; i++)
        {
            if (itemlist[i].id != 34050)
            {
               
                int curnum=UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(itemlist[i].id);
				
                string tmp=curnum.ToString();
				string str = itemlist[i].obj.transform.FindChild("num").GetComponent<UILabel>().text;
				if (str.Contains("/"))
				{
					int index=str.IndexOf("/");
					itemlist[i].obj.transform.FindChild("num").GetComponent<UILabel>().text = tmp+str.Substring(index,str.Length-index);
				}
            }
        }
    }





    void SetNoMountShow()
    {
        // Preview for a player without this mount: title of star level 1, empty bar, "0/" plus the
        // level-1 threshold, and all stars dimmed.
        ShowStarQSLabel(1);
        MountQSValueSlider.value = 0;
        if (curMountItem.StarUpValue[1] != 0)
        {
            MountQSValueLabel.text = "0" + "/" + curMountItem.StarUpValue[1].ToString();
        }
        for (int i = 0; i < 5; i++)
        {
            mountstar[i].spriteName = "Star4";
        }
    }

    /// <summary>
    /// 服务器获取坐骑信息
    /// </summary>
    public com.game.proto.MountInfomation GetMountInfo(int id)
    {
        // Only CurMountList is available here, and every other ID gets null.
        if (id == UnitySingleton<DataManager>.Instance.CurMountList.ID)
        {
            return UnitySingleton<DataManager>.Instance.CurMountList;
        }
        return null;
    }


  public override EUIType GetUIType()
    {
        return EUIType.MountUI;
    }

    public void changemoney()
    {
        // Gold and gem labels are rewritten first, then the cost slots. The sub-panels refresh
        // only while their showWindow is true.
        GoodLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney.ToString();
        StoneLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();
        changestone();
        if (uiMountBone != null && uiMountBone.showWindow)
        {
            uiMountBone.changemoney();
        }
        if (uiMountEquipment != null && uiMountEquipment.showWindow)
        {
            uiMountEquipment.changemoney();
            uiMountEquipment.changestone();
        }

    }


    public void MountAutoUp()
    {

    }

    public int curwindow;
	
    void HideCurWindow()
    {
        // Hides the panel recorded in curwindow. Tab 1 also hides the effect and ends automatic
        // mode; 0 or an unknown value does nothing.
        switch (curwindow)
        {
            case 1:
                if (effectobj != null)
                {
                    effectobj.gameObject.SetActive(false);
                }
                mountup.gameObject.SetActive(false);
                StarUpType = StarUp.GiveUp;
                break;
            case 2:
                uiMountBone.Hide();
                break;
            case 3:
                uiMountEquipment.Hide();
                break;
			case 4:
				uiMountDisguise.Hide();
				break;
			case 5:
				_MountCollection.Hide();
				break;
        }

    }

    /// <summary>
    /// The methods from here forward bone and equipment star results and automatic requests to
    /// those panels when they exist.
    /// </summary>
    public void MountBoneUpData()
    {
        if (uiMountBone != null)
        {
            uiMountBone.UpdataStar();
        }
    }

    public void SendAutoStarUp()
    {
        if (uiMountBone != null)
        {
            uiMountBone.SendAutoStarUp();
        }
    }

    public void SETBoneAutoStarUp()
    {
        if (uiMountBone != null)
        {
          
        }
    }

    public void eUpDataStar(int i)
    {
        if (uiMountEquipment != null)
        {
            uiMountEquipment.eUpDataStar(i);
        }
    }

    public void eSendAutoStarUp(int i)
    {
        if (uiMountEquipment != null)
        {
            uiMountEquipment.eSendAutoStarUp(i);
        }
    }
	
	/// <summary>
	/// Forwards to the disguise panel, which InitCompent must already have found.
	/// </summary>
	public void setMountDisguiseUse(int id)
	{
        uiMountDisguise.SetMountUseTip(id);
	}
}
