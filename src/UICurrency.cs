/*
 * Lists the player's currencies. On first show it clones a hidden template row under a grid once
 * for each entry of DataManager's CurrencyList, and each clone is wrapped in a CurrencyListItem
 * that fills its labels and records where its button leads. Later shows reuse those rows, refresh
 * their amounts through UpDataCum, and spring the grid back to its starting position. A click on a
 * row button arrives as a name ending in the row index, which _OnClick parses to open another
 * window or request shop data from the server.
 */
using UnityEngine;
using System.Collections.Generic;
public class UICurrency : UIWindow
{
    private UIGrid Grid;
    private SpringPosition SPosition;
    /// <summary>
    /// Grid position recorded at first init; every InitData springs the grid back to it.
    /// </summary>
    private Vector3 StartV3;
    private List<CurrencyListItem> ListItem = new List<CurrencyListItem>();
    /// <summary>
    /// Template row, hidden at init and cloned once per currency.
    /// </summary>
    private GameObject Obj;
	private bool bInit = false;

    private void InitCompent()
    {
		if (bInit == false) {
            bInit = true;
		    Grid = transform.FindChild ("Panel/Grid").GetComponent<UIGrid> ();
		    StartV3 = Grid.transform.localPosition;
		    Obj = Grid.transform.FindChild ("CurrencyItem").gameObject;
		    Obj.SetActive (false); 
		}
    }
    public override void Show()
    {
        InitCompent();
        base.Show();
        InitData();
    }
    public override void Hide()
    {
        base.Hide();
    }

