/*
 * Quantity dialog shared by several item actions, chosen by the type field: 1 uses items, 2 and 3
 * buy from the mall or a shop, 4 and 5 move items into or out of storage, and 6 splits a stack.
 * The public Show methods set up type, the goods and the bound MaxNum. Update then keeps the text
 * input parsed into Curnum within 1..MaxNum every frame, and BtnOk sends the request for the
 * current type. The window sits under a UIGoodsTips parent, which it hides together with itself.
 * Using certain boost items can first raise a confirmation tip whose answer comes back through
 * OnMessageBox.
 */
using com.game.proto;
using System.Collections.Generic;
using UnityEngine;

public class UIUseGoods : UIWindow
{
    private UIInput InNum;

    /// <summary>
    /// Upper bound for the entered count; Update resets any larger value to it.
    /// </summary>
    private int MaxNum;

    /// <summary>
    /// Parsed from InNum by Update, so buttons that only write InNum reach Curnum one frame later.
    /// </summary>
    private int Curnum;

    /// <summary>
    /// Selects the action in BtnOk: 1 use, 2 mall buy, 3 shop buy, 4 store, 5 take out, 6 split.
    /// </summary>
    private int type;

    private UILabel Desclabel;

    private Goods useGoods;

    private GameObject PriceObj;

    private UILabel pricelabel;

    private UISprite priceIcon;

    private MallGoods buyMallGoods;

    private UISprite goodiocn;

    private UISprite goodlevel;

    private UILabel goodname;

    private ShopGoods buyShopGoods;

    /// <summary>
    /// Sent unchanged as the shop type for every type 3 purchase.
    /// </summary>
    private int ShopType = 1;

    private bool bInit;

    /// <summary>
    /// Buff model ids that CheakBuffUseGoods looks for among the main player's active buffs.
    /// </summary>
    private const int mDoubleBuff = 900001;

    private const int mFourBuff = 40043;

    /// <summary>
    /// Graphics ids of the items whose use is checked for a conflicting buff. Hide keeps useGoods
    /// for these so that a later confirmation answer can still use them.
    /// </summary>
    private const int mDoubleGood = 34013;

    private const int mDoubleGoods = 34014;

    private const int mFourGood = 34095;

    public override void Show()
    {
        // Sets the window's local x to the negative of its parent's local x, keeping its own y and
        // z.
        Vector3 localPosition = base.transform.parent.localPosition;
        base.transform.localPosition = new Vector3(-localPosition.x, base.transform.localPosition.y, base.transform.localPosition.z);
        // Widgets are looked up only once; later calls just reset the price row to hidden.
        if (!bInit)
        {
            bInit = true;
            InNum = base.transform.FindChild("Input").GetComponent<UIInput>();
            Desclabel = base.transform.FindChild("label").GetComponent<UILabel>();
            PriceObj = base.transform.FindChild("price").gameObject;
            pricelabel = PriceObj.transform.FindChild("pricelabel").GetComponent<UILabel>();
            priceIcon = PriceObj.transform.FindChild("priceIcon").GetComponent<UISprite>();
            goodiocn = base.transform.FindChild("good/GoodsIcon").GetComponent<UISprite>();
            goodlevel = base.transform.FindChild("good/level").GetComponent<UISprite>();
            goodname = base.transform.FindChild("good/name").GetComponent<UILabel>();
        }
        PriceObj.SetActive(false);
        base.Show();
    }

    /// <summary>
    /// Opens the split dialog with the count starting at 1 and allowed up to the whole stack. A
    /// null item does nothing. If base info is missing, the window opens but the icon, label and
    /// bounds keep their earlier values.
    /// </summary>
    public void ShowGoodsCut(Goods goods)
    {
        if (goods != null)
        {
            Show();
            Desclabel.text = string.Empty;
            useGoods = goods;
            type = 6;

            GoodsData data = goods.GoodsBaseInfo;
            if (data != null)
            {
                goodiocn.spriteName = data.IconName;
                goodlevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(data.Quality);
                // In split mode the name label shows the stack amount instead of the item name.
                goodname.text = goods.Amount.ToString();
                PriceObj.SetActive(false);
                MaxNum = goods.Amount;

                Curnum = 1;
                InNum.value = "1";
            }
        }
    }

