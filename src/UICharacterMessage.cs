/*
 * Shows the main player's character sheet. InItCompent (or Init) looks up every label, slider,
 * toggle and drag handle once by path, and must run before Show, which dereferences headui. Show
 * caches the main player in Role, resets the shared PlayerManager page counters, marks the window
 * shown and lets InitShow copy base stats, battle attributes, title, guild and experience into the
 * labels. ShowPage and the two UIDragItem handles move AttributePancel sideways in steps of
 * movevalue, and Update keeps the two page toggles matched to PlayerManager.CurPage every frame.
 */
using UnityEngine;

public class UICharacterMessage : UIWindow
{
    UILabel Label_Hit;
    UILabel Label_Dodge;
    UILabel Label_Crit;
    UILabel Label_Toughness;
    UILabel Label_PhyPierce;
    UILabel Label_MagPierce;
    UILabel Label_PhyDecrease;
    UILabel Label_MagDecrease;
    UILabel Label_PhyHitRebound;
    UILabel Label_MagHitRebound;
    UILabel Label_CritPower;
    UILabel Label_MoveSpeed;
    UILabel Label_Flag;
    UILabel Label_Credit;
    UILabel Label_pEssence;
    UILabel Label_Exploit;
    UILabel Label_Levelup;
    UILabel Label_Trade;
    UILabel Label_TradeValue;
    /// <summary>
    /// Main player cached by Show; InitShow reads it only once isshow is true, which Show sets
    /// after assigning it.
    /// </summary>
    private Player Role;
    UILabel Label_name;
    UILabel Label_occupation;
    UILabel Label_Race;
    UILabel Label_level;
    public UILabel Label_hp;
    public UILabel Label_mp;
    UILabel Label_phyatk;
    UILabel Label_magatk;
    UILabel Label_phydef;
    UILabel Label_magdef;
    UILabel Label_exp;
    UILabel Label_fightvalue;
    UISlider HpSlider;
    UISlider MpSlider;
    UISlider ExpSlider;
    Transform AttributePancel;
    SpringPosition AttributeSpring;
    /// <summary>
    /// One toggle per page, chosen by zero-based page index in ShowPage and Update; a page index of
    /// 2 or more has no toggle.
    /// </summary>
    UIToggle[] check = new UIToggle[2];
    UIDragItem left;
    UIDragItem right;
    /// <summary>
    /// Horizontal step between pages: 1-based page n sits at x = 450 * (n - 1), so page 1 at 0 and
    /// page 2 at 450; both drag handles get the same step.
    /// </summary>
    private float movevalue = 450.0f;

