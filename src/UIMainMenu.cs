/*
 * Runs the main menu window, which hosts the character, package, skill, forging, trade, social,
 * shop, auction and quest panels and shows one page at a time. curShow records the open page:
 * ShowbyType hides the old page through hideOpenUI, records the new type and then shows its
 * panels, and HideByType reverses a page and sets curShow back to UINULL. IsShow is a separate
 * flag that keeps Show and Hide from running base logic twice. Init must run first, because
 * InitCompnet looks up every panel except the quest panel, which ShowUIDyn creates from a prefab
 * the first time it is needed. Most other public methods just forward data or requests to the
 * child panel that owns them.
 */
using com.game;
using com.game.proto;
using UnityEngine;

public class UIMainMenu : UIWindow
{
    /// <summary>
    /// Child panels found once in InitCompnet. uiQuest is not among them: it stays null until
    /// ShowUIDyn builds it.
    /// </summary>
    private UICharacter uiCharacter;
    private UIPackage uiPackage;
    private UISkillPanel uiSkillPanel;
    private UIQuest uiQuest;
    private UISocial uiSocial;
    private UIShop uiShop;
    private UITrade uiTrade;
    private UIAuction uiAuction;
    private UIAuctionSell uiAuctionSell;

    public UIMainMenu()
    {

    }

    public UI_Forging uiForging;

    private Transform myTrans;

    /// <summary>
    /// The page currently open. UINULL means no page; HideByType sets it to UINULL and hideOpenUI
    /// sets it to the new page.
    /// </summary>
    private MainMenuType curShow;
    /// <summary>
    /// Tracked apart from base showWindow so that repeated Show or Hide calls are ignored.
    /// </summary>
    bool IsShow = false;

    /// <summary>
    /// Container of the way-finding rows under the character panel's Prestige node; its children
    /// are switched off when the menu closes.
    /// </summary>
    GameObject GrideNpcGroup;
    /// <summary>
    /// Must be called before any method that touches the child panels, because their fields are
    /// null until InitCompnet has run.
    /// </summary>
    public void Init()
    {
        this.InitCompnet();
    }

    /// <summary>
    /// Opens the character page only when no page is recorded. Hide clears curShow, so every reopen
    /// after a normal Hide lands on the character page.
    /// </summary>
    public override void Show()
    {
        if (IsShow == true)
            return;

        IsShow = true;

        base.Show();
        if (curShow == MainMenuType.UINULL)
            this.ShowbyType(MainMenuType.UICHARACTER);
    }

    /// <summary>
    /// Same guard as Show, but opens the requested page instead; passing UINULL shows the window
    /// with no page.
    /// </summary>
    public void showmianonlick(MainMenuType usetype)
    {
        if (IsShow == true)
            return;
        IsShow = true;
        base.Show();
        if (usetype != MainMenuType.UINULL)
            this.ShowbyType(usetype);
    }


    /// <summary>
    /// When the menu is not marked as shown, only base.Hide runs, skipping page teardown and the
    /// shared-selection cancel in UIManager.
    /// </summary>
    public override void Hide()
    {
        if (!IsShow)
        {
            base.Hide();
            return;
        }
        IsShow = false;
        HideByType(curShow);
        UnitySingleton<UIManager>.Instance.CancelPublicChoose();
        base.Hide();

    }

    private bool bInit = false;
    /// <summary>
    /// bInit makes the child lookups run once. curShow starts at UINULL, and the forging and both
    /// auction panels start inactive until a page shows them.
    /// </summary>
    private void InitCompnet()
    {
        if (bInit == false)
        {
            bInit = true;

            this.myTrans = base.transform;
            this.uiCharacter = myTrans.FindChild("UI_01Character").GetComponent<UICharacter>();
            pres = uiCharacter.transform.FindChild("Prestige").GetComponent<PresgiteManager>();
            this.uiCharacter.Init();

            this.uiPackage = myTrans.FindChild("UI_Package").GetComponent<UIPackage>();
            this.uiPackage.Init();
            this.uiSkillPanel = myTrans.FindChild("UI_06Skill").GetComponent<UISkillPanel>();
            this.uiForging = myTrans.FindChild("UI_05EquipForge").GetComponent<UI_Forging>();
            this.uiTrade = myTrans.FindChild("UI_TradeUnion").GetComponent<UITrade>();
            this.uiSocial = myTrans.FindChild("UI_04Social").GetComponent<UISocial>();
            this.curShow = MainMenuType.UINULL;
            this.uiShop = myTrans.FindChild("UIShop").GetComponent<UIShop>();
            this.uiForging.gameObject.SetActive(false);
            this.uiAuction = myTrans.FindChild("UI_Auction").GetComponent<UIAuction>();
            this.uiAuction.gameObject.SetActive(false);

            this.uiAuctionSell = myTrans.FindChild("UIAuctionSell").GetComponent<UIAuctionSell>();
            this.uiAuctionSell.gameObject.SetActive(false);

            GrideNpcGroup = uiCharacter.transform.FindChild("Prestige/WayFind/WayPanel/GridTable").gameObject;

        }
    }

