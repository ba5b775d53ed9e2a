/*
 * Confirmation window for an item illusion. It shows the money and material cost of applying a
 * chosen item onto the item the main player has equipped in slot 10 or 13, and on OK it sends a
 * request naming both items. SetDate must run before OK, because it records the slot in flag and
 * the chosen item's ID in MagcID, and the click handler reads both. The flag value selects the
 * texts and icon shown and also which equipment slot is queried.
 */
using com.game.proto;
using UnityEngine;

public class UIMagcChange : UIWindow
{
    /// <summary>
    /// The equipment slot being changed. Only 10 and 13 are handled; any other value leaves the
    /// title, icon and description untouched.
    /// </summary>
    private int flag;

    private UILabel title;

    private UILabel MoneyLabel;

    private UILabel StuffLabel;

    private UILabel DescLabel;

    private UILabel spendstone;

    private UISprite icon;

    private bool bInit;

    private long MagcID;

    /// <summary>
    /// Looks up the child widgets while bInit is false. On every call it then blanks the
    /// description, material and money labels, so values from a previous item never show.
    /// </summary>
    private void InitCompent()
    {
        if (!bInit)
        {
            title = transform.FindChild("titleLabel").GetComponent<UILabel>();
            icon = transform.FindChild("StuffIcon/Icon").GetComponent<UISprite>();
            MoneyLabel = transform.FindChild("MoneyLabel").GetComponent<UILabel>();
            StuffLabel = transform.FindChild("StuffLabel").GetComponent<UILabel>();
            DescLabel = transform.FindChild("DesLabel").GetComponent<UILabel>();
            spendstone = transform.FindChild("spendstone").GetComponent<UILabel>();
        }
        DescLabel.text = (StuffLabel.text = (MoneyLabel.text = string.Empty));
    }

    public override void Show()
    {
        InitCompent();
        base.Show();
    }

    /// <summary>
    /// Show runs first so the widgets exist before any label is written.
    /// </summary>
    public void SetDate(Goods ShowGoods, int iflag)
    {
        Show();
        flag = iflag;
        if (flag == 10)
        {
            title.text = UnitySingleton<DataManager>.Instance.GetString(700491);
            spendstone.text = UnitySingleton<DataManager>.Instance.GetString(700492);
            icon.spriteName = "Goods_00106";
        }
        else if (flag == 13)
        {
            title.text = UnitySingleton<DataManager>.Instance.GetString(744058);
            spendstone.text = UnitySingleton<DataManager>.Instance.GetString(630257);
            icon.spriteName = "Goods_00140";
        }
        // A null ShowGoods leaves the costs blank and keeps the previous MagcID.
        if (ShowGoods != null)
        {
            MoneyLabel.text = ShowGoods.GoodsBaseInfo.MagcCostMoney.ToString();
            StuffLabel.text = ShowGoods.GoodsBaseInfo.MagcCostStuff.ToString();
            string empty = string.Empty;
            string empty2 = string.Empty;
            if (flag == 10)
            {
                // Each name gets its quality colour prefix and is closed with the NGUI "[-]" tag,
                // so only the name is coloured. The format string receives the equipped item's
                // name first and the chosen item's name second.
                empty = UnitySingleton<DataManager>.Instance.GetNameColor(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(10).GoodsBaseInfo.Quality) + UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(10).GoodsBaseInfo.TextName) + "[-]";
                empty2 = UnitySingleton<DataManager>.Instance.GetNameColor(ShowGoods.GoodsBaseInfo.Quality) + UnitySingleton<DataManager>.Instance.GetString(ShowGoods.GoodsBaseInfo.TextName) + "[-]";
                DescLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700496), empty, empty2);
            }
            else if (flag == 13)
            {
                empty = UnitySingleton<DataManager>.Instance.GetNameColor(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(13).GoodsBaseInfo.Quality) + UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(13).GoodsBaseInfo.TextName) + "[-]";
                empty2 = UnitySingleton<DataManager>.Instance.GetNameColor(ShowGoods.GoodsBaseInfo.Quality) + UnitySingleton<DataManager>.Instance.GetString(ShowGoods.GoodsBaseInfo.TextName) + "[-]";
                DescLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(630256), empty, empty2);
            }
            MagcID = ShowGoods.ID;
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        if (envent == EUIEvent.OnClick)
        {
            switch (name)
            {
                case "Btn_Close":
                case "Btn_Canel":
                    Hide();
                    break;
                // equipItem1 is the item in the slot at click time and equipItem2 is the chosen
                // item. With a flag other than 10 or 13, equipItem1 stays at its default.
                case "Btn_OK":
                    ReqPlayerItemIllusionMessage reqPlayerItemIllusionMessage = new ReqPlayerItemIllusionMessage();
                    if (flag == 10)
                    {
                        reqPlayerItemIllusionMessage.equipItem1 = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(10)
                            .ID;
                    }
                    else if (flag == 13)
                    {
                        reqPlayerItemIllusionMessage.equipItem1 = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(13)
                            .ID;
                    }
                    reqPlayerItemIllusionMessage.equipItem2 = MagcID;
                    // The window hides right after sending, without waiting for a reply.
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqPlayerRetItemIllusionMessage>(reqPlayerItemIllusionMessage, (int)reqPlayerItemIllusionMessage.msgID));
                    Hide();
                    break;
            }
        }
    }
}
