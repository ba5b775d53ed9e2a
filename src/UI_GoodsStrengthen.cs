/*
 * Drives an item-strengthening window: it shows the chosen item, its material and optional lucky
 * stone, and sends strengthen requests to the server. UpdateGoods asks the server for upgrade
 * info, and the reply arrives through SetGoodUpInfo. That reply fills the labels and stores
 * curUpID, the material counts and the gold and gem costs. OnUIEvent reads that stored state on
 * Btn_Start and Btn_Auto and then either sends a request through SendToUp or opens a confirmation
 * prompt, whose OK ends in SendToUpRep. initCompnent must run before any control field is used, so
 * both Show and Hide call it first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using proto = com.game.proto;

/// <summary>
/// 物品强化界面
/// </summary>
public class UI_GoodsStrengthen : UIWindow {
    /// <summary>
    /// Makes initCompnent's child lookups run only once per window instance.
    /// </summary>
    private bool bInit = false;//初始化
    /// <summary>
    /// Set when the LoadEffect coroutine starts, so a second Show does not start another load while
    /// effectobj is still null during the download.
    /// </summary>
    private bool bEffect = false;//动画初始化

    private UILabel labName;//当前物品名字
    private Transform labelmax;
    /// <summary>
    /// Copied from the server's UnitGemNum in SetGoodUpInfo and formatted into the Btn_Start
    /// confirmation text.
    /// </summary>
    public int needUnitGemNum;	//每一个材料消耗的钻石
    private Transform labStrenghLv;//精炼等级
    private UILabel labCurResult;//精炼前属性
    private UILabel labNextResult;//精炼后属性
    private UILabel labStrengGoodsNum;//精炼材料	
    private UILabel labLuckStoneNum;
    private UILabel labSuccessRate;//成功率	
    private UILabel labMoney;//进阶材料需要数/现有数
    private UILabel labEquipLv;//装备精炼级别
    private UILabel labGem;//强化石石头价格
    private GameObject GmeIcon;
    private UILabel Label_RateNum;
    /// <summary>
    /// nowNeedStone and haveStone are refreshed from each server reply and feed the material check
    /// in haveEnough.
    /// </summary>
    private int nowNeedStone;//需要进阶材料数
    private int haveStone;//拥有材料数目	
    private UIToggle checkUseGem;//使用宝石自动补充
    private UISprite sprStone;//材料的图片
    private UISprite sprMoney;//钱币图标
    private UISprite sprGoodsIcon;//升级物品图标
    private UISprite sprGoodsQuanlity;//图标底框
    private UISprite sprLuckStone;
    private GameObject objBtn;//按钮节点
    private GameObject objTip;//提示节点
    private GameObject objCancle;//取消自动按钮
    private GameObject objAuto;//自动按钮
    private GameObject objStren;//精炼按钮
    private GameObject objHelp;//帮助按钮
    
    /// <summary>
    /// True when the owned material count is below the server's required number. SetGoodUpInfo and
    /// Btn_Start recompute it, and together with checkGemStreng it picks request type 2 in
    /// SendToUp.
    /// </summary>
    private bool bNoStone = false;//没有强化石

    /// <summary>
    /// Mirrors whether the "K_GoodsStrengthen" online setting equals 1. initCompnent reloads it on
    /// each call, and OnCheckMessageTips sets both the flag and the setting.
    /// </summary>
    private bool checkGemStreng = false;//钻石补充强化石
    private bool autoStrengh = false;//是否自动进阶
    private bool autoStart = false;//是否开始进阶

    private float useTime = 0;//自动计时
    /// <summary>
    /// 0 means no item is loaded. SendToUp and SendToUpRep return early on 0, and ClearAuto resets
    /// it to 0.
    /// </summary>
    private long curUpID;//当前进阶的装备ID
    /// <summary>
    /// In SetGoodUpInfo this is materialsNumber * UnitGemNum when materials are short, else 0; for
    /// example 3 materials at 10 gems each give 30.
    /// </summary>
    private int gemStuff;//强化石的钻石价值
    private int gemRate;//幸运石的钻石价值
    private int goldStren;//精炼花费的金币
    /// <summary>
    /// Holds the lucky stone's goodindex, set by PutInGoods or CurStoneIsHave and passed to
    /// GetGoodsbyIndex when a request is built; 0 means no stone.
    /// </summary>
    private int StoneId;
    private Goods StoneGoods = null;//强化石
    private UILabel Label_StrengLv;
    /// <summary>
    /// Base data of the material named by the server's materialsIndex; while null, Btn_Start skips
    /// its recount and changenum does nothing.
    /// </summary>
    private GoodsData stoneobj = null;
    /// <summary>
    /// ClearAuto restores this to 0.7, and SetGoodUpInfo copies it into useTime when the item's
    /// level reaches the role level.
    /// </summary>
    public float autoCD = 0.7f;
    private string luckstone = string.Empty;//幸运石名字
    private string strGoods = string.Empty;//当前物品名字
    /// <summary>
    /// NeedStoneNumber and usestonenum both come from the server's materialsNumber; the first is
    /// used for the Btn_Start recount and the second for the delayed count display.
    /// </summary>
    private int NeedStoneNumber;//升级需要的物品个数
    private int usestonenum;//显示材料用
	

    private GameObject effectobj = null;
    private GameObject effectobjFailed = null;
    /// <summary>
    /// Text put back into labSuccessRate when Check_UseGem is unticked.
    /// </summary>
    private string oldstring = string.Empty;
    private bool beffect = false;
    /// <summary>
    /// Id of the item whose name was last written to labName; Show and Hide reset it to 0, so the
    /// next reply writes the name again.
    /// </summary>
    private long pergoodid;
    private UITexture m_bg1Texture;

    /// <summary>
    /// 初始化控件
    /// </summary>
    private void initCompnent() {
        // The setting is reloaded before the bInit guard, so every Show picks up a choice saved by
        // OnCheckMessageTips.
        beffect = false;
        if (LocalSetting.GetOnlineSetting("K_GoodsStrengthen") == 1) {
            checkGemStreng = true;
        } else {
            checkGemStreng = false;
        }

        if (bInit) return;
        bInit = true;

        // Each path must exist under the window, because every result is dereferenced at once.
        Transform tr = this.transform;
        labMoney = tr.FindChild("StrengthStone/Label_Money").GetComponent<UILabel>();

        labName = tr.FindChild("Label_Name").GetComponent<UILabel>();
        labStrenghLv = tr.FindChild("StrengLv");
        labCurResult = tr.FindChild("CurState/Label_CurState").GetComponent<UILabel>();
        labNextResult = tr.FindChild("NextState/Label_NextState").GetComponent<UILabel>();
        labStrengGoodsNum = tr.FindChild("StrengthStone/Label_MatNum").GetComponent<UILabel>();
        labLuckStoneNum = tr.FindChild("Label_LuckStoneNum").GetComponent<UILabel>();

        labEquipLv = tr.FindChild("Label_EquipLv").GetComponent<UILabel>();
        labGem = tr.FindChild("Label_Gem").GetComponent<UILabel>();
        GmeIcon = tr.FindChild("Sprite_Gem").gameObject;
        labSuccessRate = tr.FindChild("Label_Rate").GetComponent<UILabel>();
        checkUseGem = tr.FindChild("Check_UseGem").GetComponent<UIToggle>();
        sprStone = tr.FindChild("StrengthStone/Spr_StrengthStone").GetComponent<UISprite>();
        sprMoney = tr.FindChild("StrengthStone/Sprite_Money").GetComponent<UISprite>();
        sprGoodsIcon = tr.FindChild("GoodIcon/Spr_EquipIcon").GetComponent<UISprite>();
        sprGoodsQuanlity = tr.FindChild("GoodIcon/Spr_GoodsQuality").GetComponent<UISprite>();
        objBtn = tr.FindChild("Buttons").gameObject;
        objCancle = objBtn.transform.FindChild("Btn_CancleAuto").gameObject;
        objAuto = objBtn.transform.FindChild("Btn_Start").gameObject;
        objTip = tr.FindChild("Label_Tip").gameObject;
        sprLuckStone = tr.FindChild("Spr_StrengthLuckStone").GetComponent<UISprite>();
        Label_RateNum = tr.FindChild("Label_RateNum").GetComponent<UILabel>();
        objHelp = tr.FindChild("DescPanel").gameObject;
        // Label_StrengLv and Label_Max are looked up under the StrengLv node, not the window root;
        // both stay hidden until a level is known.
        Label_StrengLv = labStrenghLv.FindChild("Label_StrengLv").GetComponent<UILabel>();
        labelmax = labStrenghLv.FindChild("Label_Max");
        labelmax.gameObject.SetActive(false);
        labStrenghLv.gameObject.SetActive(false);
        m_bg1Texture = this.transform.FindChild("bg1").GetComponent<UITexture>();
    }

    /// <summary>
    /// 设置材料是否够用
    /// </summary>
    /// <param name="enouth"></param>
    private void SetSoneEnouth(bool enouth) {
        // A white tint means enough material and grey means a shortage; SetGoodUpInfo calls this
        // after comparing counts.
        if (enouth) {
            sprStone.color = Color.white;
        }
        else {
            sprStone.color = Color.grey;
        }
    }
   
    /// <summary>
    /// Same white-or-grey scheme for the lucky stone icon, driven by whether at least one stone is
    /// owned.
    /// </summary>
    private void SetLunckStoneColor(bool bShow)
    {
        if(bShow)
        {
            sprLuckStone.color = Color.white;
        }else
        {
            sprLuckStone.color = Color.gray;            
        }
    }
    /// <summary>
    /// 装备一个新的装备
    /// </summary>
    /// <param name="gd"></param>
    public void UpdateGoods(Goods gd) {
        // Calls are ignored while the window is hidden. The success effect is switched off and on
        // so it plays again.
        if (!showWindow) return;
		if(effectobj != null)
		{
			effectobj.SetActive(false);
			effectobj.SetActive(true);
		}
        // Asks the server for fresh upgrade info on the item, and the reply is rendered by
        // SetGoodUpInfo.
        proto.ReqStrengthenUpInfoMessage reqGDUp = new proto.ReqStrengthenUpInfoMessage();
        reqGDUp.ID = gd.ID;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqGDUp, (int)reqGDUp.msgID));
        // Refreshes the lucky stone count as "owned/1" in NGUI colour markup, green when at least
        // one is owned and red at zero.
        if(StoneGoods!=null)
        {
            int ownnum = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(StoneGoods.OrgName);
            if(ownnum > 0)
            {
                labLuckStoneNum.text = "[1eff00]" + ownnum.ToString() + "/1[-]";
            }else
            {
                labLuckStoneNum.text = "[ff0000]" + ownnum.ToString() + "/1[-]";
            }
            SetLunckStoneColor(ownnum > 0);
        }
        // The previous "next" attributes become the current ones until the new reply arrives; an
        // empty result falls back to a table string.
        labCurResult.text = labNextResult.text;
        if(string.IsNullOrEmpty(labCurResult.text))
        {
            labCurResult.text = UnitySingleton<DataManager>.Instance.GetString(710395);
        }
        labMoney.text = string.Empty;
        // The level is read from the item's upgrade-level addon and shown before the server reply
        // arrives.
        int serverlevel = gd.GetAddMin(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL, 11);

        setcurlevel(serverlevel);
        labStrenghLv.gameObject.SetActive(true);
        labStrengGoodsNum.text = string.Empty;
        labSuccessRate.text = string.Empty;

        // ClearAuto also zeroes curUpID, so the buttons send nothing until SetGoodUpInfo sets it
        // again.
        ClearAuto();//强化后清除自动升级
    }

    /// <summary>
    /// 一次强化
    /// </summary>
    private void SendToUp() {
        // CurStoneIsHave runs first so StoneId points at a stack that still exists; oddsgoodid is
        // filled only when that stack is found.
        if (curUpID == 0) return;
        proto.ReqStrengthenUpMessage reqGDUp = new proto.ReqStrengthenUpMessage();
        reqGDUp.ID = curUpID;
        CurStoneIsHave();
        Goods gd = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsbyIndex(StoneId);
        if(gd != null)
        {
            reqGDUp.oddsgoodid = gd.ID;
        }
        // Type 2 is sent only when gem auto-fill is on and material is short; otherwise type 1 is
        // sent.
        if (checkGemStreng && bNoStone) {
            reqGDUp.type = 2;
        } else {
            reqGDUp.type = 1;
        }
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqGDUp, (int)reqGDUp.msgID));
    }

    /// <summary>
    /// 消耗钻石补充强化石
    /// </summary>
    private void SendToUpRep() {
        // Unlike SendToUp this always sends type 2; it runs after the player confirms a prompt.
        if (curUpID == 0) return;
        proto.ReqStrengthenUpMessage reqGDUp = new proto.ReqStrengthenUpMessage();
        reqGDUp.ID = curUpID;
        CurStoneIsHave();
        Goods gd = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsbyIndex(StoneId);
        if(gd != null)
        {
            reqGDUp.oddsgoodid = gd.ID;
        }
        reqGDUp.type = 2;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqGDUp, (int)reqGDUp.msgID));
    }

    /// <summary>
    /// Blanks every label and icon, forgets the lucky stone and material name, and ends with
    /// ClearAuto, which also drops curUpID.
    /// </summary>
    private void ClearInfo() {
        labGem.text = string.Empty;
        GmeIcon.SetActive(false);
        labMoney.text = string.Empty;
        labName.text = string.Empty;
        labCurResult.text = string.Empty;
        labNextResult.text = string.Empty;
        labStrengGoodsNum.text = string.Empty;
        labSuccessRate.text = string.Empty;
        labLuckStoneNum.text = string.Empty;
        Label_RateNum.text = string.Empty;
        sprStone.gameObject.SetActive(false);
        sprLuckStone.gameObject.SetActive(false);
        sprGoodsIcon.gameObject.SetActive(false);
        objTip.SetActive(false);
        objBtn.SetActive(true);
        sprGoodsQuanlity.gameObject.SetActive(false);
        StoneId = 0;
        StoneGoods = null;
        strGoods = string.Empty;
        ClearAuto();//清除
    }

    /// <summary>
    /// 清除自动
    /// </summary>
    private void ClearAuto() {
        // Returns to manual mode: no item id, auto flags off, timer and cooldown reset, and the
        // start button shown.
        curUpID = 0;
        autoStrengh = false;
        autoStart = false;
        autoCD = 0.7f;
        ShowAuto(true);
        useTime = 0;
    }

    /// <summary>
    /// 取走装备
    /// </summary>
    public void TakeOutGood() {
        ClearInfo();
    }

    /// <summary>
    /// Removes only the lucky stone; the item and material displays stay as they are.
    /// </summary>
    public void TakeLuckStone()
    {
        labLuckStoneNum.text = string.Empty;
        Label_RateNum.text = string.Empty;
        sprLuckStone.gameObject.SetActive(false);
        StoneId = 0;
        StoneGoods = null;
    }

    public override void Show() {
        // initCompnent has to run before ClearInfo and the other control calls below. The effect
        // load starts at most once, and the background texture loads only while it is empty.
        if (showWindow) return;
        base.Show();
        pergoodid = 0;
        initCompnent();
        checkUseGem.value = false;
        ShowAuto(true);
        ClearInfo();
        ClearAuto();
        labStrenghLv.gameObject.SetActive(false);
        sprMoney.spriteName = "ZB_empty";
        objHelp.SetActive(false);
        if (effectobj == null && !bEffect) {
            bEffect = true;
            StartCoroutine(LoadEffect());
        } 
	// LoadEffect creates effectobjFailed in the same pass as effectobj, so this branch deactivates
	// both together.
	if(effectobj != null)
	{
		effectobj.SetActive(false);
		effectobjFailed.SetActive(false);
	}
        if (m_bg1Texture.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("XQ_bed", m_bg1Texture));
        }
    }

    /// <summary>
    /// Keeps exactly one of the start and cancel-auto buttons visible.
    /// </summary>
    private void ShowAuto(bool show) {
        objCancle.SetActive(!show);
        objAuto.SetActive(show);
    }

    public override void Hide() {
        // Hide can arrive before any Show, so the controls are looked up first.
        if (!bInit) initCompnent();
        pergoodid = 0;
        ClearAuto();
        base.Hide();
    }

    /// <summary>
    /// Dispatches on the name of the clicked control.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent) {

        int iGemNum = 0;
        string strBuyGemTen;
        string strBuyGemOne;

        switch (name) {
            case "Btn_Start":
                // Recounts owned material against NeedStoneNumber from the last reply, updating
                // bNoStone and the count colour.
                if (stoneobj != null) {
                    iGemNum = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(strGoods);
                    if (iGemNum < NeedStoneNumber) {
                        bNoStone = true;
                        labStrengGoodsNum.color = Color.red;

                    } else {
                        labStrengGoodsNum.color = Color.green;
                        bNoStone = false;
                    }
                }

                // If the auto-fill setting is off and material is short, a check prompt offers to
                // pay needUnitGemNum gems per unit, and its answer goes to OnCheckMessageTips.
                // Otherwise a request is sent only when material is enough or auto-fill is on.
                if (LocalSetting.GetOnlineSetting("K_GoodsStrengthen") != 1 && bNoStone) {
                    strBuyGemTen = string.Empty;
                    strBuyGemTen = string.Format(UnitySingleton<DataManager>.Instance.GetString(710255),
                        needUnitGemNum.ToString());
                    UnitySingleton<UIManager>.Instance.CreatCheckTips(1, strBuyGemTen, this);
                } else if (checkGemStreng || !bNoStone) {
                    SendToUp();
                }
                break;

            case "Btn_Auto":
                // Uses bNoStone from the last reply without a recount, and the prompt quotes the
                // total gemStuff. On success it sets the auto flags, swaps the buttons and sends
                // the first request.
                if (LocalSetting.GetOnlineSetting("K_GoodsStrengthen") != 1 && bNoStone) {
                    strBuyGemOne = string.Empty;
                    strBuyGemOne = UnitySingleton<DataManager>.Instance.GetString(700157, gemStuff.ToString());
                    UnitySingleton<UIManager>.Instance.CreatCheckTips(1, strBuyGemOne, this);
                } else if (checkGemStreng || !bNoStone) {
                    autoStrengh = true;
                    autoStart = true;
                    ShowAuto(false);
                    SendToUp();
                }
                break;

            // Only autoStrengh is cleared here; autoStart keeps its value until ClearAuto or a
            // reply at the level cap.
            case "Btn_CancleAuto":
                autoStrengh = false;
                ShowAuto(true);
                break;

            case "Spr_GoodsQuality":
                //Spr_GoodsQuality做判空
                if (curUpID != 0) {
                    UnitySingleton<UIManager>.Instance.ShowGoodsTips(
                    UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPlayerGoods(curUpID),
                    ShowType.SHOW_STRENGHTHEN);
                }
                break;

            case "Spr_StrengthStone":
                UnitySingleton<UIManager>.Instance.ShowGoodsTips(
                    UnitySingleton<GoodsManager>.Instance.GetGoods(strGoods),
                    ShowType.SHOW_STRENGHTHEN);
                break;

            case "Check_UseGem":
                // Ticking shows the gem icon and a fixed 100%. Unticking hides the icon unless
                // material is short with auto-fill on, and restores oldstring.
                if (checkUseGem.value) {
                    GmeIcon.SetActive(true);
                    labSuccessRate.text = "100%";
                } else {
                    if (!bNoStone || LocalSetting.GetOnlineSetting("K_GoodsStrengthen") != 1)
                        GmeIcon.SetActive(false);
                    labSuccessRate.text = oldstring;
                }
                break;

            case "Spr_StrengthLuckStone":                
                UnitySingleton<UIManager>.Instance.ShowGoodsTips(StoneGoods, ShowType.SHOW_STRENGHTHEN);
                break;

            case "Btn_Help":
                objHelp.SetActive(true);
                break;

            case "Btn_HelpOK":
                objHelp.SetActive(false);	
                break;
        }
    }

    /// <summary>
    /// OK sends the gem-filled request.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType) {
        if (btnType == EBtnType.OK) {
            SendToUpRep();
        }
    }

    /// <summary>
    /// With the box checked the auto-fill choice is saved, so later Btn_Start or Btn_Auto presses
    /// send directly instead of prompting.
    /// </summary>
    public override void OnCheckMessageTips(int type, bool bCheck, EBtnType btnType) {
        if (btnType == EBtnType.OK) {
            if (bCheck) {
                checkGemStreng = true;
                LocalSetting.SetOnlineSetting("K_GoodsStrengthen", 1);
            }
            SendToUpRep();
        }
    }

    //判断是否够钱精炼
    private bool haveEnough() {
        // Adds up gem costs by option, for example 30 for gemStuff when auto-fill is on, then
        // checks gold, then material, then gems. The money label turns red on a gold shortfall and
        // white again only once the material check passes.
        int gem = 0;
        if (checkUseGem.value) {
            gem += gemRate;
        }
        if (checkGemStreng) {
            gem += gemStuff;
        }
        if (goldStren > UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney) {
            labMoney.color = Color.red;
            return false;
        }
        if (!checkGemStreng && haveStone < nowNeedStone)//材料是否够
        {
            return false;
        }
        labMoney.color = Color.white;
        if (gem > UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem) //钻石是否够
        {
            return false;
        }
        return true;
    }

    void  FixedUpdate() {
    }

    private IEnumerator LoadEffect() {
        // Both effect bundles are downloaded before anything is instantiated. Each effect is
        // parented under GoodIcon at the origin with unit scale and left inactive, and the bundles
        // are unloaded after instantiation.
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down("Newui_hecheng", AssetType.Effect));
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down("newui_hcsb", AssetType.Effect));
        if (effectobj == null) {
            effectobj = GameObject.Instantiate(UnitySingleton<AssetManager>.Instance.GetResource("Newui_hecheng", AssetType.Effect)) as GameObject;
            effectobj.transform.parent = transform.FindChild("GoodIcon");
            effectobj.transform.localPosition = new Vector3(0,0,0);
			effectobj.transform.localScale = Vector3.one;
            effectobj.SetActive(false);
        }
        if (effectobjFailed == null) {
            effectobjFailed = GameObject.Instantiate(UnitySingleton<AssetManager>.Instance.GetResource("newui_hcsb", AssetType.Effect)) as GameObject;
            effectobjFailed.transform.parent = transform.FindChild("GoodIcon");
			effectobjFailed.transform.localPosition = new Vector3(0,0,0);
			effectobjFailed.transform.localScale = Vector3.one;
            effectobjFailed.SetActive(false);
        }
        UnitySingleton<AssetManager>.Instance.Unload("Newui_hecheng", AssetType.Effect);
        UnitySingleton<AssetManager>.Instance.Unload("newui_hcsb", AssetType.Effect);
    }
    /// <summary>
    /// Returns the current item id cast from long to int; 0 when nothing is loaded.
    /// </summary>
    public int GetStrengthId()
    {
        return (int)curUpID;
    }
    /// <summary>
    /// 放入强化石
    /// </summary>
    /// <param name="goods"></param>
    public void PutInGoods(Goods goods) {
        // The stone is replaced when none is set, the held stack has run out, or a different one
        // is put in; otherwise nothing changes.
        if (StoneGoods == null || UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(StoneGoods.OrgName) == 0 || StoneId != goods.ID)
        {
            StoneId = goods.goodindex;
            StoneGoods = goods;
            luckstone = goods.OrgName;
            GoodsData  gd = goods.GoodsBaseInfo;
            int ownnum = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(goods.OrgName);
            if (gd != null)
            {
                sprLuckStone.spriteName = gd.IconName;
                sprLuckStone.gameObject.SetActive(true);                
                if (ownnum > 0)
                {
                    labLuckStoneNum.text = "[1eff00]" + ownnum.ToString() + "/1[-]";
                }
                else
                {
                    labLuckStoneNum.text = "[ff0000]" + ownnum.ToString() + "/1[-]";
                }
                SetLunckStoneColor(ownnum > 0);
                int upaddodds = gd.GetAddMin(EGOODS_ADDON_PRO.EGAP_UPGRADE_ADDODDS);
                // Integer division by 100 drops fractions, so an addon value of 1550 shows as
                // "+15%".
                Label_RateNum.text = "+" + (upaddodds / 100).ToString() + "%";
            }
        }

    }

    /// <summary>
    /// 当前幸运石是否存在
    /// </summary>
    private void CurStoneIsHave()
    {
        // If the stack at StoneId is gone but stones of the same name remain, it switches to
        // another stack of that name; with none left it keeps the old index.
        if (StoneGoods == null) return;

        if (StoneId != 0)
        {
            if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods(StoneId)==null)
            {
                int num = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(StoneGoods.OrgName);
                if (num > 0)
                {
                    StoneGoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods(StoneGoods.OrgName);
                    StoneId = StoneGoods.goodindex;
                }
            }
        }
        
    }

    /// <summary>
    /// 使用物品后修改显示
    /// </summary>
    public void changenum() {
        // Refreshes the material count display only once a material is known.
        if (stoneobj != null) {
            StartCoroutine(ShowCurStone(strGoods, usestonenum));
        }
    }
	IEnumerator ShowCurStone(string strGoods,int max)
	{
        // Waits 0.2 s and then reads the owned count, showing "owned/needed" in green when owned
        // >= needed and red otherwise.
        yield return new WaitForSeconds(0.2f);
        int gNum = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(strGoods);
        if (stoneobj != null) {
            sprStone.spriteName = stoneobj.IconName;
        }
		labStrengGoodsNum.text = gNum.ToString() + "/" + max.ToString();
		if(gNum >= max)
		{
			labStrengGoodsNum.color = Color.green;
		}else
		{
			labStrengGoodsNum.color = Color.red;
		}
	}

    public void SetGoodUpInfo(proto.ResStrengthenUpInfoMessage sgood) {

        // A reply opens the window if it is hidden, and it is dropped if the item is no longer in
        // the player's goods.
        if (!showWindow) {
            Show();
        }

        Goods gd = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPlayerGoods(sgood.goodid);
        if (gd == null) {
            return;
        }
        int stuffI = sgood.materialsIndex;
        stoneobj = UnitySingleton<GoodsManager>.Instance.GetGoods(stuffI);
        if (stoneobj != null) {
            strGoods = stoneobj.GoodsName;
        }
        GoodsData tempdata = gd.GoodsBaseInfo;
        // Switching to a different item cancels auto mode before curUpID is replaced.
        if (curUpID != sgood.goodid) {
            ClearAuto();
        }
        curUpID = sgood.goodid;
        UnitySingleton<UIManager>.Instance.SetStrenghCheck(curUpID);
        labMoney.text = sgood.price.ToString();
        sprMoney.spriteName = "Goods_00000";

        int serverlevel = gd.GetAddMin(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL, 11);

        int rolelevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel;
        // The coloured name and level limit are rewritten only when the item changes.
        if (pergoodid != curUpID)
        {
            pergoodid = curUpID;
           labName.text = UnitySingleton<DataManager>.Instance.GetNameColor(tempdata.Quality) + gd.DisName + "[-]" + ".Lv " + tempdata.LevelLimit;
        }
        float dRate = 0;
        // Odds arrive in hundredths of a percent, and an owned lucky stone adds its own. For
        // example 5000 plus 1000 shows "60%".
        dRate = sgood.BaseOdds * 1.0f / 100.0f;
        if (StoneGoods != null)
        {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(StoneGoods.OrgName) > 0)
            {
                int upaddodds = StoneGoods.GetAddMin(EGOODS_ADDON_PRO.EGAP_UPGRADE_ADDODDS);
                dRate += upaddodds * 1.0f / 100.0f;
            }
        }        
        labSuccessRate.text = dRate + "%";
        int iGemNum = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(strGoods);
        if (stoneobj != null) {
            sprStone.spriteName = stoneobj.IconName;
        }
		//显示材料数量
		usestonenum = (int)sgood.materialsNumber;
        StartCoroutine(ShowCurStone(strGoods, sgood.materialsNumber));
        
        goldStren = sgood.price;
        sprStone.gameObject.SetActive(true);
        setcurlevel(serverlevel);
        labStrenghLv.gameObject.SetActive(true);
        int nowlevel = serverlevel;

        // Auto mode stops once the strengthen level reaches or passes the player's level.
        if (nowlevel >= rolelevel) {
            autoStrengh = false;
            useTime = autoCD;
            autoStart = false;
        }
        // The reply's addon list is copied into an array for SetUpProperty.
        int upAddCount = sgood.updata.updatalist.Count;
        proto.UpAddonItem[] result = new proto.UpAddonItem[upAddCount];
        for (int i = 0; i < upAddCount; i++) {
            result[i] = sgood.updata.updatalist[i];
            result[i].type = sgood.updata.updatalist[i].type;
            result[i].flag = sgood.updata.updatalist[i].flag;
            result[i].maxvalue = sgood.updata.updatalist[i].maxvalue;
            result[i].minvalue = sgood.updata.updatalist[i].minvalue;
            result[i].value1 = sgood.updata.updatalist[i].value1;
            result[i].value2 = sgood.updata.updatalist[i].value2;
            result[i].value3 = sgood.updata.updatalist[i].value3;
        }
        SetUpProperty(result, tempdata, gd);
        nowNeedStone = (int)sgood.materialsNumber;
        haveStone = iGemNum;
        NeedStoneNumber = (int)sgood.materialsNumber;
        needUnitGemNum = sgood.UnitGemNum;
        // A shortage sets the gem cost for the full required amount, greys the icon and marks
        // bNoStone.
        if (iGemNum < sgood.materialsNumber) {
            gemStuff = (int)sgood.materialsNumber * sgood.UnitGemNum;
            bNoStone = true;
            SetSoneEnouth(false);
        } else {
            gemStuff = 0;
            SetSoneEnouth(true);
            bNoStone = false;
        }
        // Keeps autoStart on for the next round while auto mode is still active.
        if (autoStrengh) {
            autoStart = true;
        }
        // Without base data the icon step is skipped, but the costs and flags above are already
        // stored.
        if (tempdata == null) {
            return;
        }
        sprGoodsIcon.spriteName = tempdata.IconName;
        if (tempdata.Quality > 0) {
            sprGoodsQuanlity.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(tempdata.Quality);
            sprGoodsQuanlity.gameObject.SetActive(true);
        } else {
            sprGoodsQuanlity.gameObject.SetActive(false);
        }
        sprGoodsIcon.gameObject.SetActive(true);
        haveEnough();

        tempdata = null;
        gd = null;

        // The gem icon is shown whenever material is short and the auto-fill setting is on,
        // whatever the checkbox says.
        if (bNoStone && LocalSetting.GetOnlineSetting("K_GoodsStrengthen") == 1) {
            GmeIcon.SetActive(true);
        }
    }

    /// <summary>
    /// 设置精炼等级
    /// </summary>
    /// <param name="lv"></param>
    private void setcurlevel(int lv) {
        Label_StrengLv.text = lv.ToString();
    }
    /// <summary>
    /// 获取成功率文字提示
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    private string ShowRate(int i) {
        // Maps a rate to one of six table strings. Values at or below 5, negatives included, use
        // the first one, and values above 100 give an empty string.
        string temp = string.Empty;
        if (i <= 5) {
            temp = UnitySingleton<DataManager>.Instance.GetString(710360);
        } else if (i > 5 && i <= 20) {
            temp = UnitySingleton<DataManager>.Instance.GetString(710361);
        } else if (i > 20 && i <= 60) {
            temp = UnitySingleton<DataManager>.Instance.GetString(710362);
        } else if (i > 60 && i <= 70) {
            temp = UnitySingleton<DataManager>.Instance.GetString(710363);
        } else if (i > 70 && i <= 90) {
            temp = UnitySingleton<DataManager>.Instance.GetString(710364);
        } else if (i > 90 && i <= 100) {
            temp = UnitySingleton<DataManager>.Instance.GetString(710365);
        }
        return temp;
    }

    /// <summary>
    /// 设置精炼前属性和精炼后属性
    /// </summary>
    /// <param name="upA"></param>
    /// <param name="baseData"></param>
    /// <param name="gd"></param>
    public void SetUpProperty(proto.UpAddonItem[] upA, GoodsData baseData, Goods gd) {
        // Returns without base data. The current text lists strengthen attributes of type 400 or
        // more that also exist in the base additions, as base plus strengthened min and max, one
        // per line.
        string des1 = string.Empty;
        string des2 = string.Empty;
        if (baseData == null)
            return;

        AddonInfo baseAdd = new AddonInfo();
        foreach (int key in gd.StrengthenAttribute.Keys) {
            if (gd.StrengthenAttribute[key].type < 400)
                continue;
            if (baseData.additionIndex.ContainsKey((EGOODS_ADDON_PRO)key)) {
                AddonInfo addon = new AddonInfo();
                baseAdd =  baseData.additionIndex[(EGOODS_ADDON_PRO)key];
                addon.type = baseAdd.type;
                addon.min = baseAdd.min;
                addon.max = baseAdd.max;
                addon.min += gd.StrengthenAttribute[key].min;
                addon.max += gd.StrengthenAttribute[key].max;
                des1 += MySingleton<Helper>.Instance.GetAddionString(addon) + "\n";
            }
        }
        // Each next-level entry from the server gets the base min and max added when the base has
        // that addon type.
        for (int i = 0; i < upA.Length; i++) {
            AddonInfo upinto = new AddonInfo();
            upinto.flog = upA[i].flag;
            upinto.type = upA[i].type;
            upinto.max = upA[i].maxvalue;
            upinto.min = upA[i].minvalue;
            upinto.value1 = upA[i].value1;
            upinto.value2 = upA[i].value2;
            upinto.value3 = upA[i].value3;
            if (baseData.additionIndex.ContainsKey((EGOODS_ADDON_PRO)upinto.type)) {
                baseAdd = baseData.additionIndex[(EGOODS_ADDON_PRO)upinto.type];
                upinto.max += baseAdd.max;
                upinto.min += baseAdd.min;
            }
            // Joins the entries with newlines and never starts des2 with one.
            if (i > 0) {
                if (des2 == string.Empty) {
                    des2 += MySingleton<Helper>.Instance.GetAddionString(upinto);
                } else {
                    des2 += "\n" + MySingleton<Helper>.Instance.GetAddionString(upinto);
                }
            } else {
                des2 += MySingleton<Helper>.Instance.GetAddionString(upinto);
            }
            upinto = null;
        }
        labCurResult.text = des1;
        //装备没有精炼属性使用物品基础信息精炼后的属性
        if (string.IsNullOrEmpty(labCurResult.text)) {
            // The fallback lists only base addons of type 400 or more, each followed by a newline.
            foreach (AddonInfo info in baseData.additionIndex.Values) {
                if (info.type >= 400) {
                    des1 += MySingleton<Helper>.Instance.GetAddionString(info) + "\n";
                }
            }
            labCurResult.text = des1;

        }       
        labNextResult.text = des2;
    }
}