    /// <summary>
    /// Does nothing while this window's showWindow is false. curShow is not changed, so later page
    /// switches do not hide the auction panel through HideByType.
    /// </summary>
    public void ShowAuction()
    {
        if (this.showWindow)
        {
            this.uiAuction.Show();
        }
    }

    public void ShowAuctionSell()
    {
        if (this.showWindow)
        {
            this.uiAuctionSell.Show();
        }
    }

    /// <summary>
    /// Returns null while the menu is hidden, so callers must check the result.
    /// </summary>
    public UIAuctionSell GetUIAuctionSell()
    {
        if (this.showWindow && this.uiAuctionSell != null)
        {
            return this.uiAuctionSell;
        }
        return null;
    }

    public UIAuction GetUIAuction()
    {
        if (this.showWindow && this.uiAuction != null)
        {
            return this.uiAuction;
        }
        return null;
    }

    /// <summary>
    /// Switches to the strengthen page and then passes the upgrade info to the forging panel, only
    /// while the menu is visible.
    /// </summary>
    public void ShowStrenth(ResStrengthenUpInfoMessage goods)
    {
        if (this.showWindow)
        {
            this.ShowbyType(MainMenuType.UIGRADE);
            this.uiForging.SetGoodUpInfo(goods);
        }
    }

    public void CreateNotice(EquipmentUpType i)
    {
        if (this.showWindow)
            uiForging.CreateNotice(i);
    }

    /// <summary>
    /// Picks the shop page from the currency of the first payment of the first item. For example, a
    /// cost of Exploit opens ExploitShop, and any currency not listed falls back to UISHOP. An
    /// empty goods list, or a first item with no payments, returns before anything is shown. Open
    /// runs even when ShowbyType refuses because that page is already current, so repeated messages
    /// refresh the open shop.
    /// </summary>
    public void ShowShopUI(ResShopDataMessage msg)
    {
        if (this.uiShop != null)
        {
            if (msg.goodsList.Count == 0)
                return;

            if (msg.goodsList.Count > 0 && msg.goodsList[0].payment.Count == 0)
                return;

            if (msg.goodsList[0].payment[0].cost == MoneyType.Contribute)
            {
                this.ShowbyType(MainMenuType.UIGuildShop);
            }
            else if (msg.goodsList[0].payment[0].cost == MoneyType.Essence1 )
            {
                this.ShowbyType(MainMenuType.UIEssence);
            }
            else if (msg.goodsList[0].payment[0].cost == MoneyType.Exploit)
            {
                this.ShowbyType(MainMenuType.ExploitShop);
            }
            else if (msg.goodsList[0].payment[0].cost == MoneyType.TowerIntegral)
            {
                this.ShowbyType(MainMenuType.IntegralShop);
            }
            else if (msg.goodsList[0].payment[0].cost == MoneyType.HonorValue)
            {
                this.ShowbyType(MainMenuType.Honor);
            }
            else if (msg.goodsList[0].payment[0].cost == MoneyType.LuckyStar)
            {
                this.ShowbyType(MainMenuType.LuckyStar);
            }
            else  if (msg.goodsList[0].payment[0].cost == MoneyType.MagicStone)
            {
                this.ShowbyType(MainMenuType.MagicStone);
            }
            else
            {
                this.ShowbyType(MainMenuType.UISHOP);
            }
            this.uiShop.Open(msg);
        }
    }

    public void HideSell(bool bShow)
    {
        if (this.uiShop != null)
        {
            this.uiShop.HideSell(bShow);
        }
    }

