/*
 * A panel that shows a given Player's equipment, stats and 3D model. Show(Player) stores the
 * player and calls Show, which finds the child widgets once (InitCompent) and then fills them
 * through InitDate. InitDate runs InitEquip, which walks equipment slots 1 to 13, builds an
 * Equipment for the model and loads glow effects, and then InitBaseInfo, which writes the
 * attribute labels. Slot numbers map onto the arrays by offset: Icon is indexed by the slot
 * itself, while CheckItem, Level, strengthLable and EquimentEffectObj use slot minus one. Clicking
 * a slot box opens the goods tips for that player's item.
 */
using UnityEngine;
using System.Collections;
using com.game;

public class UIRoleInfo : UIWindow
{

    /// <summary>
    /// Must be set, normally through Show(Player), before Show runs, because InitDate reads it
    /// without a null check.
    /// </summary>
    private Player ShowPlayer;
    private Transform tranModelPos;
    private GameObject objModel;
    private UILabel NameLabel;
    private UILabel VIPLabel;
    private UILabel AtackValueLabel;
    #region 战守面板
    private UILabel VIP_label;
    private UILabel Label_occupation;
    private UILabel Label_level;
    private UILabel Label_hp;
    private UILabel Label_mp;
    private UISlider HpSlider;
    private UISlider MpSlider;
    private UILabel Label_phyatk;
    private UILabel Label_magatk;
    private UILabel Label_phydef;
    private UILabel Label_magdef;
    private UILabel Label_Hit;
    private UILabel Label_Dodge;
    private UILabel Label_Crit;
    private UILabel Label_Toughness;
    private UILabel Label_PhyPierce;
    private UILabel Label_MagPierce;
    private UILabel Label_PhyDecrease;
    private UILabel Label_MagDecrease;
    private UILabel Label_PhyHitRebound;
    private UILabel Label_MagHitRebound;
    private UILabel Label_CritPower;
    private UILabel Label_MoveSpeed;
    #endregion
    /// <summary>
    /// Indexed directly by slot number 1 to 12, so entry 0 is left null. Slot 13 uses FashionIcon
    /// instead.
    /// </summary>
    private UISprite[] Icon = new UISprite[13];
    private UISprite FashionIcon;
    private UISprite FashionLevel;
    private GameObject OverdueLabel;
    /// <summary>
    /// 装备特效
    /// </summary>
    private GameObject[] EquimentEffectObj = new GameObject[12];
    /// <summary>
    /// Entry k is the box for equipment slot k+1. The order set in InitCompent must match the slot
    /// numbers passed to GetEquipment.
    /// </summary>
    private GameObject[] CheckItem = new GameObject[12];
    private UISprite[] Level = new UISprite[12];
    private UILabel[] strengthLable =  new UILabel[12];
    /// <summary>
    /// Only the two Treasure boxes have a Level1 sprite: CheckItem 10 and 11, which are slots 11
    /// and 12.
    /// </summary>
    private UISprite[] Level1 = new UISprite[2];
    private UITexture playerrole;
    /// <summary>
    /// Set at the end of InitCompent so that the widget lookups and the background texture load run
    /// only once.
    /// </summary>
    private bool bInit = false;