    /// <summary>
    /// Makes InItCompent do its lookups and drag-handle setup only on the first call.
    /// </summary>
    bool bInit = false;
    UISprite headui;
    /// <summary>
    /// Resolves each widget by its hierarchy path; a path that finds nothing makes the following
    /// GetComponent call throw, so the paths must match the window's hierarchy.
    /// </summary>
    public void InItCompent()
    {
        if (bInit == false)
        {
            bInit = true;

            AttributePancel = transform.FindChild("pancel/AttributePancel");
            AttributeSpring = AttributePancel.GetComponent<SpringPosition>();

            Label_name = transform.FindChild("pancel/AttributePancel/Base/name/Label_Name").GetComponent<UILabel>();
            Label_level = transform.FindChild("pancel/AttributePancel/Base/level/Label_Lv").GetComponent<UILabel>();
            Label_Levelup = transform.Find("pancel/AttributePancel/Base/lvup/Label_Lvup").GetComponent<UILabel>();
            Label_Race = transform.FindChild("pancel/AttributePancel/Base/race/Label_Race").GetComponent<UILabel>();
            Label_occupation = transform.FindChild("pancel/AttributePancel/Base/fight/Label_Profession").GetComponent<UILabel>();
            Label_Trade = transform.Find("pancel/AttributePancel/Base/trade/Label_trade").GetComponent<UILabel>();
            Label_hp = transform.FindChild("pancel/AttributePancel/Base/hp/Label_Health").GetComponent<UILabel>();
            Label_mp = transform.FindChild("pancel/AttributePancel/Base/mama/Label_Mana").GetComponent<UILabel>();
            Label_exp = transform.FindChild("pancel/AttributePancel/Base/exp/Label_Exp").GetComponent<UILabel>();
            Label_Flag = transform.Find("pancel/AttributePancel/Base/Credit/Label_Camp").GetComponent<UILabel>();
            HpSlider = transform.Find("pancel/AttributePancel/Base/hp/HpSlider").GetComponent<UISlider>();
            MpSlider = transform.Find("pancel/AttributePancel/Base/mama/MpSlider").GetComponent<UISlider>();
            ExpSlider = transform.Find("pancel/AttributePancel/Base/exp/ExpSlider").GetComponent<UISlider>();

            Label_Hit = transform.Find("pancel/AttributePancel/Fight/arrange1/01_Atr_Hit/Label_Camp").GetComponent<UILabel>();
            Label_Dodge = transform.Find("pancel/AttributePancel/Fight/arrange1/02_Atr_Dodge/Label_Camp").GetComponent<UILabel>();
            Label_Crit = transform.Find("pancel/AttributePancel/Fight/arrange2/03_Atr_Crit/Label_Camp").GetComponent<UILabel>();
            Label_Toughness = transform.Find("pancel/AttributePancel/Fight/arrange2/04_Atr_Toughness/Label_Camp").GetComponent<UILabel>();
            Label_PhyPierce = transform.Find("pancel/AttributePancel/Fight/arrange3/05_Atr_PhyPierce/Label_Camp").GetComponent<UILabel>();
            Label_MagPierce = transform.Find("pancel/AttributePancel/Fight/arrange3/06_Atr_MagPierce/Label_Camp").GetComponent<UILabel>();
            Label_CritPower = transform.Find("pancel/AttributePancel/Fight/arrange4/11_Atr_Crit/Label_Camp").GetComponent<UILabel>();
            Label_MoveSpeed = transform.Find("pancel/AttributePancel/Fight/arrange4/12_Atr_MoveSpeed/Label_Camp").GetComponent<UILabel>();
            Label_PhyDecrease = transform.Find("pancel/AttributePancel/Fight/arrange5/07_Atr_PhyDecrease/Label_Camp").GetComponent<UILabel>();
            Label_MagDecrease = transform.Find("pancel/AttributePancel/Fight/arrange5/08_Atr_MagDecrease/Label_Camp").GetComponent<UILabel>();
            Label_PhyHitRebound = transform.Find("pancel/AttributePancel/Fight/arrange6/09_Atr_PhyHitRebound/Label_Camp").GetComponent<UILabel>();
            Label_MagHitRebound = transform.Find("pancel/AttributePancel/Fight/arrange6/10_Atr_MagHitRebound/Label_Camp").GetComponent<UILabel>();

            Label_phyatk = transform.FindChild("pancel/AttributePancel/Fight/arrange7/Label_PhyAtk").GetComponent<UILabel>();
            Label_magatk = transform.FindChild("pancel/AttributePancel/Fight/arrange8/Label_MagAtk").GetComponent<UILabel>();
            Label_phydef = transform.FindChild("pancel/AttributePancel/Fight/arrange9/Label_PhyDef").GetComponent<UILabel>();
            Label_magdef = transform.FindChild("pancel/AttributePancel/Fight/arrange10/Label_MagDef").GetComponent<UILabel>();

            // Base and Fight get identical drag settings and the same AttributePancel passed to
            // SetSpring, so dragging either panel works against the same panel and page step.
            left = transform.FindChild("pancel/AttributePancel/Base").GetComponent<UIDragItem>();
            left.type = 2;
            left.MoveValue = movevalue;
            left.SetSpring(AttributePancel);

            right = transform.FindChild("pancel/AttributePancel/Fight").GetComponent<UIDragItem>();
            right.type = 2;
            right.SetSpring(AttributePancel);
            right.MoveValue = movevalue;

            check[0] = transform.FindChild("bg/01_Checkbox").GetComponent<UIToggle>();
            check[1] = transform.FindChild("bg/02_Checkbox").GetComponent<UIToggle>();

            // Header sprite whose name Show replaces with the head icon for the player's
            // occupation.
            headui = transform.FindChild("pancel/AttributePancel/Base/Title/bg").GetComponent<UISprite>();
        }
    }

    /// <summary>
    /// True between Show and Hide; any InitShow call made while it is false returns without
    /// touching the labels.
    /// </summary>
    bool isshow = false;
    public bool IsShow()
    {
        return isshow;
    }