    /// <summary>
    /// Hides the current page, which sets curShow to UINULL, then records the new type and hides
    /// the package. Pages that need the package call ShowInType again after this, which is why
    /// every ShowbyType case calls this before showing its own panels.
    /// </summary>
    private void hideOpenUI(MainMenuType type)
    {
        if (this.curShow != MainMenuType.UINULL)
            this.HideByType(this.curShow);
        this.curShow = type;
        this.uiPackage.Hide();
    }

    public MainMenuType GetCurShowUI()
    {
        return curShow;
    }

    /// <summary>
    /// Shows the window without choosing a page, unlike Show, which would open the character page
    /// when none is recorded.
    /// </summary>
    private void ShowThis()
    {
        if (!IsShow)
        {
            IsShow = true;

            base.Show();
        }
    }

    public void ShowSkillInType(int type)
    {
        this.ShowbyType(MainMenuType.UISKILL);
        this.uiSkillPanel.ShowSkillByType(type);
    }

    public void SetStrenghCheck(long gID)
    {
        this.uiPackage.SetStrenghCheck(gID);
    }

    public void SetStrenghCheck()
    {
        this.uiPackage.SetStrenghCheck();
    }

    public void ShowPage(int page)
    {
        this.uiPackage.ShowPage(page);
    }

    /// <summary>
    /// Slot 10 also refreshes the character model after equipping.
    /// </summary>
    public void EquipEquipment(int pos)
    {
        this.uiCharacter.EquipEquipment(pos);
        if (pos == 10)
        {
            this.uiCharacter.UpdeateModelShow();
        }

    }

    /// <summary>
    /// Acts only for slot 10 and only while the character panel is visible; every other call is
    /// ignored.
    /// </summary>
    public void UnEquipEquipment(int pos)
    {
        if (this.uiCharacter.showWindow)
        {
            if (pos == 10)
            {
                this.uiCharacter.UnEquipEquipment();
            }
        }
    }

    public void ChangeGoods(Goods goods, int type)
    {
        this.uiPackage.ChangeGoods(goods, type);
    }

    public void CloseCheckEffect()
    {
        this.uiPackage.CloseCheckEffect();
    }

    public void UpShowData()
    {
        if (uiPackage.isShow)
        {
            this.uiPackage.UpShowData();
        }
    }

    public void UpTradeData()
    {
        this.uiPackage.UpTradeData();
    }

    public void AddCDTime(int Cdtype, string IDType, long usetime)
    {
        this.uiPackage.AddCDTime(Cdtype, IDType, usetime);
    }

    /// <summary>
    /// Bar and stat refreshes are skipped while the menu is hidden; the panels are expected to read
    /// current values when shown again.
    /// </summary>
    public void UpdateMpBar()
    {
        if (!IsShow)
            return;

        this.uiCharacter.UpdateMpBar();
    }

    public void UpdateHpBar()
    {
        if (!IsShow)
            return;

        this.uiCharacter.UpdateHpBar();
    }

    /// <summary>
    /// Also skipped while the skill panel itself is hidden.
    /// </summary>
    public void UpdateSkillShow(int sId)
    {
        if (!IsShow || !this.uiSkillPanel.IsShow)
            return;
        this.uiSkillPanel.UpdateSkillShow(sId);
    }

    public void UpdateAllSkillEquipState()
    {
        if (!IsShow || !this.uiSkillPanel.IsShow)
            return;
        this.uiSkillPanel.UpdateAllSkillEquip();
    }

    public void UpChaerInfo()
    {
        if (!IsShow)
            return;
        this.uiCharacter.UpdataBase();
    }

    public void HideUICharacterTradeBless()
    {
        if (!IsShow)
            return;
        this.uiCharacter.HideTradeBless();
    }

    /// <summary>
    /// uiQuest is only assigned by ShowUIDyn, so the quest page must have been opened at least once
    /// before this is called.
    /// </summary>
    public void ShowQusetDetail(Quest quest)
    {
        this.uiQuest.ShowDetail(quest);
    }

    /// <summary>
    /// HideByType does nothing unless trade is the current page; the whole menu closes in either
    /// case.
    /// </summary>
    public void HideGuild()
    {
        this.HideByType(MainMenuType.UITRADE);
        this.Hide();
    }