    public void ShowUse(Goods goods)
    {
        type = 1;
        GoodsData Gdata = goods.GoodsBaseInfo;
        // Refuses the use with a tip when a current quest is tied to this item's GoodIndex and
        // CheckQuestToPlace returns false for it.
        for (int i = 0, cnt = UnitySingleton<QuestManager>.Instance.NowQuestList.Count; i < cnt; i++)
        {
            if (UnitySingleton<QuestManager>.Instance.getIndexQuestInt(UnitySingleton<QuestManager>.Instance.NowQuestList[i]) == Gdata.GoodIndex &&
                !UnitySingleton<QuestManager>.Instance.CheckQuestToPlace(Gdata.GoodIndex, UnitySingleton<QuestManager>.Instance.NowQuestList[i]))
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710256));
                return;
            }
        }
        // Items with a cooldown, stacks of 5 or fewer, and items with Batch 0 skip the dialog and
        // use exactly one. If CheakBuffUseGoods raises a confirmation instead, OnMessageBox
        // performs the use later, with useGoods and Curnum already set here.
        if (goods.GoodsBaseInfo.CDTime != 0 || goods.Amount <= 5 || Gdata.Batch == 0)
        {
            useGoods = goods;
            Curnum = 1;
            if (!CheakBuffUseGoods(goods))
            {
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().UseGoods(useGoods, Curnum, true);
                transform.parent.GetComponent<UIGoodsTips>().Hide();
            }
            return;
        }
        Show();

        if (Gdata != null)
        {
            goodname.text = goods.DisName;
            goodiocn.spriteName = Gdata.IconName;
            goodlevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(Gdata.Quality);
        }
        // MaxNum becomes the number of items needed to refill what is missing. For example, a
        // fixed restore of 300 HP with 950 HP missing gives ceil(950 / 300) = 4.
        if (goods.Amount > 5)
        {
            AddonInfo addonInfo = null;
            addonInfo = goods.GetAddon(EGOODS_ADDON_PRO.EGAP_RESTORE_HP_VALUE_ADD);
            if (addonInfo != null)
            {
                // When nothing is missing, a tip explains it and the dialog closes instead of
                // offering a count.
                int num = (int)(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxHP - UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Hp);
                if (num == 0)
                {
                    ShowTips(130003);
                    return;
                }
                MaxNum = Mathf.CeilToInt(1f * (float)num / (float)addonInfo.value1);
            }
            else
            {
                addonInfo = goods.GetAddon(EGOODS_ADDON_PRO.EGAP_RESTORE_MP_VALUE_ADD);
                if (addonInfo != null)
                {
                    int num2 = (int)(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxMP - UnitySingleton<PlayerManager>.Instance.GetMainPlayer().wMp);
                    if (num2 == 0)
                    {
                        ShowTips(130004);
                        return;
                    }
                    MaxNum = Mathf.CeilToInt(1f * (float)num2 / (float)addonInfo.value1);
                }
                else
                {
                    addonInfo = goods.GetAddon(EGOODS_ADDON_PRO.EGAP_RESTORE_HP_PROP_ADD);
                    if (addonInfo != null)
                    {
                        int num3 = (int)(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxHP - UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Hp);
                        if (num3 == 0)
                        {
                            ShowTips(130003);
                            return;
                        }
                        // Percentage restores heal value1 percent of the maximum per item. With
                        // MaxHP 2000, value1 25 and 1200 HP missing, each item heals 500, so
                        // MaxNum is ceil(2.4) = 3.
                        MaxNum = Mathf.CeilToInt(1f * (float)num3 / (addonInfo.value1 / 100f * (float)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxHP));
                    }
                    else
                    {
                        addonInfo = goods.GetAddon(EGOODS_ADDON_PRO.EGAP_RESTORE_MP_PROP_ADD);
                        if (addonInfo != null)
                        {
                            int num4 = (int)(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxMP - UnitySingleton<PlayerManager>.Instance.GetMainPlayer().wMp);
                            if (num4 == 0)
                            {
                                ShowTips(130004);
                                return;
                            }
                            MaxNum = Mathf.CeilToInt(1f * (float)num4 / (addonInfo.value1 / 100f * (float)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxMP));
                        }
                    }
                }
            }
            // Items with none of the four restore addons may use the whole stack.
            if (addonInfo == null)
            {
                MaxNum = goods.Amount;
            }
            // With Batch 1, UseMax caps the bound once it is reached. Below the cap, the bound
            // becomes the full stack amount, replacing the refill count.
            if (Gdata.Batch.Equals(1))
            {
                if (MaxNum >= Gdata.UseMax)
                {
                    MaxNum = Gdata.UseMax;
                }
                else
                {
                    MaxNum = goods.Amount;
                }
            }
            // Only the text is set here; Update parses it into Curnum on the next frame.
            InNum.value = "1";
            useGoods = goods;
            Desclabel.text = UnitySingleton<DataManager>.Instance.GetString(700196);
        }
    }

    /// <summary>
    /// Shows the string as a tip and closes the dialog together with its parent tips.
    /// </summary>
    private void ShowTips(int strid)
    {
        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(strid));
        Hide();
    }

    /// <summary>
    /// Also closes the parent goods tips. useGoods is kept for the three boost items because Btn_Ok
    /// hides the window right after BtnOk may have opened a confirmation, and OnMessageBox still
    /// needs the item when OK comes back.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        transform.parent.GetComponent<UIGoodsTips>().Hide();
        if (useGoods != null && (useGoods.GraphicsID.Equals(mDoubleGood) || useGoods.GraphicsID.Equals(mDoubleGoods) || useGoods.GraphicsID.Equals(mFourGood)))
        {
            return;
        }
        useGoods = null;
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        EUIEvent eUIEvent = envent;
        if (eUIEvent != EUIEvent.OnClick)
        {
            return;
        }
        Onclick(name);
    }

    private void Onclick(string name)
    {
        switch (name)
        {
            case "Btn_Cancel":
                Hide();
                break;
            case "Btn_Ok":
                // Type 2 only opens a price confirmation, so the window stays open for it; all
                // other types hide after BtnOk.
                BtnOk();
                if (type != 2)
                {
                    Hide();
                }
                break;
            // Max writes Curnum at once. Add and cut only write the input text and rely on Update
            // to parse it again.
            case "Btn_Max":
                Curnum = MaxNum;
                InNum.value = Curnum.ToString();
                break;
            case "Btn_add":
                if (Curnum < MaxNum)
                {
                    InNum.value = (Curnum + 1).ToString();
                }
                break;
            case "Btn_cut":
                if (Curnum > 1)
                {
                    InNum.value = (Curnum - 1).ToString();
                }
                break;
        }
    }

    /// <summary>
    /// An empty field is left alone so the player can clear it while typing. Text that is not an
    /// integer, or a number outside 1..MaxNum, is replaced with MaxNum. For types 2 and 3 the price
    /// label shows unit price times Curnum, so 3 items at 20 show 60.
    /// </summary>
    private void Update()
    {
        if (!(InNum.value != string.Empty))
        {
            return;
        }
        if (int.TryParse(InNum.value, out Curnum))
        {
            if (Curnum > MaxNum || Curnum <= 0)
            {
                InNum.value = MaxNum.ToString();
            }
            if (type == 2)
            {
                pricelabel.text = (buyMallGoods.newprice * Curnum).ToString();
            }
            else if (type == 3)
            {
                pricelabel.text = (buyShopGoods.dwPrice * Curnum).ToString();
            }
        }
        else
        {
            InNum.value = MaxNum.ToString();
        }
    }

    /// <summary>
    /// Opens the dialog prefilled with the whole stack. A _type of 4 or 5 picks the storage
    /// description; any other value keeps the previous description text.
    /// </summary>
    public void ShowStorage(Goods goods, int _type)
    {
        Show();
        GoodsData data = goods.GoodsBaseInfo;
        useGoods = goods;
        type = _type;
        PriceObj.SetActive(false);
        InNum.value = goods.Amount.ToString();
        MaxNum = goods.Amount;
        if (goods != null)
        {
            goodname.text = goods.DisName;
            goodiocn.spriteName = data.IconName;
            goodlevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(data.Quality);
        }
        if (type == 4)
        {
            Desclabel.text = UnitySingleton<DataManager>.Instance.GetString(700197);
        }
        else if (type == 5)
        {
            Desclabel.text = UnitySingleton<DataManager>.Instance.GetString(700198);
        }
    }

    /// <summary>
    /// Returns true when the item is one of the three boost items and the main player has a
    /// conflicting buff. In that case it opens a confirmation tip with index 611120 and this window
    /// as handler, and the caller must not use the item yet. mDoubleBuff conflicts only with
    /// mFourGood, and mFourBuff only with mDoubleGood and mDoubleGoods.
    /// </summary>
    private bool CheakBuffUseGoods(Goods UseGoods)
    {
        if (UseGoods.GraphicsID.Equals(mDoubleGood) || UseGoods.GraphicsID.Equals(mDoubleGoods) || UseGoods.GraphicsID.Equals(mFourGood))
        {
            Dictionary<long, BasicBuff> buffDicByRoleID = UnitySingleton<BuffManager>.Instance.GetBuffDicByRoleID(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID);
            using (Dictionary<long, BasicBuff>.ValueCollection.Enumerator enumerator = buffDicByRoleID.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    BasicBuff current = enumerator.Current;
                    if (current.ModelID.Equals(mDoubleBuff))
                    {
                        if (UseGoods.GraphicsID.Equals(mFourGood))
                        {
                            UnitySingleton<UIManager>.Instance.CreateTip(false, 611120, UnitySingleton<DataManager>.Instance.GetString(611121), this);
                            return true;
                        }
                    }
                    else
                    {
                        if (current.ModelID.Equals(mFourBuff))
                        {
                            if (UseGoods.GraphicsID.Equals(mDoubleGood) || UseGoods.GraphicsID.Equals(mDoubleGoods))
                            {
                                UnitySingleton<UIManager>.Instance.CreateTip(false, 611120, UnitySingleton<DataManager>.Instance.GetString(611120), this);
                                return true;
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    private void BtnOk()
    {
        // Using from the dialog goes through the same buff check as the direct path in ShowUse.
        if (type == 1)
        {
            if (!CheakBuffUseGoods(useGoods))
            {
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().UseGoods(useGoods, Curnum, true);
            }
        }
        else if (type == 2)
        {
            string text = string.Empty;
            // The confirmation text depends on the currency; for any other price type the tip text
            // stays empty.
            if (buyMallGoods.pricetype == MoneyType.Diamonds)
            {
                text = UnitySingleton<DataManager>.Instance.GetString(700254, (buyMallGoods.newprice * Curnum).ToString());
            }
            else if (buyMallGoods.pricetype == MoneyType.Gold)
            {
                text = UnitySingleton<DataManager>.Instance.GetString(700255, (buyMallGoods.newprice * Curnum).ToString());
            }
            UnitySingleton<UIManager>.Instance.CreateTip(false, 1, text, this);
        }
        else if (type == 3)
        {
            ReqShopBuyMessage reqShopBuyMessage = new ReqShopBuyMessage();
            reqShopBuyMessage.shopType = ShopType;
            reqShopBuyMessage.shopID = buyShopGoods.posindex;
            reqShopBuyMessage.shopCount = Curnum;
            reqShopBuyMessage.cost = buyShopGoods.moneytype;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(reqShopBuyMessage, (int)reqShopBuyMessage.msgID));
        }
        else if (type == 4)
        {
            ReqBackpackInStoreMessage reqBackpackInStoreMessage = new ReqBackpackInStoreMessage();
            // With an NPC id, the request names bag type 1 and that NPC; without one it uses bag
            // type 3.
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNPCid() != 0L)
            {
                reqBackpackInStoreMessage.bagType = 1;
                reqBackpackInStoreMessage.npcId = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNPCid();
            }
            else
            {
                reqBackpackInStoreMessage.bagType = 3;
            }
            reqBackpackInStoreMessage.goodsId = useGoods.ID;
            reqBackpackInStoreMessage.num = Curnum;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(reqBackpackInStoreMessage, (int)reqBackpackInStoreMessage.msgID));
        }
        else if (type == 5)
        {
            ReqBackpackOutStoreMessage reqBackpackOutStoreMessage = new ReqBackpackOutStoreMessage();
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNPCid() != 0L)
            {
                reqBackpackOutStoreMessage.bagType = 1;
                reqBackpackOutStoreMessage.npcId = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNPCid();
            }
            else
            {
                reqBackpackOutStoreMessage.bagType = 3;
            }
            reqBackpackOutStoreMessage.goodsId = useGoods.ID;
            reqBackpackOutStoreMessage.num = Curnum;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(reqBackpackOutStoreMessage, (int)reqBackpackOutStoreMessage.msgID));
        }
        else if (type == 6)
        {
            // The split is sent only for a count within 1..MaxNum.
            if (Curnum < 1 || Curnum > MaxNum)
            {
                return;
            }
            ReqSplitGoodsItemMessage reqSplitGoodsItemMessage = new ReqSplitGoodsItemMessage();
            reqSplitGoodsItemMessage.goodsId = useGoods.ID;
            reqSplitGoodsItemMessage.splitNum = Curnum;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(reqSplitGoodsItemMessage, (int)reqSplitGoodsItemMessage.msgID));
            Hide();
        }
    }

    /// <summary>
    /// Any button closes the window. Only OK on the boost-item confirmation (index 611120) uses the
    /// item, at the current Curnum, and then clears useGoods.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        EBtnType eBtnType = btnType;
        switch (eBtnType)
        {
            case EBtnType.OK:
                if (index == 611120)
                {
                    UnitySingleton<PlayerManager>.Instance.GetMainPlayer().UseGoods(useGoods, Curnum, true);
                    useGoods = null;
                }
                break;
            case EBtnType.Cancel:
                break;
        }
        Hide();
    }
}