    private void InitData()
    {
        // Rows are built only while ListItem is empty, that is, on the first show with a nonempty
        // CurrencyList. After that the same rows are kept and only their amounts change, so the
        // row count follows the list as it was at that first show.
        if (ListItem.Count == 0)
        {
            if (Obj != null)
            {
                for (int i = 0; i < UnitySingleton<DataManager>.Instance.CurrencyInfo.CurrencyList.Count; i++)
                {
                    GameObject item = (GameObject)Instantiate(Obj);
                    // The suffix after CurrencyItem must parse back to i, because _OnClick strips
                    // the prefix, parses the rest as an int and indexes ListItem with it.
                    item.name = "CurrencyItem" + Helper.IntToString(i,2);
                    item.transform.parent = Grid.transform;
                    // Local position and scale are reset after reparenting so each clone starts at
                    // the grid origin at unit scale; repositionNow below then lays the rows out.
                    item.transform.localPosition = Vector3.zero;
                    item.transform.localScale = Vector3.one;
                    item.SetActive(true);
                    CurrencyListItem mItem = new CurrencyListItem();
                    mItem.SetInfo(item.transform, UnitySingleton<DataManager>.Instance.CurrencyInfo.CurrencyList[i]);
                    ListItem.Add(mItem);
                }
            }
        }
        else
        {
            if (Obj != null)
            {
                for (int i = 0; i < ListItem.Count; i++)
                {
                    ListItem[i].UpDataCum();
                }
            }
        }
        
        // Asks the grid to lay the rows out again and springs it back to StartV3, adding a
        // SpringPosition the first time if the grid has none.
        Grid.repositionNow = true;
        if (SPosition == null)
        {
            SPosition = Grid.GetComponent<SpringPosition>();
        }
        if (SPosition == null)
        {
            SPosition = Grid.gameObject.AddComponent<SpringPosition>();
        }

        SPosition.target = StartV3;

        SPosition.enabled = true;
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

    /// <summary>
    /// The text left after removing CurrencyItem is parsed as the row index. Names that don't
    /// parse, or whose index is past the list, are ignored.
    /// </summary>
    private void _OnClick(string BtnName)
    {
        if (BtnName.IndexOf("CurrencyItem") != -1)
        {
            int value = 0;
            if (int.TryParse(BtnName.Replace("CurrencyItem", string.Empty), out value))
            {
                if (value < ListItem.Count)
                {
                    // An empty _ShopType means the row opens the window whose INTERFACE_TYPE
                    // member name is UIType; Enum.Parse throws if UIType names no member.
                    if (string.IsNullOrEmpty(ListItem[value]._ShopType))
                    {
                        UnitySingleton<UIManager>.Instance.OpenUI((INTERFACE_TYPE)System.Enum.Parse(typeof(INTERFACE_TYPE), ListItem[value].UIType));
                    }
                    else
                    {
                        com.game.proto.ShopType localShopType = (com.game.proto.ShopType)System.Enum.Parse(typeof(com.game.proto.ShopType), ListItem[value]._ShopType);
                        // A guild shop is refused with tip 700348 while tradeID is 0; any other
                        // case sends a ReqShopDataMessage serialized with its own msgID.
                        if (localShopType == com.game.proto.ShopType.GuildShop && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID == 0)
                        {
                            UnitySingleton<UIManager>.Instance.CreateTip(true, 700348);
                        }
                        else
                        {
                            com.game.proto.ReqShopDataMessage message = new com.game.proto.ReqShopDataMessage();
                            message.shopType = localShopType;
                            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqShopDataMessage>(message, (int)message.msgID));
                        }
                    }
                }
            }
        }
    }


}
/// <summary>
/// Binds one cloned row to a CurrencyItem entry and shows the amount for its currency type, read
/// from the main player or the guild data.
/// </summary>
public class CurrencyListItem
{
    private UILabel TypeLabel;
    private UILabel NumLabel;
    private UILabel DescLaebl;
    private UISprite TypeIcon;
    public int CurType;
    public string UIType;
    public string _ShopType;//打开商店窗口时，需要商店类型
    private bool bInit = false;
    private GameObject Btn;
    /// <summary>
    /// Looks up widgets only on the first call. It renames Btn_Open to the row name so clicks carry
    /// the CurrencyItem name that _OnClick parses, and hides the button when BHaveBtn is 0, decided
    /// only on that first call.
    /// </summary>
    public void SetInfo(Transform item, CurrencyItem Info)
    {
        if (bInit == false)
        {
            bInit = true;
            TypeLabel = item.FindChild("TypeLabel").GetComponent<UILabel>();
            NumLabel = item.FindChild("NumLabel").GetComponent<UILabel>();
            DescLaebl = item.FindChild("DescLabel").GetComponent<UILabel>();
            TypeIcon = item.FindChild("TypeIcon").GetComponent<UISprite>();
            Btn = item.FindChild("Btn_Open").gameObject;
            Btn.name = item.name;
            if (Info.BHaveBtn == 0)
            {
                Btn.SetActive(false);
            }
        }
        CurType = Info.Type;
        TypeLabel.text = UnitySingleton<DataManager>.Instance.GetString(Info.NameIndex);
        DescLaebl.text = UnitySingleton<DataManager>.Instance.GetString(Info.DescIndex);
        TypeIcon.spriteName = Info.IconName;
        this.UIType = Info.UIString;
        this._ShopType = Info.ShopType;

        // Each currency type reads one counter; types not listed, such as 6 or 8, leave NumLabel
        // unchanged.
        switch (CurType)
        {
            case 1://金币
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney.ToString();
                break;
            case 2://元宝
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();
                break;
            case 3://帮派贡献
                {
                    // With a family id, the contribution comes from MyTradeInfo. Without one it is
                    // first set to 0, then replaced by myTrade.mytradevalue when a main player
                    // exists.
                    if (UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID != 0)
                    {
                        NumLabel.text = UnitySingleton<DataManager>.Instance.MyTradeInfo.contribute.ToString();
                    }
                    else
                    {
                        NumLabel.text = "0";
                        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
                        if (player != null)
                        {
                            NumLabel.text = player.myTrade.mytradevalue.ToString();
                        }
                    }
                }
                break;
            case 4://战功
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Exploit.ToString();
                break;
            case 5://生活经验
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().LifeExp.ToString();
                break;
            case 7:
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pEssence.ToString();
                break;
            case 9:
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().TowerIntegral.ToString();
                break;
            case 10:
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bindGem.ToString();
                break;
            case 11://荣誉
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pHonor.ToString();
                break;
            case 12://积分
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pLuckyStar.ToString();
                break;
            case 13://魔钻
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MagicStone.ToString();
                break;
        }
    }

    /// <summary>
    /// Refreshes only the amount, using the CurType saved by SetInfo. It matches SetInfo except for
    /// type 3 with no family id, which shows 0 here instead of myTrade.mytradevalue.
    /// </summary>
    public void UpDataCum()
    {
        switch (CurType)
        {
            case 1://金币
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney.ToString();
                break;
            case 2://元宝
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();
                break;
            case 3://帮派贡献
                if (UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID != 0)
                {
                    NumLabel.text = UnitySingleton<DataManager>.Instance.MyTradeInfo.contribute.ToString();
                }
                else
                {
                    NumLabel.text = "0";
                }
                break;
            case 4://战功
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Exploit.ToString();
                break;
            case 5://生活经验
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().LifeExp.ToString();
                break;
            case 7:
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pEssence.ToString();
                break;
            case 9:
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().TowerIntegral.ToString();
                break;
            case 10:
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bindGem.ToString();
                break;
            case 11://荣誉
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pHonor.ToString();
                break;
            case 12://积分
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pLuckyStar.ToString();
                break;
            case 13://魔钻
                NumLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MagicStone.ToString();
                break;
        }
    }
}
