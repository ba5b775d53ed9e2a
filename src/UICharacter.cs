/*
 * Runs the main player's character window: it shows the equipment slots, a 3D model of the player,
 * combat power, VIP and trade info, and switches between sub-panels. Show() finds the child
 * widgets once (guarded by bInit), loads the main player into role, fills every slot through
 * InitBaseData and EquipEquipment, and builds the model. Hide() destroys the model and clears
 * bShow and role. Many public refresh methods return early unless bShow is set, so they only act
 * between Show and Hide. Clicks go from OnUIEvent to Onclick, where HidePanel closes the panel for
 * the current showType before showType is changed. Storage server messages are passed on to the
 * embedded UIStorage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using com.game;

using System;

public class UICharacter : UIWindow 
{
	/// <summary>
	/// Indexed by equipment position (1 to 12); element 0 stays null. CheckItem, labStren, Level
	/// and EquimentEffectObj are indexed by position minus one.
	/// </summary>
	private UISprite[] Icon = new UISprite[13];
	private GameObject[] CheckItem = new GameObject[12];
	private UILabel[] labStren = new UILabel[12];
	private UISprite[] Level = new UISprite[12];
	/// <summary>
	/// Extra level badges for the two treasure slots only: element 0 belongs to CheckItem[10],
	/// element 1 to CheckItem[11].
	/// </summary>
	private UISprite[] Level1 = new UISprite[2];  
    private UISprite FashionIcon;
    private UISprite FashionLevel;
    private GameObject OverdueLabel;
	/// <summary>
	/// Per-slot glow effects, created lazily by LoadEquimentEffect and then only toggled on or off.
	/// </summary>
	private GameObject[] EquimentEffectObj = new GameObject[12];
    private GameObject objEquip;
    private Transform tranModelPos;
    /// <summary>
    /// Countdown in seconds for the combat power animation in FixedUpdate; it is reset to 1 when
    /// the animation ends.
    /// </summary>
    private float lasttime = 1f;
    private bool bshoweffect = false;
    /// <summary>
    /// Increment added to curPowerValue on each fixed step while bshoweffect is set.
    /// </summary>
    private float addNum = 0f;
    //显示人物模型
    private Player role;
    private PlayerDisplay pd;
    private GameObject objModel;
    private UICharacterMessage uiCharacterDetail;
    private GameObject MenuList;

    float curPowerValue = 0;
    private UILevelup leavelup;
    private UICurrency uiCurrency;
    private UILevelLimit uiLevelLimit;
    private UIStorage uistorage;

    bool bShow = false;
    /// <summary>
    /// Active sub-panel: 1 equipment, 2 detail, 3 level-up, 5 currency, 6 level limit, 7 prestige.
    /// HidePanel and showCurCheck switch on this value.
    /// </summary>
    private int showType = 1;
   
    private UIMainMenu MainUI;
	public void InitMainUI(UIMainMenu obj)
	{
		MainUI = obj;
	}

	private UIToggle checkEquip;
	private UIToggle checkProperty;
	private UIToggle checkTitle;		
	private UIToggle ShowFinish;
	private UILabel LabelName;
	private UILabel labOcc;
	private UISprite sprVipE;
	private UISprite sprVipELv;
	private UILabel labLv;
	private UILabel labPower;
    private GameObject BtnTrade;
    private UILabel LabelTrade;
    

    private UITexture characterBg;
    PresgiteManager _PresgiteManager;
    UIMainController _UIMainController;
    GameObject Checkmark_presgete;
    Transform Btn_LevelLimit;
    private FullStrengthenUP _FullStrengthenUP;
	/// <summary>
	/// Set on the first InItCompent call so the child lookups run only once.
	/// </summary>
	private bool bInit = false;

	public void Init()
	{
		InItCompent();
	}

	/// <summary>
	/// The lookups inside the bInit guard run only once. The tail after the guard runs on every
	/// call: it re-inits the detail panel, hides the fashion overdue label and syncs the fashion
	/// toggle.
	/// </summary>
	void InItCompent()
	{
		if(!bInit)
		{
			bInit = true;
			CheckItem[0] = transform.FindChild("UI_CharacterEquip/EquipBox_Group/Box_Equip_Helm").gameObject;
			CheckItem[1] = transform.FindChild("UI_CharacterEquip/EquipBox_Group/Box_Equip_Shoulder").gameObject;
			CheckItem[2] = transform.FindChild("UI_CharacterEquip/EquipBox_Group/Box_Equip_Armor").gameObject;
			CheckItem[3] = transform.FindChild("UI_CharacterEquip/EquipBox_Group/Box_Equip_Glove").gameObject;
			CheckItem[4] = transform.FindChild("UI_CharacterEquip/EquipBox_Group/Box_Equip_Belt").gameObject;
			CheckItem[5] = transform.FindChild("UI_CharacterEquip/EquipBox_Group/Box_Equip_Boots").gameObject;
			CheckItem[6] = transform.FindChild("UI_CharacterEquip/EquipBox_Group/Box_Equip_Necklace").gameObject;
			CheckItem[7] = transform.FindChild("UI_CharacterEquip/EquipBox_Group/Box_Equip_Bangle").gameObject;
			CheckItem[8] = transform.FindChild("UI_CharacterEquip/EquipBox_Group/Box_Equip_Ring").gameObject;
			CheckItem[9] = transform.FindChild("UI_CharacterEquip/EquipBox_Group/Box_Equip_Weapon").gameObject;
			CheckItem[10] = transform.FindChild("UI_CharacterEquip/EquipBox_Group/Box_Equip_treasure01").gameObject;
			CheckItem[11] = transform.FindChild("UI_CharacterEquip/EquipBox_Group/Box_Equip_treasure02").gameObject;

			// Left null so Icon can be indexed by the 1-based equipment position used in
			// EquipEquipment.
			Icon[0] = null;
			Icon[1] = CheckItem[0].transform.FindChild("Icon").GetComponent<UISprite>();
			Icon[2] = CheckItem[1].transform.FindChild("Icon").GetComponent<UISprite>();
			Icon[3] = CheckItem[2].transform.FindChild("Icon").GetComponent<UISprite>();
			Icon[4] = CheckItem[3].transform.FindChild("Icon").GetComponent<UISprite>();
			Icon[5] = CheckItem[4].transform.FindChild("Icon").GetComponent<UISprite>();
			Icon[6] = CheckItem[5].transform.FindChild("Icon").GetComponent<UISprite>();
			Icon[7] = CheckItem[6].transform.FindChild("Icon").GetComponent<UISprite>();
			Icon[8] = CheckItem[7].transform.FindChild("Icon").GetComponent<UISprite>();
			Icon[9] = CheckItem[8].transform.FindChild("Icon").GetComponent<UISprite>();
			Icon[10] = CheckItem[9].transform.FindChild("Icon").GetComponent<UISprite>();
			Icon[11] =CheckItem[10].transform.FindChild("Icon").GetComponent<UISprite>();
			Icon[12] = CheckItem[11].transform.FindChild("Icon").GetComponent<UISprite>();

            FashionIcon = transform.Find("UI_CharacterEquip/EquipBox_Group/Box_Equip_fashion/Icon").GetComponent<UISprite>();
            FashionLevel = transform.Find("UI_CharacterEquip/EquipBox_Group/Box_Equip_fashion/level").GetComponent<UISprite>();

            OverdueLabel = transform.Find("UI_CharacterEquip/EquipBox_Group/Box_Equip_fashion/Label").gameObject;
            
            // Level and strengthen labels exist on all 12 slots; only slots 10 and 11 (the
            // treasures) also have a Level1 badge, stored at i - 10.
            for (int i = 0; i < 12; i++)
            {
                Level[i] = CheckItem[i].transform.FindChild("level").GetComponent<UISprite>();
                labStren[i] = CheckItem[i].transform.FindChild("Label_Strength").GetComponent<UILabel>();
                if (i > 9)
                {
                    Level1[i - 10] = CheckItem[i].transform.FindChild("Level1").GetComponent<UISprite>();
                }

            }

            objEquip = transform.FindChild("UI_CharacterEquip").gameObject;
			labPower = objEquip.transform.FindChild("Btn_BgPower/Label_power").GetComponent<UILabel>();
			sprVipE = objEquip.transform.FindChild("sprVip").GetComponent<UISprite>();
			sprVipELv = objEquip.transform.FindChild("sprVipLv").GetComponent<UISprite>();

			//人物模型位置
			tranModelPos = objEquip.transform.FindChild("ModelPos");

			uiCharacterDetail = transform.FindChild("UI_002CharactercDetail").GetComponent<UICharacterMessage>();

			checkEquip 		= transform.FindChild("CheckBox_ChaType/Btn_EquipInfo").GetComponent<UIToggle>();
			checkProperty 	= transform.FindChild("CheckBox_ChaType/Btn_DetailInfo").GetComponent<UIToggle>();
			checkTitle 		= transform.FindChild("CheckBox_ChaType/Btn_Designation").GetComponent<UIToggle>();
			Checkmark_presgete = transform.FindChild("CheckBox_ChaType/Btn_Presite/Checkmark").gameObject;
            _PresgiteManager = transform.FindChild("Prestige").GetComponent<PresgiteManager>();

			leavelup = transform.FindChild("UI_LevelUp").GetComponent<UILevelup>();
            uiCurrency = transform.FindChild("UICurrency").GetComponent<UICurrency>();
            uiLevelLimit = transform.FindChild("UILevelLimit").GetComponent<UILevelLimit>();
            uistorage = transform.FindChild("UI_Storage").GetComponent<UIStorage>();
			
			BtnTrade 			= objEquip.transform.FindChild("Btn_BuffInfo").gameObject;
			LabelTrade 			= BtnTrade.transform.FindChild("Label_Level").GetComponent<UILabel>();


			characterBg = transform.FindChild("UI_CharacterEquip/bg").GetComponent<UITexture>();
			// Runs on the UIManager singleton, so loading the background does not depend on this
			// object being active.
			UnitySingleton<UIManager>.Instance.StartCoroutine(Helper.SetTexture("Back", characterBg));

			MenuList = transform.FindChild("CheckBox_ChaType").gameObject;
            Btn_LevelLimit = transform.FindChild("CheckBox_ChaType/Btn_LevelLimit");
			ShowFinish  = transform.FindChild("UI_CharacterEquip/BShowFinish").GetComponent<UIToggle>();
            _FullStrengthenUP = transform.FindChild("UI_FullStrengthenUP").GetComponent<FullStrengthenUP>();
            _UIMainController = GetComponentInParent<UIMainController>();
         
		}
		
		uiCharacterDetail.Init();
		OverdueLabel.SetActive(false);

		// Hotkey slot 25 stores the show-fashion choice. SetBShowFashion writes 1 or 0 to it, and
		// it is read here to restore the toggle.
		if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[25] == 1)
		{
			ShowFinish.value = true;
		}
		else
		{
			ShowFinish.value = false;
		}
	}

	/// <summary>
	/// Only refreshes the cached role while the window is shown. Nothing else is redrawn.
	/// </summary>
	public void UpdataBase()
	{
		if(!bShow)  	return;
		
		role = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
	}

    /// <summary>
    /// Needs role to be set first. Show and the Btn_EquipInfo click both use the role loaded by
    /// Show. It returns early when the base window is not visible.
    /// </summary>
    void ShowCharactorModel()
    {
        if (showWindow == false) return;
		

        pd = new PlayerDisplay(role.byGender, (byte)role.byOccupation, role.byHead, role.byStature, role.ModelID,role);
        tranModelPos.transform.localPosition = new Vector3(0, -109, -50);
        // Occupation 4 gets its model pushed further back on z (-150 instead of -50). The x and y
        // values are the same for every occupation.
        if (pd.Occupation == 4)
            tranModelPos.transform.localPosition = new Vector3(0, -109, -150);

        tranModelPos.transform.localScale = new Vector3(200, 200, 200);

        // The holder object is reused between calls. After Hide destroys it, Unity's null check on
        // objModel becomes true, so a new holder is built.
        if (objModel == null)
        {
            objModel = new GameObject();
            objModel.name = "Player";
            
        }
        
        objModel.transform.parent = tranModelPos;
        objModel.transform.localScale = Vector3.one;
        objModel.transform.localPosition = Vector3.zero;
        if (objModel.GetComponent<ModelPos>() == null)
        {
            objModel.AddComponent<ModelPos>();
            ModelPos pos = objModel.GetComponent<ModelPos>();
            pos.Occupation = role.byOccupation;
        }
        else
        {
            // On reuse the weapon reference is cleared, so the equipment applied by
            // ShowUICharacter starts without a stale weapon.
            ModelPos pos = objModel.GetComponent<ModelPos>();
            pos.CurWeapon = null;
            pos.Occupation = role.byOccupation;
        }
        SetLightShow(role);
        // The UIManager coroutine receives the current equipment and the display description and
        // builds the model under objModel.
        StartCoroutine(UnitySingleton<UIManager>.Instance.ShowUICharacter(role.GetCurEquip(), pd, objModel));
        
       
    }


    /// <summary>
    /// Does nothing until the model holder exists and has a ModelPos. The light is applied 0.5
    /// seconds later by showcharcaterUI.
    /// </summary>
    public void SetLightShow(Player iplayer)
    {
        if (objModel!=null)
        {
            ModelPos pos = objModel.GetComponent<ModelPos>();
            if (pos != null)
            {
                StartCoroutine(showcharcaterUI(pos,iplayer));
            }
        }
    }
    IEnumerator showcharcaterUI(ModelPos wpos,Player iplayer)
    {
        yield return new WaitForSeconds(0.5f);
        wpos.showlight(iplayer);
    }
    /// <summary>
    /// 转职刷新特效
    /// </summary>
    /// <param name="iplayer"></param>
    public void RemoveEffectLightsUI(Player iplayer)
    {
        // Clears the existing effect lights first, then asks for them again with the same delayed
        // SetLightShow path.
        if (objModel != null)
        {
            ModelPos pos = objModel.GetComponent<ModelPos>();
            if (pos != null)
            {
                pos.RemoveEffectLights();
                SetLightShow(iplayer);
            }
        }
    }
	public void HideTradeBless()
	{
		if(BtnTrade != null)
		BtnTrade.SetActive(false);
	}
	/// <summary>
	/// Positions 1 to 13 cover the 12 equipment slots plus the fashion slot at 13. Each call is
	/// ignored by EquipEquipment unless bShow is already true.
	/// </summary>
	void InitBaseData()
	{
		for (int i = 1; i < 14; i++)
		{
			EquipEquipment(i);
		}
		
		if(role !=null)
			labPower.text = role.PowerValue.ToString();
		ShowCurPower(); 
		// VIP level 0 uses a fixed pair of sprites. Any other level gets its level sprite from the
		// helper's number-to-name lookup.
		if (role.VipLevel == 0)
		{
			sprVipE.spriteName = "Icon_0131";
			sprVipELv.spriteName = "Icon_0133";
		}
		else
		{
			sprVipE.spriteName = "Icon_0132";
			
			sprVipELv.spriteName = MySingleton<Helper>.Instance.GetNumToString(role.VipLevel);
		}

		// The trade button only appears when trade info exists and has a nonzero family id; its
		// label then shows the trade level.
		if(UnitySingleton<DataManager>.Instance.MyTradeInfo ==null || UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID==0)
		{
			BtnTrade.SetActive(false);
		}
		else
		{
			BtnTrade.SetActive(true);
			LabelTrade.text = UnitySingleton<DataManager>.Instance.MyTradeInfo.level.ToString();
		}
	}
	
    /// <summary>
    /// The order matters here. InItCompent must run before any widget is touched. bShow must be set
    /// before InitBaseData, or EquipEquipment would skip every slot.
    /// </summary>
    public override void Show()
    {
		InItCompent();
        base.Show();
        bShow = true;
        showType = 1;
        objEquip.SetActive(true);

        uistorage.Hide();
        role = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        InitBaseData();
        // When storage is the open UI, the model is not built; ShowUIStorage uses that layout
        // instead.
        if (UnitySingleton<UIManager>.Instance.getCurOpenUI() == MainMenuType.UISTORAGE)
        {

        }
        else
        {
            ShowCharactorModel();
        }

		// Called here only for its lookups; the returned level is used when Box_Strenglv is
		// clicked.
		CheckEquipStrenLV();

        SetLightShow(role);
		
        checkEquip.value = true;
        // Mode 1 turns on model rotation for this model position; Hide switches it back with 0.
        UnitySingleton<UIManager>.Instance.SetUIRoleSpin(1,tranModelPos);
		AndroidTest();
		
		MenuList.gameObject.SetActive(true);
        
        UIToggle toggle = Btn_LevelLimit.GetComponent<UIToggle>();
        // The level-limit tab's checkmark and toggle are turned on only when the level-limit-break
        // function is available, checked without showing a tip.
        if (UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip((int)eFunctionType.TYPE_LEVEL_LIMIT_BREAK))
        {
            Btn_LevelLimit.FindChild("Checkmark").gameObject.SetActive(true);
            if (toggle != null)
            {
                toggle.enabled = true;
            }
        }
        else
        {
            Btn_LevelLimit.FindChild("Checkmark").gameObject.SetActive(false);
            if (toggle != null)
            {
                toggle.enabled = false;
            }
        }
       

	
    }

	public void AndroidTest()
	{
    }

    /// <summary>
    /// Destroys the model, turns off rotation and closes the detail panel and the current
    /// sub-panel. It then clears bShow and role, so later refresh calls return early.
    /// </summary>
    public override void Hide()
	{	 
        if (objModel != null)
        {
            GameObject.Destroy(objModel.gameObject);
        }
		
		UnitySingleton<UIManager>.Instance.SetUIRoleSpin(0,tranModelPos);
		uiCharacterDetail.Hide();
		HidePanel();
		base.Hide();
		
		bShow = false;
        role = null;
	}

	/// <summary>
	/// Maps showType back to the tab toggle. Types 3, 5, 6 and 7 set no toggle here.
	/// </summary>
	private void showCurCheck()
	{
		switch (showType)
		{
			case 1:
				checkEquip.value = true;
				break;
			case 2:
				checkProperty.value = true;
				break;
			case 3:
				break;
			case 4:
				checkTitle.value = true;
				break;
		}
	}

	public override void OnUIEvent(string name,EUIEvent envent)
	{
		switch (envent)
		{
			case EUIEvent.OnClick:
				Onclick(name);
				break;
		}
	}

	public void UpdeateModelShow()
    {
		ShowCharactorModel();
    }

	/// <summary>
	/// pos runs from 1 to 13, with 13 being the fashion slot. Each call redraws one slot from the
	/// main player's current equipment, and it does nothing while the window is hidden.
	/// </summary>
	public void EquipEquipment(int pos)
	{
		if(!bShow)
		{
			return;
		}
		Goods equipitem = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(pos);
		
        // Treasure badges (positions 11 and 12) are hidden first and shown again below only when
        // the item has a GoodLevel above 0.
        if (pos == 11 || pos == 12)
        {
            Level1[pos - 11].gameObject.SetActive(false);
        }
		if(equipitem != null)
		{
			GoodsData data = equipitem.GoodsBaseInfo;
            if (pos == 13)
            {
                // A negative lasthastime marks expired fashion: its icon is greyed and the overdue
                // label is shown. Otherwise it is drawn in white with the label hidden.
                if (equipitem.lasthastime >= 0)
                {
                    FashionIcon.gameObject.SetActive(true);
                    FashionIcon.spriteName = data.IconName;
                    FashionIcon.color = Color.white;
                    FashionLevel.gameObject.SetActive(true);
                    FashionLevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(data.Quality);
                    OverdueLabel.SetActive(false);
                }
                else
                {
                    FashionIcon.gameObject.SetActive(true);
                    FashionIcon.spriteName = data.IconName;
                    FashionIcon.color = Color.grey;
                    FashionLevel.gameObject.SetActive(true);
                    FashionLevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(data.Quality);
                    OverdueLabel.SetActive(true);
                }
                equipitem = null;
                return;
            }
            // Takes the upgrade-level add-on with 11 as the second argument; a result of 3 shows
            // "+3", and 0 clears the label.
            int index = equipitem.GetAddMin(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL, 11);
            if (index != 0)
            {
                labStren[pos - 1].text = "+" + index.ToString();
            }
            else
            {
                labStren[pos - 1].text = string.Empty;
            }
			if(data != null)
			{
				Icon[pos].spriteName = data.IconName;
                Icon[pos].gameObject.SetActive(true);
                if (data.Quality > 0)
                {
                    Level[pos - 1].gameObject.SetActive(true);
                    Level[pos - 1].spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(data.Quality);
                    // Quality above 3 gets the glow effect. The first time, it is loaded
                    // asynchronously; later it is re-shown. Lower quality hides an existing glow.
                    if (data.Quality > 3&&pos<13)
                    {
                        if (EquimentEffectObj[pos - 1] == null)
                        {
                            StartCoroutine(LoadEquimentEffect(pos - 1));
                        }
                        else
                        {
                            EquimentEffectObj[pos - 1].SetActive(true);
                        }                       
                    }
                    else if (EquimentEffectObj[pos - 1] != null)
                    {
                        EquimentEffectObj[pos - 1].SetActive(false);
                        
                    }
                }
                else
                {
                    Level[pos - 1].gameObject.SetActive(false);
                }
                //判断是否有强化等级
                if (data.GoodLevel > 0 && pos > 10)
                {                  
                    Level1[pos - 11].gameObject.SetActive(true);
                    // The sprite name is built from GoodLevel: GoodLevel 2 gives "Icon_00" + 36 =
                    // "Icon_0036".
                    Level1[pos - 11].spriteName = "Icon_00" + (34 + data.GoodLevel).ToString();
                    Level1[pos - 11].MakePixelPerfect();
                }
			}
		    data = null;
        }
        else
        {
		    // An empty slot clears its icon, quality frame, strengthen label and glow. An empty
		    // fashion slot hides its three fashion widgets.
		    switch (pos)
		    {
				case 13:
					{
					FashionIcon.gameObject.SetActive(false);
					FashionLevel.gameObject.SetActive(false);
					OverdueLabel.SetActive(false);
					}
				    break;
				default:
                    labStren[pos - 1].text = string.Empty;
                    Level[pos - 1].gameObject.SetActive(false);
				    Icon[pos].gameObject.SetActive(false);
                    if (EquimentEffectObj[pos - 1] != null)
                    {
                        EquimentEffectObj[pos - 1].SetActive(false);
                    }
				    break;
		    }            
        }
		equipitem = null;
    }

	/// <summary>
	/// 720373 is the id of the confirmation tip created for BShowFinish in Onclick. Only OK on that
	/// tip applies the fashion setting.
	/// </summary>
	public override void OnMessageBox(int index, EBtnType btnType)
	{
		base.OnMessageBox(index, btnType);
		
		switch (btnType)
		{
		case EBtnType.OK:
			if (index == 720373)
			{
				SetBShowFashion();
			}
			break;
		}
	}


	/// <summary>
	/// Blocked while cross-server. It does nothing if the prestige panel is already showing.
	/// Otherwise it closes the current panel before showType becomes 7, then fills the prestige
	/// manager from the given list.
	/// </summary>
	public void ShowPrePlanel(List<com.game.proto.ReputationInfo> reputationList)
	{
        if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
            return;
        }
		if(showType == 7)
		{
			return;
			
		}
		HidePanel();
		showType = 7;	
		objEquip.SetActive(false);
        _PresgiteManager.Show();
        Checkmark_presgete.SetActive(true);
        _PresgiteManager.SetPreData(reputationList);
        _PresgiteManager.FirstIncrete();
		
	}



	/// <summary>
	/// Sends the show-fashion request (1 when the toggle is on, 0 when off) and stores the same
	/// value in hotkey 25, which InItCompent reads to restore the toggle.
	/// </summary>
	private void SetBShowFashion()
	{
		if(ShowFinish.value == true)
		{
			com.game.proto.ReqSetShowFashionMessage msg2 = new com.game.proto.ReqSetShowFashionMessage();
			msg2.showfashion = 1;
		    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg2, msg2.msgID));
			UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(25, 1);
		}
		else
		{
			com.game.proto.ReqSetShowFashionMessage msg = new com.game.proto.ReqSetShowFashionMessage();
			msg.showfashion = 0;
		    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, msg.msgID));
			UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(25, 0);
		}
	}

	/// <summary>
	/// Any name containing "Box_Equip_" is a slot click and is handled by EuqipClick. Other names
	/// select a tab or action. Each tab calls HidePanel while showType still holds the old panel,
	/// then sets the new type.
	/// </summary>
	private void Onclick(string name)
	{
		if(name.IndexOf("Box_Equip_")!=-1)
		{
			EuqipClick(name);
			return;
		}
		switch (name)
		{
		case "Btn_DetailInfo":
			if (showType == 2)
				return;
			HidePanel();
            UnitySingleton<UIManager>.Instance.SetUIRoleSpin(1,tranModelPos);
			showType = 2;
			objEquip.SetActive(true);
			uiCharacterDetail.Show();
           
            UnitySingleton<UIManager>.Instance.HidePackage();
            UnitySingleton<UIManager>.Instance.ClosePresitige();
			break;
		case "Btn_EquipInfo":
            UnitySingleton<UIManager>.Instance.ClosePresitige();
			if (showType == 1)
				return;
			HidePanel();
			showType = 1;
			objEquip.SetActive(true);
            ShowCharactorModel();
            if (role != null)
            {
                SetLightShow(role);
            }
            
            UnitySingleton<UIManager>.Instance.SetUIRoleSpin(1,tranModelPos);
			// Returning to the equipment tab reopens the side package list and restarts the power
			// animation.
			UnitySingleton<UIManager>.Instance.ShowPackage(MenuLeftType.UICHARACTER);
            ShowCurPower();
			break;
		case "Btn_Designation":
            UnitySingleton<UIManager>.Instance.ClosePresitige();
            if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                return;
            }
			// Blocked if the level-up tab is already active or the LEVELUP function is not yet
			// usable; FunctionCanUse may show its own tip.
			if(showType == 3 || !UnitySingleton<DataManager>.Instance.FunctionCanUse((int)eFunctionType.LEVELUP))
                return;
			HidePanel();
			showType = 3;
			objEquip.SetActive(true);
			leavelup.Show();
			break;
		case "Btn_Currency":
            UnitySingleton<UIManager>.Instance.ClosePresitige();
            if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                return;
            }
            if (showType == 5)
                return;
            HidePanel();
            showType = 5;
            objEquip.SetActive(false);
            uiCurrency.Show();
	        break;
        case "Btn_Presite":
	        // Only sends the reputation request; showType is not changed here.
	        UnitySingleton<NetManager>.Instance.SendReqReputationInfoMessage();
            break;
		case "Btn_LevelLimit":
			// Players at level 60 or above close the prestige view before the level-limit panel is
			// considered.
			if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel >= 60)
			{ 
				UnitySingleton<UIManager>.Instance.ClosePresitige();
			}
            if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                return;
            }
            if (UnitySingleton<DataManager>.Instance.FunctionCanUse((int)eFunctionType.TYPE_LEVEL_LIMIT_BREAK) && showType != 6)
            {
                HidePanel();
                showType = 6;
                objEquip.SetActive(false);
                uiLevelLimit.Show();
	        }
	        break;
		case "BShowFinish":
			// With a nonzero GraphicsID the change first needs confirmation through tip 720373,
			// which is handled in OnMessageBox. Otherwise it is applied at once.
			if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GraphicsID != 0)
				UnitySingleton<UIManager>.Instance.CreateTip(false, 720373,UnitySingleton<DataManager>.Instance.GetString(720373),this);
			else
				SetBShowFashion();
	        break;
        case "Box_Strenglv":
			if(_FullStrengthenUP !=null)
			{
				// Passes the lowest strengthen level across the checked slots, or 0 if any of them
				// is empty, to the full-strengthen panel.
				int index = CheckEquipStrenLV();
				_FullStrengthenUP.SetData(index);
			}
			break;
		case "StrengthenUP_close":
			if(_FullStrengthenUP !=null)
			{
				_FullStrengthenUP.gameObject.SetActive(false);
			}
			break;
		}
	}

    /// <summary>
    /// Returns the level-limit panel found during InItCompent, or null if none was found.
    /// </summary>
    public UILevelLimit GetLevelLimit()
    {
        if (uiLevelLimit != null)
        {
            return uiLevelLimit;
        }
        return null;
    }

	//关闭当前其他页面显示(不需要关闭的页面写一个切换的方法放置于switch case中)
	void HidePanel()
	{
		// Cases 1 to 3 also hide the equipment view; the tab that opens next turns it back on if
		// it needs it. There is no case 4.
		switch (showType)
		{
			case 1:
				objEquip.SetActive(false);
				uistorage.Hide();
				UnitySingleton<UIManager>.Instance.HidePackage();
				break;
			case 2:
				objEquip.SetActive(false);
				uiCharacterDetail.Hide();
				UnitySingleton<UIManager>.Instance.HidePackage();
				break;
			case 3:
				objEquip.SetActive(false);
				leavelup.Hide();
				break;
			case 5:
				uiCurrency.Hide();
				break;
			case 6:
                uiLevelLimit.Hide();
                break;
			case 7:
                _PresgiteManager.Hide();
				break;
		}
	}
	/// <summary>
	/// The fashion slot is read through ECN_FASHION. Any other slot is matched by its object name
	/// to CheckItem[i] and read at position i + 1. Tips and the chosen equip position are set only
	/// when that slot holds an item.
	/// </summary>
	void EuqipClick(string name)
	{
		if (name.Equals("Box_Equip_fashion"))
		{
			Goods iSelected = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment((int)EQUIPMENT_COLUMN.ECN_FASHION);
			if (iSelected != null)
			{
				UnitySingleton<UIManager>.Instance.ShowGoodsTips(iSelected, ShowType.SHOW_EQUIP);
				UnitySingleton<DataManager>.Instance.SetEquipPos((int)EQUIPMENT_COLUMN.ECN_FASHION);
		    }
			return;
		}
        for(int i = 0 ;i < 12 ;i++)
        {
            if (CheckItem[i].transform.name.Equals(name) )
            {
                Goods iSelected = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(i + 1);
				if (iSelected != null)
                {
					UnitySingleton<UIManager>.Instance.ShowGoodsTips(iSelected, ShowType.SHOW_EQUIP);
					UnitySingleton<DataManager>.Instance.SetEquipPos(i + 1);
                }
                break;
            }
            
        }
	}

	/// <summary>
	/// Ignored while hidden. Otherwise writes "current / max" MP into the detail panel's label.
	/// </summary>
	public void UpdateMpBar()
	{
		if (!bShow)
		{
			return;
		}
		uiCharacterDetail.Label_mp.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().wMp + " / " + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().BattleProperty.MaxMp.ToString();
	}

	/// <summary>
	/// Ignored while hidden. Otherwise writes "current / max" HP into the detail panel's label.
	/// </summary>
	public void UpdateHpBar()
	{ 
		if (!bShow)
		{
			return;
		}
		uiCharacterDetail.Label_hp.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Hp + " / " + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().BattleProperty.MaxHp.ToString();
	}

	/// <summary>
	/// Swaps the whole window to storage by hiding the tab menu, the equipment view and the detail
	/// panel. Show turns the menu back on.
	/// </summary>
	public void ShowUIStorage()
	{
		if(uistorage !=null)
		{
			MenuList.gameObject.SetActive(false);
            uistorage.Show();
            objEquip.SetActive(false);
            uiCharacterDetail.Hide();
		}
	}


    public void HideUIstorage()
    {
        if (uistorage != null)
        {
            uistorage.Hide();
        }
    }

	/// <summary>
	/// Each storage method below passes its server message to the embedded storage panel when that
	/// panel exists.
	/// </summary>
	public void Storageadd(com.game.proto.ResAddBackpackMessage cmd)
	{
		if(uistorage != null)
		{
            uistorage.Storageadd(cmd);
		}
	}

	public void StorageRemove(com.game.proto.ResRemoveBackpackMessage cmd)
	{
		if(uistorage != null)
		{
            uistorage.StorageRemove(cmd);
		}
	}
    public void StorageChangeNumber(com.game.proto.AmountChanged cmd)
    {
		if(uistorage != null)
		{
			uistorage.StorageChangeNumber(cmd);
		}
    }

	public void StorageUnlockBox(com.game.proto.ResUnlockBoxMessage cmd)
	{
		if(uistorage != null)
		{
			uistorage.StorageUnlockBox(cmd);
		}
	}

	public void StorageUnlockBoxSucess(com.game.proto.ResUnlockBoxSucessMessage cmd)
	{
		if(uistorage != null)
		{
			uistorage.StorageUnlockBoxSucess(cmd);
		}
	}

    /// <summary>
    /// Runs the combat power animation for about one second of fixed steps. Each step adds addNum
    /// to curPowerValue, and a value that lands within 1 below the target is snapped to it. When
    /// lasttime runs out, every animation field is reset so the next ShowCurPower starts fresh.
    /// </summary>
    void FixedUpdate()
    {
		if(bshoweffect)
		{
	        lasttime-=Time.fixedDeltaTime;      
	        if (lasttime > 0)
	        {
                curPowerValue += addNum;
                if(curPowerValue > role.PowerValue-1 && curPowerValue <role.PowerValue)
                    curPowerValue = role.PowerValue;
                labPower.text = role.PowerValue.ToString();     
	        }
	        else
	        {
				bshoweffect = false;
				curPowerValue = 0;
				lasttime = 1f;
				addNum = 0f;
			}
	    }
    }

	

    /// <summary>
    /// Only acts after initialization and when role is set. The step is one fiftieth of the power:
    /// a PowerValue of 5000 gives addNum 100.
    /// </summary>
    public void ShowCurPower()
    {

        if (!bInit)
        {
            return;
        }
        if (role != null)
        {
            addNum = role.PowerValue / 50f;
            if (!bshoweffect)
            {
                bshoweffect = true;
            }
        }
    }
    
    /// <summary>
    /// Waits for the effect asset to download, then creates the glow under the slot at this 0-based
    /// index and resets its local position and scale.
    /// </summary>
    IEnumerator LoadEquimentEffect(int pos)
    {
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down("newui_light_H", AssetType.Effect));
        if (pos < 13)
        {
            EquimentEffectObj[pos] = (GameObject)Instantiate(UnitySingleton<AssetManager>.Instance.GetResource("newui_light_H", AssetType.Effect));
            EquimentEffectObj[pos].transform.parent = CheckItem[pos].transform;
            EquimentEffectObj[pos].transform.localPosition = new Vector3(0, 0, 0);
            EquimentEffectObj[pos].transform.localScale = Vector3.one;
            if (EquimentEffectObj[pos] != null)
            {
                EquimentEffectObj[pos].SetActive(true);
            }
        }
    }
	
	/// <summary>
	/// Writes the given fight value straight to the power label.
	/// </summary>
	public void UpdataFight(int fight)
	{
		labPower.text = fight.ToString();
	}

	/// <summary>
	/// Removes the weapon from the model's first child, using the main player's occupation.
	/// </summary>
	public void UnEquipEquipment()
	{
		if(objModel != null && objModel.transform.childCount >0)
		{
			UnitySingleton<EquipAssetsManager>.Instance.RemoveWepon(objModel.transform.GetChild(0),UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation);
		}
	}
	//检查玩家装备强化等级，装备栏上沒有装备或者装备都不满足强化等级时返回0，有装备时当前最低强化等级
	private int CheckEquipStrenLV()
	{
		// Starts at 10000, so the first equipped slot always sets the minimum. For example, slot
		// levels 5, 3 and 7 give 3. Slots run from 1 up to, but not including, ECFT_FEET.
		Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
		int result = 10000;
		int tep = 0;
		for(int i = 1;i<(int)EClothesFitType.ECFT_FEET;i++)
		{
			if(player.PlayerEquipment.ContainsKey(i))
			{
				tep = player.PlayerEquipment[i].GetAddMin(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL,11);
				if(tep < result)
				{
					result = tep;
				}
			}
			else
			{
				return 0;
			}
		}
		return result;
	}
}