    /// <summary>
    /// Does nothing unless type is the current page. Types that share a panel are grouped, so
    /// UITITLE hides the character panel and package just like UICHARACTER. Types with an empty
    /// case still clear curShow.
    /// </summary>
    private void HideByType(MainMenuType type)
    {
        if (this.curShow != type)
            return;
        switch (type)
        {
            case MainMenuType.UICHARACTER:
            case MainMenuType.UITITLE:
                this.uiCharacter.Hide();
                this.uiPackage.Hide();
                break;
            case MainMenuType.UIASTROLOGY:
                break;
            case MainMenuType.UISKILL:
                this.uiSkillPanel.Hide();
                break;
            case MainMenuType.UIQUEST:
                this.uiQuest.Hide();
                break;
            case MainMenuType.UISOCIAL:
                this.uiSocial.Hide();
                break;
            case MainMenuType.UIKAGE:
                this.uiCharacter.Hide();
                this.uiPackage.Hide();
                break;
            case MainMenuType.UIFORGE:
            case MainMenuType.UIREFINE:
            case MainMenuType.UIINLAY:
            case MainMenuType.UICOMPOSE:
            case MainMenuType.UIGRADE:
                this.uiForging.Hide();
                this.uiPackage.Hide();
                break;
            case MainMenuType.UICOMPOSITE:
                break;
            case MainMenuType.UIOPTION:
                break;
            case MainMenuType.UISHOP:
            case MainMenuType.UIGuildShop:
            case MainMenuType.UIEssence:
            case MainMenuType.IntegralShop:
            case MainMenuType.ExploitShop:
            case MainMenuType.Honor:
            case MainMenuType.LuckyStar:
            case MainMenuType.MagicStone:
                this.uiShop.Hide();
                break;
            case MainMenuType.UISTORAGE:
                this.uiCharacter.Hide();
                break;
            case MainMenuType.UITRADE:
            case MainMenuType.TradeJoinWar:
                this.uiTrade.Hide();
                break;
            case MainMenuType.Auction:
                this.uiAuction.Hide();
                this.uiAuctionSell.Hide();
                break;
        }
        this.curShow = MainMenuType.UINULL;
    }

