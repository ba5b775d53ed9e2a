/*
 * Drives a refinement window for one item. The server's refine-entry message fills the icon, name,
 * lucky progress, star row and current attribute text. Button clicks send refine, confirm and
 * star-upgrade requests over the game network, and the replies update the new-attribute preview,
 * the stars and a combat-value summary. The windows share state through showgoods, which InitData
 * sets and Reset clears. A result effect is loaded by a coroutine that Show starts, and it is
 * replayed by switching it off and on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.game;
using com.game.proto;
public class UIRefine : UIWindow {
    /// <summary>
    /// Size of the Strat array and the top star level, so the stars are indexed 0 to 4.
    /// </summary>
    const int MaxStrat = 5;

    UISprite GoodsIcon;
    UISprite IconLevel;
    UILabel GoodsName;
    UILabel GoodsLevel;
    UILabel LuckyValue;
    UILabel PropOld;
    UILabel PropNew;
    UILabel UseMoney;
    UILabel UseGem;

    UIToggle CheckMoney;
    UIToggle CheckGem;

    GameObject RefineBtn;
    GameObject CheckBtn;

    /// <summary>
    /// Holds the Foreground transform of each star, found under "Startgroup/start" plus the index.
    /// </summary>
    Transform[] Strat = new Transform[MaxStrat];

    UI_Forging Forging;
    UISlider LuckySlider;
    /// <summary>
    /// Denominator for the lucky slider; 0 makes the window show "Max" with a full slider instead
    /// of dividing.
    /// </summary>
    int MaxLuckyValue;


    GameObject HelpPanel;
    /// <summary>
    /// Mirrors whether HelpPanel is active so Btn_Help can flip it.
    /// </summary>
    bool bShowHelp;

    /// <summary>
    /// Star level reported by the server; it is compared against MaxStrat to show UpBtn and to
    /// compute the requested next level.
    /// </summary>
    int CurStart;

    GameObject UpBtn;

    bool bInit;

    /// <summary>
    /// Set once the effect load has started, so a later Show does not start a second load while
    /// effectobj is still null.
    /// </summary>
    bool bEffect;

    /// <summary>
    /// Item being refined, looked up among the main player's goods by the message ID; the click and
    /// reply handlers read its ID.
    /// </summary>
    Goods showgoods;

    GoodsData goodsdata;

    GameObject effectobj;

    bool beffect;

    UILabel LabelOld_;
    UILabel LabelNew_;

    /// <summary>
    /// Combat value of the latest preview, computed in SetNewPorp and written into the old-value
    /// summary by RetShow once the preview becomes current.
    /// </summary>
    int newfight;

    int curfight;

    /// <summary>
    /// Gem cost shown in the star-upgrade prompt, taken from value3 of the current addon.
    /// </summary>
    int UpStratGem;

    UITexture m_bg1Texture;

	/// <summary>
	/// Finds every child widget by its path in the prefab hierarchy, then clears the display. If a
	/// path does not match, FindChild returns null and the following GetComponent call fails.
	/// </summary>
	void InitCompent () {
        beffect = false;
        // When the widgets are already cached, only the display is cleared and the lookups are
        // skipped.
        if (bInit) {
            Reset ();
            ResetStar ();
            return;
        }
        // The parent's forging component, which ShowNewProp notifies of refine results; it may be
        // null, and ShowNewProp checks for that.
        Forging = transform.parent.GetComponent<UI_Forging> ();
        GoodsIcon = transform.FindChild ("GoodIcon/SpriteIcon").GetComponent<UISprite> ();
        IconLevel = transform.FindChild ("GoodIcon/SpriteLevel").GetComponent<UISprite> ();
        GoodsName = transform.FindChild ("LabelName").GetComponent<UILabel> ();
        GoodsLevel = transform.FindChild ("LabelLevel").GetComponent<UILabel> ();
        LuckyValue = transform.FindChild ("LabelLucky").GetComponent<UILabel> ();
        PropOld = transform.FindChild ("ArributeOld/LabelOld").GetComponent<UILabel> ();
        PropNew = transform.FindChild ("ArributeNew/LabelNew").GetComponent<UILabel> ();

        LabelOld_ = transform.FindChild("ArributeOld/LabelOld_").GetComponent<UILabel> ();

        LabelNew_ = transform.FindChild ("ArributeNew/LabelNew_").GetComponent<UILabel> ();

        UseMoney = transform.FindChild ("LabelMoney").GetComponent<UILabel> ();
        UseGem = transform.FindChild ("LabelGem").GetComponent<UILabel> ();

        CheckMoney = transform.FindChild ("CheckCom").GetComponent<UIToggle> ();
        CheckGem = transform.FindChild ("CheckGem").GetComponent<UIToggle> ();

        RefineBtn = transform.FindChild ("Btn_Refine").gameObject;
        CheckBtn = transform.FindChild ("CheckBtn").gameObject;
        LuckySlider = transform.FindChild ("LuckyValue").GetComponent<UISlider> ();

        UpBtn = transform.FindChild ("BtnAddStart").gameObject;
        for (int i = 0; i < MaxStrat; i++) {
            Strat [i] = transform.FindChild ("Startgroup/start" + i + "/Foreground");
        }
        HelpPanel = transform.FindChild ("DescPanel").gameObject;
        // Reset and ResetStar must come after the lookups because they write to those widgets.
        Reset ();
        ResetStar ();
        m_bg1Texture = transform.FindChild("bg1").GetComponent<UITexture>();
    }

    /// <summary>
    /// Hides all five star foregrounds and selects the money payment option.
    /// </summary>
    public void ResetStar () {
        for (int i = 0; i < MaxStrat; i++) {
            Strat [i].gameObject.SetActive (false);
        }
        CheckMoney.value = true;
    }

	/// <summary>
	/// Returns the window to its empty state. Clearing showgoods makes the Btn_Refine and
	/// SpriteIcon clicks do nothing until InitData runs. Both summary labels get their "+0" form,
	/// built from localized string entries.
	/// </summary>
	public void Reset () {
        GoodsIcon.gameObject.SetActive (false);
        IconLevel.gameObject.SetActive (false);
        GoodsName.text = PropOld.text = PropNew.text = UseGem.text  = UseMoney.text = LuckyValue.text = string.Empty;
        LabelNew_.text = UnitySingleton<DataManager>.Instance.GetString (710334) + "(" + UnitySingleton<DataManager>.Instance.GetString (710564) + "+0)";
        LabelOld_.text = UnitySingleton<DataManager>.Instance.GetString (710320) + "(" + UnitySingleton<DataManager>.Instance.GetString (710564) + "+0)";
        RefineBtn.SetActive (true);
        CheckBtn.SetActive (false);
        LuckySlider.value = 0;
        HelpPanel.SetActive (false);
        bShowHelp = false;
        UpBtn.SetActive (false);
        CurStart = 0;
        MaxLuckyValue = 0;
        showgoods = null;
        goodsdata = null;
    }

    public override void Show () {
        base.Show ();
        // InitCompent must run before the widgets below are read.
        InitCompent ();
        CheckMoney.value = true;
        // The load is attempted only once. bEffect stays true afterwards, so a load that leaves
        // effectobj null is not retried.
        if (effectobj == null && !bEffect) {
            bEffect = true;
            StartCoroutine (LoadEffect ());
        }
        // The effect stays inactive until a refine result switches it on.
        if (effectobj != null) {
            effectobj.SetActive (false);
        }
        // The background texture is loaded only when none is assigned, so reopening the window
        // reuses it.
        if(m_bg1Texture.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("XQ_bed", m_bg1Texture));
        }
    }

	/// <summary>
	/// Only clicks are handled, dispatched by the clicked widget's name; other events are ignored.
	/// </summary>
	public override void OnUIEvent (string name, EUIEvent envent) {
        switch (envent) {
        case EUIEvent.OnClick:
            Onclick (name);
            break;

        }
    }

	void Onclick (string name) {
        switch (name) {
        case "Btn_Refine":
            if (null != showgoods) {
                ReqObjRefineMessage msg = new ReqObjRefineMessage ();
                msg.ID = showgoods.ID;
                // Type 0 pays with money and type 1 with gems. If neither toggle is on, type keeps
                // its default value.
                if (this.CheckMoney.value) {
                    msg.type = 0;
                } else if (this.CheckGem.value) {
                    msg.type = 1;
                }
                Helper.LogError ("type:" + msg.type);
                UnitySingleton<NetManager>.Instance.GetGameNet ().Send (ProtobufSerializer.GetInstance ().ProtobufSerToBytes (msg, (int) msg.msgID));
            }
            break;
        case "Btn_GiveUp":

            // When a preview is shown, this sends another refine request with the same payment
            // choice. The preview text is then cleared in every case, so Btn_Replace stays inert
            // until ShowNewProp fills it again.
            if (!PropNew.text.Equals(string.Empty))
            {
                ReqObjRefineMessage msgg = new ReqObjRefineMessage();
                msgg.ID = showgoods.ID;
                if (this.CheckMoney.value)
                {
                    msgg.type = 0;
                }
                else if (this.CheckGem.value)
                {
                    msgg.type = 1;
                }
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msgg, (int)msgg.msgID));
            }

            PropNew.text = string.Empty;
            break;

        case "Btn_Replace":
            // A confirm request is sent only while preview text is present.
            if (!string.IsNullOrEmpty (PropNew.text)) {
                ReqRefineMakeSureMessage msg = new ReqRefineMakeSureMessage ();
                msg.ID = showgoods.ID;
                UnitySingleton<NetManager>.Instance.GetGameNet ().Send (ProtobufSerializer.GetInstance ().ProtobufSerToBytes (msg, (int) msg.msgID));
            }
            break;
        case "BtnAddStart":
            // Opens a confirmation tip with index 1 showing UpStratGem. OnMessageBox handles its
            // OK button; 5 here equals MaxStrat.
            if (this.CurStart < 5) {
                UnitySingleton<UIManager>.Instance.CreateTip (false, 1, UnitySingleton<DataManager>.Instance.GetString (710249, UpStratGem.ToString ()), this);
            }
            break;

        case "Btn_Help":
            if (bShowHelp) {
                HelpPanel.SetActive (false);
                bShowHelp = false;
            } else {
                HelpPanel.SetActive (true);
                bShowHelp = true;
            }
            break;
        // Item tips open only when an item is loaded.
        case "SpriteIcon":
            if (null != showgoods) {
                UnitySingleton<UIManager>.Instance.ShowGoodsTips (showgoods, ShowType.SHOW_REFINE);
            }
            break;

        case "Btn_HelpOK":
            HelpPanel.SetActive (false);
            bShowHelp = false;
            break;
        }
    }

	/// <summary>
	/// Acts only on OK for prompt index 1. It requests star level CurStart + 1, so CurStart 3 asks
	/// for level 4, and nothing is sent once MaxStrat is reached.
	/// </summary>
	public override void OnMessageBox (int index, EBtnType btnType) {
        if (btnType == EBtnType.OK) {
            switch (index) {
            case 1:

                if (CurStart < MaxStrat) {
                    ReqRefinelevelUpMessage msg = new ReqRefinelevelUpMessage ();
                    msg.ID = showgoods.ID;
                    msg.UpLevel = CurStart + 1;
                    UnitySingleton<NetManager>.Instance.GetGameNet ().Send (ProtobufSerializer.GetInstance ().ProtobufSerToBytes (msg, (int) msg.msgID));
                }
                break;
            }
        }
    }

	/// <summary>
	/// Handles a reply for the shown item; replies for other items are ignored, and showgoods must
	/// be set. The preview text becomes the current text, the old summary shows newfight from the
	/// last SetNewPorp, the new summary returns to +0, and the Refine button replaces the check
	/// group. The effect is switched off and on to restart it.
	/// </summary>
	public void RetShow (ResStrengthenUpMessage msg) {
        if (msg.ID == showgoods.ID) {
            PropOld.text = PropNew.text;
            PropNew.text = string.Empty;
            LabelNew_.text = UnitySingleton<DataManager>.Instance.GetString (710334) + "(" + UnitySingleton<DataManager>.Instance.GetString (710564) + "+0)";
            LabelOld_.text = UnitySingleton<DataManager>.Instance.GetString (710320) + "(" + UnitySingleton<DataManager>.Instance.GetString (710564) + "+" + newfight.ToString () + ")";
            RefineBtn.SetActive (true);
            CheckBtn.SetActive (false);
            if (effectobj != null) {
                effectobj.SetActive (false);
                effectobj.gameObject.SetActive (true);
            }
        }
    }

	void Update () {
    }

	/// <summary>
	/// Waits for the effect asset to download, then instantiates it. An instance whose name starts
	/// with "New Game Object" is not kept, which leaves effectobj null. A kept instance is placed
	/// under GoodIcon at the origin with unit scale and stays inactive, and the named asset is then
	/// unloaded.
	/// </summary>
	IEnumerator LoadEffect () {
        yield return StartCoroutine (UnitySingleton<AssetManager>.Instance.Down ("Newui_hecheng", AssetType.Effect));
        if (effectobj == null) {
            effectobj = Instantiate (UnitySingleton<AssetManager>.Instance.GetResource ("Newui_hecheng", AssetType.Effect)) as GameObject;
            if (!effectobj.name.StartsWith ("New Game Object")) {
                effectobj.transform.parent = transform.FindChild ("GoodIcon");
                effectobj.transform.localPosition = new Vector3 (0, 0, 0);
                effectobj.transform.localScale = Vector3.one;
                effectobj.SetActive (false);
            } else {
                effectobj = null;
            }
        }
        UnitySingleton<AssetManager>.Instance.Unload ("Newui_hecheng",AssetType.Prefab);
    }

	/// <summary>
	/// Fills the window from the refine-entry message. Reset runs first so the previous item's
	/// values are cleared. Nothing more happens if the item is not among the main player's goods or
	/// the message has no curAddonItem.
	/// </summary>
	public void InitData (ResObjInRefineMessage msg) {
        Reset ();
        showgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer ().GetPlayerGoods (msg.ID);
        if (showgoods != null&&null!=msg.curAddonItem) {
            goodsdata = showgoods.GoodsBaseInfo;
            AddonInfo obj = new AddonInfo ();
            obj.type = msg.curAddonItem.type;
            obj.flog = msg.curAddonItem.flag;
            obj.value1 = msg.curAddonItem.value1;
            obj.value2 = msg.curAddonItem.value2;
            obj.value3 = msg.curAddonItem.value3;
            obj.nRandMaxVal = msg.curAddonItem.randMaxVal;
            obj.min = msg.curAddonItem.minvalue;
            obj.max = msg.curAddonItem.maxvalue;
            // Stores the addon under its type, replacing any earlier entry, so ExUpAttribute holds
            // at most one addon per type.
            if (showgoods.ExUpAttribute.ContainsKey (obj.type)) {
                showgoods.ExUpAttribute [obj.type] = obj;
            } else {
                showgoods.ExUpAttribute.Add (obj.type, obj);
            }
            // After the insert above, whether the display is filled depends on goodsdata being
            // non-null.
            if (null != goodsdata && showgoods.ExUpAttribute.ContainsKey (obj.type)) {
                GoodsIcon.spriteName = goodsdata.IconName;
                GoodsIcon.gameObject.SetActive (true);
                // The quality frame is shown only for a quality above 0.
                if (goodsdata.Quality > 0) {
                    IconLevel.gameObject.SetActive (true);
                    IconLevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName (goodsdata.Quality);
                } else {
                    IconLevel.gameObject.SetActive (false);
                }

                // The name is wrapped in a quality color prefix and closed with the [-] color tag,
                // followed by the level limit.
                GoodsName.text = UnitySingleton<DataManager>.Instance.GetNameColor (goodsdata.Quality) + UnitySingleton<DataManager>.Instance.GetString (goodsdata.TextName) + "[-].Lv " + goodsdata.LevelLimit;
                LuckyValue.text = "" + obj.min + "/" + obj.max;
                MaxLuckyValue = obj.max;
                // Example: min 30 and max 120 give a slider value of 0.25. A max of 0 shows "Max"
                // with a full slider, which avoids dividing by zero.
                if (MaxLuckyValue == 0) {
                    LuckyValue.text = "Max";
                    LuckySlider.value = 1;
                } else {
                    LuckySlider.value = 1.0f * obj.min / MaxLuckyValue;
                }
                // Type 1 draws the stars statically: all are hidden, then the first nRandMaxVal
                // are shown at unit scale with their tweens off, so 3 shows stars 0 to 2. Type 2
                // shows only star nRandMaxVal - 1 and restarts its tweens. Any other type leaves
                // the stars unchanged. nRandMaxVal must stay within 0 to 5, and within 1 to 5 for
                // type 2, or the array index fails.
                if (msg.type == 1) {
                    for (int i = 0; i < MaxStrat; i++) {
                        Strat [i].gameObject.SetActive (false);
                    }
                    for (int i = 0; i < obj.nRandMaxVal; i++) {
                        Strat [i].GetComponent<TweenScale> ().enabled = false;
                        Strat [i].GetComponent<TweenPosition> ().enabled = false;
                        Strat [i].transform.localScale = new Vector3 (1, 1, 1);
                        Strat [i].gameObject.SetActive (true);
                    }
                } else if (msg.type == 2) {
                    Strat [obj.nRandMaxVal - 1].gameObject.SetActive (true);
                    Strat [obj.nRandMaxVal - 1].GetComponent<TweenScale> ().ResetToBeginning ();
                    Strat [obj.nRandMaxVal - 1].GetComponent<TweenPosition> ().ResetToBeginning ();
                    Strat [obj.nRandMaxVal - 1].GetComponent<TweenScale> ().enabled = true;
                    Strat [obj.nRandMaxVal - 1].GetComponent<TweenPosition> ().enabled = true;
                }

                // UpBtn is shown only while the star level is below 5.
                CurStart = obj.nRandMaxVal;
                if (obj.nRandMaxVal < 5) {
                    UpBtn.SetActive (true);
                } else {
                    UpBtn.SetActive (false);
                }

                // Sums the combat value of every stored addon, including the one just inserted.
                curfight = GetCurFightValue ();

                if (curfight > 0) {
                    LabelOld_.text = UnitySingleton<DataManager>.Instance.GetString (710320) + "(" + UnitySingleton<DataManager>.Instance.GetString (710564) + "+" + curfight.ToString () + ")";
                } else {
                    LabelOld_.text = UnitySingleton<DataManager>.Instance.GetString (710320) + "(" + UnitySingleton<DataManager>.Instance.GetString (710564) + "+0)";
                }
                PropOld.text = ClearHeadReline (UnitySingleton<GoodsManager>.Instance.SetRefineShow (showgoods, true));
                // value1 fills the money label and value2 the gem label.
                UseMoney.text = obj.value1.ToString ();
                UseGem.text = obj.value2.ToString ();
                UpStratGem = obj.value3;
            }

        }
    }

	/// <summary>
	/// Searches for the two characters backslash-n, not a newline. The cut happens only when the
	/// text is not found and not empty, and then pos + 2 is 1, so the first character is removed.
	/// </summary>
	string ClearHeadReline (string str) {
        int pos = str.IndexOf ("\\n");
        if (pos == -1 && str.Length > 0) {
            str = str.Substring (pos + 2);
        }
        return str;
    }

	/// <summary>
	/// Handles a refine result for the shown item. It notifies the forging parent of the result
	/// type, copies updatalist into AddonInfo objects, builds the preview through SetNewPorp, swaps
	/// the Refine button for the check group and restarts the effect.
	/// </summary>
	public void ShowNewProp (ResStrengthenUpMessage msg) {
        if (msg.ID == showgoods.ID) {
            if (Forging != null) {
                Forging.CreateNotice (msg.Reslut.type);
            }
            List<AddonInfo> alist  = new List<AddonInfo> ();
            // The initializer stores the count in i, and k indexes the entries.
            for (int i = msg.Reslut.updatalist.Count, k = 0; k < i; k++) {
                AddonInfo obj = new AddonInfo ();
                obj.type = msg.Reslut.updatalist [k].type;
                obj.flog = msg.Reslut.updatalist [k].flag;
                obj.nRandMaxVal = msg.Reslut.updatalist [k].randMaxVal;
                obj.value1 = msg.Reslut.updatalist [k].value1;
                obj.value2 = msg.Reslut.updatalist [k].value2;
                obj.value3 = msg.Reslut.updatalist [k].value3;
                obj.max = msg.Reslut.updatalist [k].maxvalue;
                obj.min = msg.Reslut.updatalist [k].minvalue;
                alist.Add (obj);
            }
            SetNewPorp (alist);
            RefineBtn.SetActive (false);
            CheckBtn.SetActive (true);

            if (effectobj != null) {
                effectobj.gameObject.SetActive (false);
                effectobj.gameObject.SetActive (true);
            }
        }
    }

	/// <summary>
	/// Adds GoodsManager's attack value for each addon for the main player's occupation as a float
	/// and truncates once at the end. For example, 10.6 + 20.7 = 31.3 returns 31, and an empty list
	/// returns 0.
	/// </summary>
	public int GetNewFightValue( List<AddonInfo> alist) {
        float fight = 0;
        int occu = UnitySingleton<PlayerManager>.Instance.GetMainPlayer ().byOccupation;
        for (int i = 0; i < alist.Count; i++) {
            fight += UnitySingleton<GoodsManager>.Instance.GetAddonAtckValue (alist[i], occu);
        }
        return (int) fight;
    }

	/// <summary>
	/// Same sum over showgoods' stored addons; showgoods must be non-null.
	/// </summary>
	public int GetCurFightValue () {
        float fight = 0;
        int occu = UnitySingleton<PlayerManager>.Instance.GetMainPlayer ().byOccupation;
        foreach (AddonInfo value in showgoods.ExUpAttribute.Values) {
            fight += UnitySingleton<GoodsManager>.Instance.GetAddonAtckValue (value, occu);
        }
        return (int) fight;
    }

	/// <summary>
	/// Restarts the effect by switching it off and on, if the effect loaded.
	/// </summary>
	public void showEffect () {
        if (effectobj != null) {
            effectobj.gameObject.SetActive (false);
            effectobj.gameObject.SetActive (true);
        }
    }

	/// <summary>
	/// Handles a star-upgrade reply for the shown item. CurStart takes the new level and UpBtn is
	/// shown below MaxStrat. A luckMax of 0 switches the lucky display to "Max"; any other value
	/// leaves the text and slider as they are.
	/// </summary>
	public void UpStrat (ResRefinelevelUpMessage msg) {
        if (msg.ID != showgoods.ID) {
            return;
        }
        CurStart = msg.UpLevel;
        if (CurStart < MaxStrat) {
            UpBtn.SetActive (true);
        } else {
            UpBtn.SetActive (false);
        }

        MaxLuckyValue = msg.luckMax;
        if (MaxLuckyValue == 0) {
            LuckyValue.text = "Max";
            LuckySlider.value = 1;
        }

        // Animates the newly gained star; UpLevel must be from 1 to 5 for this index to exist.
        Strat [msg.UpLevel - 1].gameObject.SetActive (true);
        Strat [msg.UpLevel - 1].GetComponent<TweenScale> ().ResetToBeginning ();
        Strat [msg.UpLevel - 1].GetComponent<TweenPosition> ().ResetToBeginning ();
        Strat [msg.UpLevel - 1].GetComponent<TweenScale> ().enabled = true;
        Strat [msg.UpLevel - 1].GetComponent<TweenPosition> ().enabled = true;
        List<AddonInfo> alist = new List<AddonInfo> ();

        List<AddonInfo> alist2 = new List<AddonInfo> ();
        int i = msg.OldAddon.Count;
        for (int k = 0; k < i; k++) {
            AddonInfo obj = new AddonInfo ();
            obj.type = msg.OldAddon [k].type;
            obj.flog = msg.OldAddon [k].flag;
            obj.max = msg.OldAddon [k].maxvalue;
            obj.min = msg.OldAddon [k].minvalue;
            obj.value1 = msg.OldAddon [k].value1;
            obj.value2 = msg.OldAddon [k].value2;
            obj.value3 = msg.OldAddon [k].value3;
            obj.nRandMaxVal = msg.OldAddon [k].randMaxVal;
            alist.Add (obj);
        }
        i = msg.NewAddon.Count;
        for (int k = 0; k < i; k++) {
            AddonInfo obj = new AddonInfo ();
            obj.type = msg.NewAddon [k].type;
            obj.flog = msg.NewAddon [k].flag;
            obj.max = msg.NewAddon [k].maxvalue;
            obj.min = msg.NewAddon [k].minvalue;
            obj.value1 = msg.NewAddon [k].value1;
            obj.value2 = msg.NewAddon [k].value2;
            obj.value3 = msg.NewAddon [k].value3;
            obj.nRandMaxVal = msg.NewAddon [k].randMaxVal;
            alist2.Add (obj);
        }
        // The preview is built from the NewAddon entries.
        SetNewPorp (alist2);
        UseMoney.text = msg.GemNums.ToString ();
        UseGem.text = msg.GemNums.ToString ();
    }

	void SetOldProp (Goods good) {
        string str = string.Empty;
        EGOODS_ADDON_PRO type = EGOODS_ADDON_PRO.EGAP_NUM;
        foreach (AddonInfo obj in showgoods.ExUpAttribute.Values) {
            string value = "[ff9c00]" + MySingleton<Helper>.Instance.GetAddionString (obj, out type) + "[-]";
            if (type != EGOODS_ADDON_PRO.EGAP_NUM) {
                if (obj.value2 == obj.min) {
                    value = value + "[7d7d7d](Max)[-]";
                } else {
                    value = value + "[7d7d7d](Max" + obj.value2 + ")[-]";
                }
            }

            str = str + value + "\n";
        }
        PropOld.text = ClearHeadReline (str);
    }

	/// <summary>
	/// Builds the preview text. Each addon is formatted by Helper in an orange tag with a gray
	/// "(Max value2)" suffix. Only addons whose returned type is not EGAP_NUM are added to
	/// finalStr, each after a newline character. Two such addons give a string starting with that
	/// newline, which ClearHeadReline strips as the first character. An empty list leaves PropNew
	/// empty.
	/// </summary>
	void SetNewPorp (List<AddonInfo> bin) {
        int count = bin.Count;
        string finalStr = string.Empty;
        EGOODS_ADDON_PRO type = EGOODS_ADDON_PRO.EGAP_NUM;
        for (int i = 0; i < count; i++) {
            string str = "[ff9c00]" + MySingleton<Helper>.Instance.GetAddionString (bin [i], out type) + "[-]";
            if (str != string.Empty && type != EGOODS_ADDON_PRO.EGAP_NUM) {
                if (bin [i].min == bin [i].value2) {
                    str = str + "[7d7d7d](Max" + bin [i].value2 + ")[-]";
                } else {
                    str = str + "[7d7d7d](Max" + bin [i].value2 + ")[-]";
                }
                finalStr = finalStr + "\n" + str;
            } else {
                str = str + "[7d7d7d](Max" + bin [i].value2 + ")[-]";
            }
        }
        // The combat value counts every addon in the list, including those left out of the text.
        newfight = GetNewFightValue (bin);
        if (newfight > 0) {
            LabelNew_.text = UnitySingleton<DataManager>.Instance.GetString (710334) + "(" + UnitySingleton<DataManager>.Instance.GetString (710564) + "+" + newfight.ToString () + ")";
        } else {
            LabelNew_.text = UnitySingleton<DataManager>.Instance.GetString (710334) + "(" + UnitySingleton<DataManager>.Instance.GetString (710564) + "+0)";
        }
        PropNew.text = ClearHeadReline (finalStr);
    }

	string SetColor (string str, AddonInfo obj) {
        float luckyvalue = 1.0f * obj.min / obj.value2;
        int value = (int) (luckyvalue * 100);

        Helper.LogError (str + ":" + value + "%");

        if (value <= 20) {
            str = "[17e317]" + str + "[-]";
        } else if (value <= 40) {
            str = "[073cff]" + str + "[-]";
        } else if (value <= 60) {
            str = "[740dd9]" + str + "[-]";
        } else if (value <= 80) {
            str = "[f39700]" + str + "[-]";
        } else if (value <= 90) {
            str = "[ff0000]" + str + "[-]";
        } else {
            str = "[ff0000]" + str + "[-]";
        }
        return str;
    }

}