	/// <summary>
	/// Forwards to InItCompent; it must run before the first Show.
	/// </summary>
	public void Init(){
		InItCompent ();
	}

    public override void Show()
    {
        base.Show();

        Role = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        headui.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation);
        // Resets the shared page counters so the sheet opens on page index 0; Update reads CurPage
        // back every frame to pick the toggle.
        UnitySingleton<PlayerManager>.Instance.MaxPage = 1;
        UnitySingleton<PlayerManager>.Instance.CurPage = 0;

        // Must be set before InitShow, which returns early while isshow is false.
        isshow = true;
        InitShow();

        // Page 1 maps to pageindex 0, so the spring target and the position are x = 0 and toggle 0
        // is checked.
        ShowPage(1);

        // Moves the panel to x = 440 and enables the spring, so it slides back to the target x = 0
        // that ShowPage just set; without a spring the panel stays at 0.
        if (AttributeSpring != null)
        {
            AttributePancel.localPosition = new Vector3(440, 0, 0);
            AttributeSpring.enabled = true;
        }
    }

    /// <summary>
    /// Takes a 1-based page number. For index 2, pageindex is 1, so the target and position are x =
    /// 450 and check[1] is turned on. The position is set as well as the target, so the panel moves
    /// even without a spring.
    /// </summary>
    private void ShowPage(int index)
    {
        int pageindex = index - 1;
        if (AttributeSpring != null)
        {
            AttributeSpring.target = new Vector3(movevalue * pageindex, 0, 0);
        }
        AttributePancel.localPosition = new Vector3(movevalue * pageindex, 0, 0);

        if (pageindex < check.Length)
        {
            check[pageindex].value = true;
        }
    }

    void Update()
    {
        // Runs every frame while enabled and re-selects the toggle for CurPage, so the toggles
        // follow page changes made through the shared counter.
        if (UnitySingleton<PlayerManager>.Instance.CurPage < 2)//防止倒双子时出错
        {
            check[UnitySingleton<PlayerManager>.Instance.CurPage].value = true;
        }
    }

    public override void Hide()
    {
        // Cleared before base.Hide, so InitShow calls from here on are ignored.
        isshow = false;
        base.Hide();
    }

    /// <summary>
    /// Rereads Role on every call, so callers can run it again while the window is shown to refresh
    /// the values.
    /// </summary>
    public void InitShow()
    {
        if (!isshow)
        {
            return;
        }

        //--------战斗属性-------------------------------------------------------------------
        Label_Hit.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.HitValueMin, Role.BattleProperty.HitValueMax);

        // Each battle attribute is shown from its min and max pair through ShowAttributeString.
        // Move speed instead passes Role.Speed and Role.SpeedStand to ShowSpeed.
        Label_Dodge.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.DodgeValueMin, Role.BattleProperty.DodgeValueMax);

        Label_CritPower.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.CtPowerValueMin, Role.BattleProperty.CtPowerValueMax);

        Label_MoveSpeed.text = MySingleton<Helper>.Instance.ShowSpeed(Role.Speed, Role.SpeedStand);

        Label_Crit.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.CtValueMin, Role.BattleProperty.CtValueMax);

        Label_Toughness.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.ToughnessMin, Role.BattleProperty.ToughnessMax);

        Label_PhyPierce.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.PhyPenMin, Role.BattleProperty.PhyPenMax);

        Label_MagPierce.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.TenValueMin, Role.BattleProperty.TenValueMax);

        Label_PhyDecrease.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.PhyReduceMin, Role.BattleProperty.PhyReduceMax);

        Label_MagDecrease.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.EleReduceMin, Role.BattleProperty.EleReduceMax);

        Label_PhyHitRebound.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.PhyReboundMin, Role.BattleProperty.PhyReboundMax);

        Label_MagHitRebound.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.EleReboundMin, Role.BattleProperty.EleReboundMax);

        Label_Levelup.text = UnitySingleton<DataManager>.Instance.GetJobString();

        //称号
        TittleInfo title = UnitySingleton<DataManager>.Instance.GetTittleInfo(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().TittleID);
        // When no title is found, Label_Flag keeps the text it already had.
        if (title != null)
        {
            Label_Flag.text = UnitySingleton<DataManager>.Instance.GetString(title.TittleName);
        }

        //--------基本信息-------------------------------------------------------------------
        string occupation = string.Empty;
        string race = string.Empty;

        // Each occupation picks a pair of string-table ids for the profession and race labels; an
        // unlisted occupation leaves both labels empty.
        switch ((EOCCUPATION)Role.byOccupation)
        {
            case EOCCUPATION.OC_BERSERKER:
                occupation = UnitySingleton<DataManager>.Instance.GetString(710126);
                race = UnitySingleton<DataManager>.Instance.GetString(710131);
                break;
            case EOCCUPATION.OC_ASSASSIN:
                occupation = UnitySingleton<DataManager>.Instance.GetString(710127);
                race = UnitySingleton<DataManager>.Instance.GetString(710132);
                break;
            case EOCCUPATION.OC_MAGE:
                occupation = UnitySingleton<DataManager>.Instance.GetString(710128);
                race = UnitySingleton<DataManager>.Instance.GetString(710133);
                break;
            case EOCCUPATION.OC_MADWARRIOR:
                occupation = UnitySingleton<DataManager>.Instance.GetString(710130);
                race = UnitySingleton<DataManager>.Instance.GetString(710135);
                break;
            case EOCCUPATION.OC_SHAMAN:
                occupation = UnitySingleton<DataManager>.Instance.GetString(710129);
                race = UnitySingleton<DataManager>.Instance.GetString(710134);
                break;
        }

        Label_name.text = Role.DisName;
        Label_Race.text = race;
        Label_occupation.text = occupation;
        Label_level.text = Role.byLevel.ToString();
        Label_hp.text = Role.Hp.ToString() + " / " + Role.BattleProperty.MaxHp.ToString();
        Label_mp.text = Role.wMp + " / " + Role.BattleProperty.MaxMp.ToString();
        Label_phyatk.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.PhyMinAtk, Role.BattleProperty.PhyMaxAtk);
        Label_magatk.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.EleMinAtk, Role.BattleProperty.EleMaxAtk);
        Label_phydef.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.ArmorMin, Role.BattleProperty.ArmorMax);
        Label_magdef.text = MySingleton<Helper>.Instance.ShowAttributeString(Role.BattleProperty.ResistMin, Role.BattleProperty.ResistMax);

        #region 经验
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (player != null)
        {
            // When the list has an entry at index TopLevel, the label shows TopLevelValue over
            // that entry's number. With TopLevel 3 and 10 entries, it shows TopLevelValue /
            // list[3].number.
            int count = UnitySingleton<DataManager>.Instance.TopExpManager.PeakednessexpList.Count;
            if (count > player.TopLevel)
            {
                Label_exp.text = player.TopLevelValue.ToString() + " / " + (UnitySingleton<DataManager>.Instance.TopExpManager.PeakednessexpList[player.TopLevel].number).ToString();
            }
            // Checked after the list branch, so TopLevel 0 always ends on ordinary experience. A
            // nonzero TopLevel with no list entry leaves Label_exp unchanged.
            if (player.TopLevel == 0)
            {
                Label_exp.text = Role.GetCurExp().ToString() + " / " + Role.GetNextLvNeedExp().ToString();
            }
        }
        #endregion

        // Multiplying by 1.0f makes the division floating-point, so Hp 300 of MaxHp 1200 gives
        // 0.25 rather than an integer quotient. The slider keeps its old value when the checked
        // maximum is 0.
        if (Role.MaxHP != 0)
        {
            HpSlider.value = (1.0f * Role.Hp) / (1.0f * Role.BattleProperty.MaxHp);
        }

        if (Role.MaxMP != 0)
        {
            MpSlider.value = (1.0f * Role.wMp) / (1.0f * Role.BattleProperty.MaxMp);
        }

        // The experience slider always uses ordinary current and next-level experience, even when
        // the label shows TopLevel values.
        if (Role.GetNextLvNeedExp() != 0)
        {
            ExpSlider.value = (1.0f * Role.GetCurExp()) / (1.0f * Role.GetNextLvNeedExp());
        }

        // The guild name is written only when tradeID is nonzero; otherwise Label_Trade keeps its
        // previous text.
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID != 0)
        {
            Label_Trade.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyName;
        }
    }

    /// <summary>
    /// OnHint and OnClose are matched but do nothing, and every other event is ignored too.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnHint:
                break;
            case EUIEvent.OnClose:
                break;
        }
    }
}