    /// <summary>
    /// Only click events are handled; every other event is ignored.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                this.onClick(name);
                break;
        }
    }

    public UI_Forging GetUIForgin()
    {
        return uiForging;
    }

    public UISocial GetUISocial()
    {
        return uiSocial;
    }

    void HidePresiWayBtn()
    {
        for (int i = 0; i < GrideNpcGroup.transform.childCount; i++)
        {
            GrideNpcGroup.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Button names map to pages. Unknown names are ignored, and the close button first switches
    /// off the way-finding rows.
    /// </summary>
    private void onClick(string name)
    {
        switch (name)
        {
            case "Btn_CloseMenu":
                HidePresiWayBtn();
                this.Hide();
                break;
            case "Check_Skill":
                this.ShowbyType(MainMenuType.UISKILL);
                break;
            case "Check_Character":
                this.ShowbyType(MainMenuType.UICHARACTER);
                break;
            case "Check_Task":
                this.ShowbyType(MainMenuType.UIQUEST);
                break;
            case "Check_Forge":
                this.ShowbyType(MainMenuType.UIGRADE);
                break;
            case "Check_Social":
                this.ShowbyType(MainMenuType.UISOCIAL);
                break;
            case "Check_Pet":
                this.ShowbyType(MainMenuType.UIPET);
                break;
            case "Check_Shop":
                this.ShowbyType(MainMenuType.UIINLAY);
                break;
            case "Check_Trade":
                this.ShowbyType(MainMenuType.UITRADE);
                break;
        }
    }

    private void checkCurUI()
    {
        switch (this.curShow)
        {
            case MainMenuType.UICHARACTER:
            case MainMenuType.UIGRADE:
            case MainMenuType.UIQUEST:
            case MainMenuType.UISKILL:
            case MainMenuType.UISOCIAL:

            case MainMenuType.UIINLAY:
            case MainMenuType.UICOMPOSE:
            case MainMenuType.UIPET:
            case MainMenuType.UITRANSFORM:
            case MainMenuType.UITRADE:
                break;
        }
    }

    public void ShowPackage(MenuLeftType type)
    {
        this.uiPackage.ShowInType(type);
    }

    public void ShowTradeShop()
    {
        if (uiPackage != null)
        {
            uiPackage.ShowShopNumber();
        }
    }

    public UIPackage GetPackage()
    {
        return this.uiPackage;
    }


    public void HidePackage()
    {
        this.uiPackage.Hide();
    }

    //商店用
    public bool AddSellGoods(Goods goods)
    {
        if (this.uiShop != null)
        {
            return this.uiShop.AddSellGoods(goods);
        }
        return false;
    }

    public void UpDateGoodsNum(long goodsid, int num)
    {
        if (this.uiShop != null)
        {
            this.uiShop.UpDateGoodsNum(goodsid, num);
        }
    }

    public void SellClear()
    {
        if (this.uiShop != null)
        {
            this.uiShop.SellClear();
        }
    }

    public void RefreshGoodsNum(uint goodsindex, int num)
    {
        if (this.uiShop != null)
        {
            this.uiShop.RefreshGoodsNum(goodsindex, num);
        }
    }

    /// <summary>
    /// Unlike the index overload, this applies only while the shop panel is visible.
    /// </summary>
    public void RefreshGoodsNum(System.Collections.Generic.List<ShopGoodsData> goodlist)
    {
        if (this.uiShop != null && this.uiShop.showWindow)
        {
            this.uiShop.ChangeGoodsByBuy(goodlist);
        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.UIMainMenu;
    }

    /// <summary>
    /// Storage messages go to the character panel, because the storage page is shown inside it (see
    /// the UISTORAGE case in ShowbyType).
    /// </summary>
    public void StorageAdd(ResAddBackpackMessage cmd)
    {
        if (uiCharacter != null)
        {
            uiCharacter.Storageadd(cmd);
        }
    }

    public void StorageRemove(ResRemoveBackpackMessage cmd)
    {
        if (uiCharacter != null)
        {
            uiCharacter.StorageRemove(cmd);
        }
    }

    public void StorageChangeNumber(AmountChanged cmd)
    {
        if (uiCharacter != null)
        {
            uiCharacter.StorageChangeNumber(cmd);
        }
    }

    public void StorageUnlockBox(ResUnlockBoxMessage cmd)
    {
        if (uiCharacter != null)
        {
            uiCharacter.StorageUnlockBox(cmd);
        }
    }

    public void StorageUnlockBoxSucess(ResUnlockBoxSucessMessage cmd)
    {
        if (uiCharacter != null)
        {
            uiCharacter.StorageUnlockBoxSucess(cmd);
        }
    }

    public UITradeManage GetTradeManage()
    {
        return this.uiTrade.GetTradeManage();
    }

    public UITradeList GetTradeList()
    {
        return this.uiTrade.GetTradeList();
    }

    public UITrade GetTrade()
    {
        return this.uiTrade;
    }

    public void UpdateTradeDeedForGod()
    {
        this.uiTrade.UpdateTradeDeedForGod();
    }

    /// <summary>
    /// hideOpenUI hides the current page but records the same type again, so curShow is unchanged
    /// afterwards. A following ShowbyType for that type therefore returns false, except for
    /// storage.
    /// </summary>
    public void HideCurPanel()
    {
        hideOpenUI(curShow);
    }


    /// <summary>
	/// 魔方返回信息
	/// </summary>
	/// <param name="cmd"></param>
	public void MagicCubeMsg(CmdInfo cmd)
    {
        if (uiForging != null)
        {
            this.uiForging.OnUIMsg(cmd);
        }
    }

    public void PutInGoods(Goods goods, int type)
    {
        if (uiForging != null)
        {
            this.uiForging.PutInGoods(goods, type);
        }
    }

    public UIReslove GetReslove()
    {
        if (uiForging != null)
        {
            return this.uiForging.GetReslove();
        }
        return null;
    }

    public void ChangeToForging(MenuLeftType menutype)
    {
    }

    public void PutOutGoods(int type)
    {
        if (uiForging != null)
        {
            this.uiForging.PutOutGoods(type);
        }
    }

    /// <summary>
    /// Returns 0 when the forging or inlay panel is missing.
    /// </summary>
    public long GetInlayGoodsID()
    {
        if (this.uiForging != null && this.uiForging.uiInlay != null)
        {
            return this.uiForging.uiInlay.GetEquipID();
        }
        return 0;
    }

    /// <summary>
    /// Unlike GetInlayGoodsID and GetChoseIndex, these two calls assume the forging and inlay
    /// panels both exist.
    /// </summary>
    public int GetEmptyHole(int i)
    {
        return this.uiForging.uiInlay.GetEmptyHole(i);
    }

    public bool CheckSameStone(int i)
    {
        return this.uiForging.uiInlay.CheckSameStone(i);
    }

    /// <summary>
    /// Returns -1 when no forging or inlay panel exists to report a choice.
    /// </summary>
    public int GetChoseIndex()
    {
        if (this.uiForging != null && this.uiForging.uiInlay != null)
        {
            return this.uiForging.uiInlay.GetChoseIndex();
        }
        return -1;
    }

    /// <summary>
    /// Sends an empty backpack-list request, serialized with its own msgID as the message number.
    /// </summary>
    private void SendPackageAsk()
    {
        ReqBackpackListMessage msg = new ReqBackpackListMessage();
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqBackpackListMessage>(msg, (int)msg.msgID));
    }

    /// <summary>
    /// Returns false when the type is already current (storage is exempt, so it can be reopened to
    /// refresh) or when a forging function is not yet unlocked. Every other type returns true,
    /// including types with empty cases, which change nothing.
    /// </summary>
    public bool ShowbyType(MainMenuType type)
    {
        if (this.curShow == type && curShow != MainMenuType.UISTORAGE)
            return false;

        switch (type)
        {
            // The shop is hidden explicitly here as well; the package is then laid out for the
            // character page.
            case MainMenuType.UICHARACTER:
                this.ShowThis();
                this.hideOpenUI(type);
                this.uiCharacter.Show();
                this.uiCharacter.InitMainUI(this);
                this.uiShop.Hide();
                this.uiPackage.ShowInType(MenuLeftType.UICHARACTER);
                break;
            case MainMenuType.UIASTROLOGY:
                break;
            case MainMenuType.UISKILL:
                this.hideOpenUI(type);
                this.uiSkillPanel.Show();
                this.ShowThis();
                break;
            case MainMenuType.Auction:
                this.hideOpenUI(type);
                this.uiAuction.Show();
                this.ShowThis();
                break;
            case MainMenuType.UIQUEST:
                this.ShowThis();
                this.hideOpenUI(type);
                ShowUIDyn();
                break;
            case MainMenuType.UISOCIAL:
                this.hideOpenUI(type);
                this.uiSocial.Show();
                this.ShowThis();
                break;
            case MainMenuType.UIFORGE:
                this.ShowThis();
                this.hideOpenUI(type);
                this.uiForging.ShowMake();
                break;
            case MainMenuType.UICOMPOSITE:
                break;
            case MainMenuType.UIOPTION:
                break;
            case MainMenuType.UISHOP:
                this.hideOpenUI(type);
                this.uiShop.Show();
                this.uiPackage.ShowInType(MenuLeftType.UISHOP);
                this.ShowThis();
                break;
            case MainMenuType.UIGuildShop:
                this.hideOpenUI(type);
                this.uiShop.Show();
                this.uiPackage.ShowInType(MenuLeftType.GuildShop);
                this.ShowThis();
                break;
            case MainMenuType.UISTORAGE:
                this.hideOpenUI(type);
                this.ShowThis();
                this.uiCharacter.Show();
                this.uiCharacter.InitMainUI(this);
                this.uiCharacter.ShowUIStorage();
                this.uiPackage.ShowInType(MenuLeftType.UISTORAGE);
                break;
            case MainMenuType.UIEssence:
                this.hideOpenUI(type);
                this.uiShop.Show();
                this.uiPackage.ShowInType(MenuLeftType.UIEssence);
                this.ShowThis();
                break;
            case MainMenuType.IntegralShop:
                this.hideOpenUI(type);
                this.uiShop.Show();
                this.uiPackage.ShowInType(MenuLeftType.UIIntegralShop);
                this.ShowThis();
                break;
            case MainMenuType.ExploitShop:
                this.hideOpenUI(type);
                this.uiShop.Show();
                this.uiPackage.ShowInType(MenuLeftType.ExploitShop);
                this.ShowThis();
                break;
            // Gated by DataManager's function unlocks. On refusal curShow and the panels stay
            // unchanged and false is returned. This page shows the package through UIManager
            // rather than uiPackage.
            case MainMenuType.UIGRADE:
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(FunctionOpen.FunctionType.Strengthen))
                {
                    this.ShowThis();
                    this.hideOpenUI(type);
                    this.uiForging.Show();
                    this.uiForging.Strengthen();
                    UnitySingleton<UIManager>.Instance.ShowPackage(MenuLeftType.UISTRENGHTHEN);
                }
                else
                {
                    checkCurUI();
                    return false;
                }
                break;
            case MainMenuType.UIREFINE:
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(FunctionOpen.FunctionType.Refine))
                {
                    this.ShowThis();
                    this.hideOpenUI(type);
                    this.uiForging.Show();
                    this.uiForging.ShowRefine();
                }
                else
                {
                    checkCurUI();
                    return false;
                }
                break;
            case MainMenuType.UIINLAY:
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(FunctionOpen.FunctionType.Inlay))
                {
                    this.ShowThis();
                    this.hideOpenUI(type);
                    this.uiForging.Show();
                    this.uiForging.ShowUIInaly();
                }
                else
                {
                    checkCurUI();
                    return false;
                }
                break;
            case MainMenuType.UICOMPOSE:
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(FunctionOpen.FunctionType.Compose))
                {
                    this.ShowThis();
                    this.hideOpenUI(type);
                    this.uiForging.Show();
                    this.uiForging.ShowUICompose();
                }
                else
                {
                    checkCurUI();
                    return false;
                }
                break;
            case MainMenuType.UITRADE:
                this.ShowThis();
                this.hideOpenUI(type);
                this.uiTrade.Show();
                break;
            case MainMenuType.TradeJoinWar:
                this.ShowThis();
                this.hideOpenUI(type);
                this.uiTrade.showTradeJoinWar();
                break;
            case MainMenuType.UIMount:
                break;
            case MainMenuType.Honor:
                this.hideOpenUI(type);
                this.uiShop.Show();
                this.uiPackage.ShowInType(MenuLeftType.Honor);
                this.ShowThis();
                break;
            case MainMenuType.LuckyStar:
                this.hideOpenUI(type);
                this.uiShop.Show();
                this.uiPackage.ShowInType(MenuLeftType.LuckyStar);
                this.ShowThis();
                break;
            case MainMenuType.MagicStone:
                this.hideOpenUI(type);
                this.uiShop.Show();
                this.uiPackage.ShowInType(MenuLeftType.MagicStone);
                this.ShowThis();
                break;
        }

        return true;
    }

    /// <summary>
    /// Builds the quest panel from its prefab on first use and reuses it afterwards.
    /// </summary>
    private void ShowUIDyn()
    {
        if (myTrans == null)
        {
            myTrans = base.transform;
        }

        if (uiQuest == null)
        {
            GameObject _objui08 = (GameObject)Object.Instantiate(Resources.Load("NewUI/Anchor(Center)/MainMenu/UI_08TaskLog"));
            _objui08.name = "UI_08TaskLog";
            Vector3 ResTPos = _objui08.transform.localPosition;

            Helper.LogError("pos::" + ResTPos);
            // Assigning transform.parent keeps the world position by default and so changes the
            // local values, which is why the prefab's local position is saved first and restored,
            // and the scale is reset to one.
            _objui08.transform.parent = myTrans;
            _objui08.transform.localScale = Vector3.one;
            _objui08.transform.localPosition = ResTPos;
            uiQuest = _objui08.transform.GetComponent<UIQuest>();
            uiQuest.Init();
            uiQuest.Show();
        }
        else
        {
            uiQuest.Show();
        }
    }

    /// <summary>
    /// Skipped when the quest panel has not been built yet or is hidden.
    /// </summary>
    public void ReShowQuest()
    {
        if (uiQuest != null && uiQuest.showWindow)
        {
            uiQuest.ReShowQuest();
        }
    }

    /// <summary>
    /// Returns null when the character panel has not been found yet.
    /// </summary>
    public UILevelLimit GetLevelLimit()
    {
        if (this.uiCharacter != null)
        {
            return this.uiCharacter.GetLevelLimit();
        }
        return null;
    }

    public void UpdataFight(int fight)
    {
        if (uiCharacter.showWindow)
            uiCharacter.UpdataFight(fight);
    }

    public void UpdeateModelShow()
    {
        if (this.uiCharacter != null && this.uiCharacter.showWindow)
        {
            this.uiCharacter.UpdeateModelShow();
        }
    }

    public UICharacter GetUICharacter()
    {
        return uiCharacter;
    }



    PresgiteManager pres;
}