    private void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        tranModelPos = transform.FindChild("ModelPos");
        NameLabel = transform.FindChild("Detail/PlayerName/label_name").GetComponent<UILabel>();
        AtackValueLabel = transform.FindChild("AtackValueLable").GetComponent<UILabel>();
        VIP_label = transform.FindChild("VIP_label").GetComponent<UILabel>();
        VIPLabel = transform.FindChild("Detail/VIP/labelVIP").GetComponent<UILabel>();
        CheckItem[0] = transform.Find("EquipBox_Group/Box_Equip_Helm").gameObject;
        CheckItem[1] = transform.Find("EquipBox_Group/Box_Equip_Shoulder").gameObject;
        CheckItem[2] = transform.Find("EquipBox_Group/Box_Equip_Armor").gameObject;
        CheckItem[3] = transform.Find("EquipBox_Group/Box_Equip_Belt").gameObject;
        CheckItem[4] = transform.Find("EquipBox_Group/Box_Equip_Boots").gameObject;
        CheckItem[5] = transform.Find("EquipBox_Group/Box_Equip_Necklace").gameObject;
        CheckItem[6] = transform.Find("EquipBox_Group/Box_Equip_Earring").gameObject;
        CheckItem[7] = transform.Find("EquipBox_Group/Box_Equip_Bangle").gameObject;
        CheckItem[8] = transform.Find("EquipBox_Group/Box_Equip_Glove").gameObject;
        CheckItem[9] = transform.Find("EquipBox_Group/Box_Equip_Weapon").gameObject;
        CheckItem[10] = transform.Find("EquipBox_Group/Box_Equip_Treasure01").gameObject;
        CheckItem[11] = transform.Find("EquipBox_Group/Box_Equip_Treasure02").gameObject;
        FashionIcon = transform.Find("EquipBox_Group/Box_Equip_Fashion/Icon").GetComponent<UISprite>();
        FashionLevel = transform.Find("EquipBox_Group/Box_Equip_Fashion/level").GetComponent<UISprite>();
        OverdueLabel = transform.Find("EquipBox_Group/Box_Equip_Fashion/Label").gameObject ;
        // Entry 0 is kept empty so Icon[slot] lines up with the slot numbers used in InitEquip and
        // ShowPosBgIcon.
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
        Icon[11] = CheckItem[10].transform.FindChild("Icon").GetComponent<UISprite>();
        Icon[12] = CheckItem[11].transform.FindChild("Icon").GetComponent<UISprite>();
        // For i = 10 and 11 (the Treasure boxes), i - 10 gives Level1 entries 0 and 1.
        for (int i = 0; i < 12; i++)
        {
            Level[i] = CheckItem[i].transform.FindChild("level").GetComponent<UISprite>();
            strengthLable[i] = CheckItem[i].transform.FindChild("Strenglevel").GetComponent<UILabel>();
            if (i > 9)
            {
                Level1[i - 10] = CheckItem[i].transform.FindChild("Level1").GetComponent<UISprite>();
            }
        }
        Label_occupation = transform.Find("Detail/playerProfession/Label_Profession").GetComponent<UILabel>();
        Label_level = transform.Find("Detail/playerLv/Label_Lv").GetComponent<UILabel>();
        Label_hp = transform.Find("Detail/playerHP/Label_Health").GetComponent<UILabel>();
        Label_mp = transform.Find("Detail/playerMP/Label_Mana").GetComponent<UILabel>();
        HpSlider = transform.Find("Detail/playerHP/HpSlider").GetComponent<UISlider>();
        MpSlider = transform.Find("Detail/playerMP/MpSlider").GetComponent<UISlider>();
        Label_phyatk = transform.FindChild("Detail/playerPhyAtk/Label_PhyAtk").GetComponent<UILabel>();
        Label_magatk = transform.FindChild("Detail/playerMagAtk/Label_MagAtk").GetComponent<UILabel>();
        Label_phydef = transform.FindChild("Detail/playerPhyDef/Label_PhyDef").GetComponent<UILabel>();
        Label_magdef = transform.FindChild("Detail/playerMagDef/Label_MagDef").GetComponent<UILabel>();
        Label_Hit = transform.Find("Detail/01_Atr_Hit/Label_Camp").GetComponent<UILabel>();
        Label_Dodge = transform.Find("Detail/02_Atr_Dodge/Label_Camp").GetComponent<UILabel>();
        Label_Crit = transform.Find("Detail/03_Atr_Crit/Label_Camp").GetComponent<UILabel>();
        Label_Toughness = transform.Find("Detail/04_Atr_Toughness/Label_Camp").GetComponent<UILabel>();
        Label_PhyPierce = transform.Find("Detail/05_Atr_PhyPierce/Label_Camp").GetComponent<UILabel>();
        Label_MagPierce = transform.Find("Detail/06_Atr_MagPierce/Label_Camp").GetComponent<UILabel>();
        Label_PhyDecrease = transform.Find("Detail/07_Atr_PhyDecrease/Label_Camp").GetComponent<UILabel>();
        Label_MagDecrease = transform.Find("Detail/08_Atr_MagDecrease/Label_Camp").GetComponent<UILabel>();
        Label_PhyHitRebound = transform.Find("Detail/09_Atr_PhyHitRebound/Label_Camp").GetComponent<UILabel>();
        Label_MagHitRebound = transform.Find("Detail/10_Atr_MagHitRebound/Label_Camp").GetComponent<UILabel>();
        Label_CritPower = transform.Find("Detail/11_Atr_Crit/Label_Camp").GetComponent<UILabel>();
        Label_MoveSpeed = transform.Find("Detail/12_Atr_MoveSpeed/Label_Camp").GetComponent<UILabel>();
		playerrole = transform.Find("bg4").GetComponent<UITexture>();
		// The background texture is loaded asynchronously on this component, once, as part of the
		// first initialisation.
		StartCoroutine(Helper.SetTexture("Back", playerrole));
        bInit = true;
    }

    public override void Show()
    {
        // The order is base.Show, then the widget lookup, then activation, then InitDate, because
        // InitDate writes to the widgets found by InitCompent.
        base.Show();
        
        InitCompent();
        this.gameObject.SetActive(true);
        InitDate();
    }
    /// <summary>
    /// Only deactivates the object. Coroutines started on this component, such as effect loads and
    /// the delayed light call, stop when it is deactivated.
    /// </summary>
    public override void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// After Destroy, Unity's null comparison treats objModel as null, so the next _ShowModel
    /// creates a fresh model object.
    /// </summary>
    public void DestroyModel()
    { 
        Destroy(objModel.gameObject);
    }

    public void Show(Player role)
    {
        ShowPlayer = role;
        Show();
    }

    //初始化数据
    private void InitDate()
    {
        NameLabel.text = ShowPlayer.DisName;
        AtackValueLabel.text = ShowPlayer.PowerValue.ToString();
        VIP_label.text = string.Empty;
        //装备信息
        InitEquip();
        InitBaseInfo();
    }

    //初始装备
    private void InitEquip()
    {
        // Starts from the occupation's default look. Each equipped slot found below overwrites its
        // entry, so empty slots keep the default.
        Equipment tempEquip = Equipment.DefaultEquip((byte)ShowPlayer.byOccupation);
        // Slots 1 to 13. Slots 1 to 12 are the boxes in CheckItem, and slot 13 is the fashion
        // slot.
        for (int i = 1; i < 14; i++)
        {
            Goods iGoods = ShowPlayer.GetEquipment(i);
            if (i == 11 || i == 12)
            {
                // Both Treasure level sprites are hidden first. Later in this pass, one is shown
                // again only if its item has GoodLevel > 0.
                Level1[i - 11].gameObject.SetActive(false);
            }
            if (iGoods != null)
            {
                GoodsData mData = iGoods.GoodsBaseInfo;
                //时装
                if (i == 13)
                {
                    // A non-negative lasthastime shows the fashion icon in full color and records
                    // level 1. A negative value greys the icon, shows the overdue label and
                    // records -1.
                    if (iGoods.lasthastime >= 0)
                    {
                        FashionIcon.gameObject.SetActive(true);
                        FashionIcon.spriteName = mData.IconName;
                        FashionIcon.color = Color.white;
                        FashionLevel.gameObject.SetActive(true);
                        FashionLevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(mData.Quality);
                        OverdueLabel.SetActive(false);
                        tempEquip.CharQuipLevel[i] = 1;
                    }
                    else
                    {
                        FashionIcon.spriteName = mData.IconName;
                        FashionIcon.color = Color.gray;
                        FashionLevel.gameObject.SetActive(true);
                        FashionLevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(mData.Quality);
                        OverdueLabel.SetActive(true);
                        tempEquip.CharQuipLevel[i] = -1;
                    }
                    // Slot 13 is the last iteration, so the break skips no slot. It does skip the
                    // null reset at the end of the loop, which is why iGoods is cleared here.
                    iGoods = null;
                    tempEquip.CharEuipID[i] = mData.GoodIndex;
                    break;
                }


                // Records the item's index for the model display built after the loop.
                tempEquip.CharEuipID[i] = mData.GoodIndex;
                if (mData != null)
                {
                    //若是魔晶属性
                    if (mData.EquipType == 10)
                    {
                        // For equip type 10, the item's MagcIndex is copied, and 0 is copied when
                        // the item has none.
                        if (iGoods.MagcIndex != 0)
                        {
                            tempEquip.MagcIndex = iGoods.MagcIndex;
                        }
                        else
                        {
                            tempEquip.MagcIndex = 0;
                        }
                    }

                    Icon[i].spriteName = mData.IconName;

                    // Quality 0 or below hides the level sprite, and any higher quality shows the
                    // sprite for that quality.
                    if (mData.Quality > 0)
                    {
                        Level[i - 1].gameObject.SetActive(true);
                        Level[i - 1].spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(mData.Quality);
                    }
                    else
                    {
                        Level[i - 1].gameObject.SetActive(false);
                    }
                    int strengthValue = iGoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL);

                    strengthLable[i - 1].gameObject.SetActive(true);

                    if (strengthValue != 0)
                    {
                        // A value of 5 gives " [00ff00]+5[-]", the +5 in NGUI color markup. A
                        // value of 0 leaves the label visible but empty.
                        strengthLable[i - 1].text = " [00ff00]+" + strengthValue + "[-]";
                    }
                    else
                    {
                        strengthLable[i - 1].text = string.Empty;
                    }

                    //副手精
                    if (mData.GoodLevel > 0 && i > 10)
                    {
                        Level1[i - 11].gameObject.SetActive(true);
                        Level1[i - 11].spriteName = mData.IconName;
                        Level1[i - 11].MakePixelPerfect();
                    }
                    //品质大于3的装备
                    if (mData.Quality > 3 && i < 11)
                    {
                        if (EquimentEffectObj[i - 1] == null)
                        {
                            StartCoroutine(LoadEquimentEffect(i - 1));
                        }
                        else
                        {
                            EquimentEffectObj[i - 1].SetActive(true);
                        }
                    }
                    else
                    {
                        if (EquimentEffectObj[i - 1] != null)
                        {
                            EquimentEffectObj[i - 1].SetActive(false);
                        }
                    }

                }
                mData = null;
            }
            else
            {
                // An empty slot shows its placeholder. Slot 13 has no Level or strength entry, so
                // those are skipped for it.
                ShowPosBgIcon(i);
                if (i != 13)
                {
                    Level[i - 1].gameObject.SetActive(false);
                    strengthLable[i - 1].gameObject.SetActive(false);
                }
            }
            iGoods = null;
        }
        // The model is built only after every slot has written its entry into tempEquip. The light
        // effect is then scheduled on that model.
        _ShowModel(tempEquip);
        SetLightShow(ShowPlayer);
    }
	
	/// <summary>
	/// Waits for the effect asset to download, then instantiates it under the matching slot box at
	/// zero local position and unit scale. InitEquip passes only positions 0 to 9.
	/// </summary>
	IEnumerator LoadEquimentEffect(int pos)
    {
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down("newui_light_H", AssetType.Effect));
            if (pos < 13)
            {
                EquimentEffectObj[pos] = GameObject.Instantiate(UnitySingleton<AssetManager>.Instance.GetResource("newui_light_H", AssetType.Effect)) as GameObject;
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
    /// Each attribute label is formatted from its min/max pair by Helper.ShowAttributeString,
    /// always with the flag false.
    /// </summary>
    private void InitBaseInfo()
    {
        Label_Hit.text = MySingleton<Helper>.Instance.ShowAttributeString(ShowPlayer.BattleProperty.HitValueMin, ShowPlayer.BattleProperty.HitValueMax,false);
        Label_Dodge.text = MySingleton<Helper>.Instance.ShowAttributeString(ShowPlayer.BattleProperty.DodgeValueMin, ShowPlayer.BattleProperty.DodgeValueMax,false);
        Label_Crit.text = MySingleton<Helper>.Instance.ShowAttributeString(ShowPlayer.BattleProperty.CtValueMin, ShowPlayer.BattleProperty.CtValueMax,false);
        Label_Toughness.text = MySingleton<Helper>.Instance.ShowAttributeString(ShowPlayer.BattleProperty.ToughnessMin, ShowPlayer.BattleProperty.ToughnessMax,false);
        Label_PhyPierce.text = MySingleton<Helper>.Instance.ShowAttributeString(ShowPlayer.BattleProperty.PhyPenMin, ShowPlayer.BattleProperty.PhyPenMax,false);
        Label_MagPierce.text = MySingleton<Helper>.Instance.ShowAttributeString(ShowPlayer.BattleProperty.TenValueMin, ShowPlayer.BattleProperty.TenValueMax, false);
        Label_PhyDecrease.text = MySingleton<Helper>.Instance.ShowAttributeString(ShowPlayer.BattleProperty.PhyReduceMin, ShowPlayer.BattleProperty.PhyReduceMax, false);
        Label_MagDecrease.text = MySingleton<Helper>.Instance.ShowAttributeString(ShowPlayer.BattleProperty.EleReduceMin, ShowPlayer.BattleProperty.EleReduceMax, false);
        Label_PhyHitRebound.text = MySingleton<Helper>.Instance.ShowAttributeString(ShowPlayer.BattleProperty.PhyReboundMin, ShowPlayer.BattleProperty.PhyReboundMax, false);
        Label_MagHitRebound.text = MySingleton<Helper>.Instance.ShowAttributeString(ShowPlayer.BattleProperty.EleReboundMin, ShowPlayer.BattleProperty.EleReboundMax,false);
        Label_CritPower.text = MySingleton<Helper>.Instance.ShowAttributeString(ShowPlayer.BattleProperty.CtPowerValueMin,ShowPlayer.BattleProperty.CtPowerValueMax,false);
        string camp = string.Empty;
        // An occupation not listed here leaves the profession label empty.
        switch ((EOCCUPATION)ShowPlayer.byOccupation)
        {
            case EOCCUPATION.OC_BERSERKER:
                camp = UnitySingleton<DataManager>.Instance.GetString(610009);
                break;
            case EOCCUPATION.OC_ASSASSIN:
                camp = UnitySingleton<DataManager>.Instance.GetString(610010);
                break;
            case EOCCUPATION.OC_MAGE:
                camp = UnitySingleton<DataManager>.Instance.GetString(610011);
                break;
            case EOCCUPATION.OC_MADWARRIOR:
                camp = UnitySingleton<DataManager>.Instance.GetString(610013);
                break;
            case EOCCUPATION.OC_SHAMAN:
                camp = UnitySingleton<DataManager>.Instance.GetString(610012);
                break;
        }
        Label_occupation.text = camp;
        Label_level.text = ShowPlayer.byLevel.ToString();

        Label_MoveSpeed.text = MySingleton<Helper>.Instance.ShowSpeed(ShowPlayer.Speed, ShowPlayer.SpeedStand);
        Label_hp.text = ShowPlayer.Hp.ToString() + " / " + ShowPlayer.BattleProperty.MaxHp.ToString();
        Label_mp.text = ShowPlayer.wMp.ToString() + " / " + ShowPlayer.BattleProperty.MaxMp.ToString();
        Label_phyatk.text = ShowPlayer.BattleProperty.PhyMinAtk.ToString() + " - " + ShowPlayer.BattleProperty.PhyMaxAtk.ToString();
        Label_magatk.text = ShowPlayer.BattleProperty.EleMinAtk.ToString() + " - " + ShowPlayer.BattleProperty.EleMaxAtk.ToString();
        Label_phydef.text = ShowPlayer.BattleProperty.ArmorMin.ToString() + " - " + ShowPlayer.BattleProperty.ArmorMax.ToString();
        Label_magdef.text = ShowPlayer.BattleProperty.ResistMin.ToString() + " - " + ShowPlayer.BattleProperty.ResistMax.ToString();
        // The bars show current/max as a fraction: Hp 300 with MaxHp 1200 gives 0.25.
        HpSlider.value = (float)ShowPlayer.Hp / (float)ShowPlayer.BattleProperty.MaxHp * 1.0f;
        MpSlider.value = (float)ShowPlayer.wMp / (float)ShowPlayer.BattleProperty.MaxMp * 1.0f;


        // A VIP level of 3 shows "VIP3". Level 0 or below clears the label.
        if (ShowPlayer.VipLevel > 0)
            VIPLabel.text = "VIP" + ShowPlayer.VipLevel;
        else
            VIPLabel.text = string.Empty;

    }

    //将装备部位的设置为不同的图标
    private void ShowPosBgIcon(int pos)
    {
        // Sets the empty-slot placeholder sprite. From slot 6 on, the sprite number is one higher
        // than the slot (slot 6 uses ZB_7), and slots 11 and 12 share ZB_12. Slot 13 resets the
        // fashion icon and hides its level and overdue widgets.
        switch (pos)
        {
            case 1:
                Icon[1].spriteName = "ZB_1";
                break;
            case 2:
                Icon[2].spriteName = "ZB_2";
                break;
            case 3:
                Icon[3].spriteName = "ZB_3";
                break;
            case 4:
                Icon[4].spriteName = "ZB_4";
                break;
            case 5:
                Icon[5].spriteName = "ZB_5";
                break;
            case 6:
                Icon[6].spriteName = "ZB_7";
                break;
            case 7:
                Icon[7].spriteName = "ZB_8";
                break;
            case 8:
                Icon[8].spriteName = "ZB_9";
                break;
            case 9:
                Icon[9].spriteName = "ZB_10";
                break;
            case 10:
                Icon[10].spriteName = "ZB_11";
                break;
            case 11:
                Icon[11].spriteName = "ZB_12";
                break;
            case 12:
                Icon[12].spriteName = "ZB_12";
                break;
            case 13:
                FashionIcon.spriteName = "Bg_6";
                FashionLevel.gameObject.SetActive(false);
                OverdueLabel.SetActive(false);
                break;
        }
    }
    private void _ShowModel(Equipment equip)
    {
        //显示模型
        PlayerDisplay otherdisplay = new PlayerDisplay(ShowPlayer.byGender, (byte)ShowPlayer.byOccupation, ShowPlayer.byHead, ShowPlayer.byStature, ShowPlayer.ModelID, ShowPlayer);

        // The model object is reused between shows and created only when missing or destroyed. It
        // is always reparented under ModelPos at zero position and unit scale.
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
            ModelPos mModelPos = objModel.GetComponent<ModelPos>();
            mModelPos.Occupation = ShowPlayer.byOccupation;
        }
        else
        {
            ModelPos mModelPos = objModel.GetComponent<ModelPos>();
            //清除之前保留的武器信息
            mModelPos.CurWeapon = null;
            mModelPos.Occupation = ShowPlayer.byOccupation;
        }
        // Runs on this component, so it stops if the panel is deactivated before it completes.
        StartCoroutine(UnitySingleton<UIManager>.Instance.ShowUICharacter(equip, otherdisplay, objModel));
    }
    public void SetLightShow(Player iplayer)
    {
        // Does nothing unless a model object with a ModelPos component exists, which _ShowModel
        // sets up just before this is called.
        if (objModel != null)
        {
            ModelPos t_wpos = objModel.GetComponent<ModelPos>();
            if (t_wpos != null)
            {
                StartCoroutine(showcharcaterUI(t_wpos, iplayer));
            }
        }
    }

    IEnumerator showcharcaterUI(ModelPos wpos, Player iplayer)
    {
        // showlight is called half a second after this coroutine starts.
        yield return new WaitForSeconds(0.5f);
        wpos.showlight(iplayer);
    }

    private void EuqipClick(string name)
    {
        //时装单独处理
        if (name.Equals("Box_Equip_Fashion"))
        {
            Goods goods = ShowPlayer.GetEquipment(13);
            if (null != goods)
            {
                UnitySingleton<UIManager>.Instance.ShowGoodsTips(goods, ShowType.SHOW_OTHER);
            }
            return;
        }

        for (int i = 0; i < 12; i++)
        {
            // The box's position in CheckItem gives the slot: index 0, the helm box, is slot 1.
            if (CheckItem[i].transform.name.Equals(name))
            {
                Goods check = ShowPlayer.GetEquipment(i + 1);
                if (null != check)
                {
                    // The DataManager flags are set only for the duration of the ShowGoodsTips
                    // call and are reset right after it. Setting them afterwards would leave them
                    // pointing at this player.
                    UnitySingleton<DataManager>.Instance.isShowOtherPlayer = true;
                    UnitySingleton<DataManager>.Instance.showplayerid = ShowPlayer;
                    UnitySingleton<UIManager>.Instance.ShowGoodsTips(check, ShowType.SHOW_OTHER);
                    UnitySingleton<DataManager>.Instance.showplayerid = null;
                    UnitySingleton<DataManager>.Instance.isShowOtherPlayer = false;
                }
                break;
            }
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            // Only click events are handled, and every other event type is ignored.
            case EUIEvent.OnUIClick:
                {
                    EuqipClick(name);
                }
                break;
        }
    }
}
