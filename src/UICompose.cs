/*
 * Runs a composing window that turns four of the same item into one item of the next level.
 * PutInGoods fills slots 0–3 with the base item and slot 4 with the result, and shows how many
 * results the owned stock allows. The compose buttons send a request with type 1 (one item) or
 * type 2 (all items), and type 2 is sent only after a confirmation tip. UpDataUI refreshes the
 * slots after a compose. The shared state is goodsId and each slot's goodsindex, and 0 in either
 * one means empty.
 */
using UnityEngine;
using System.Collections;
using com.game.proto;

public class UICompose : UIWindow
{
    /// <summary>
    /// Slots 0–3 hold the base item and slot 4 holds the result; slot i is bound to child object
    /// "Btn_i".
    /// </summary>
    MagicItem[] BoxItem = new MagicItem[5];
    /// <summary>
    /// ID of the player's goods instance being composed. 0 means nothing is loaded, and SendMsg,
    /// the slot tips and Btn_ComposeNum all check it.
    /// </summary>
    private long goodsId = 0;

    /// <summary>
    /// Set before LoadEffect starts, so Show cannot start a second load while effectobj is still
    /// null during the download.
    /// </summary>
    private bool bEffect = false;

    private GameObject HelpPanel;

    private UILabel numlabel;
    private GameObject effectobj;

    private bool beffect = false;

    /// <summary>
    /// Set after the slot components have been looked up once.
    /// </summary>
    private bool binit = false;

    private UITexture m_bg1Texture;

    public UICompose()
    {

    }

    /// <summary>
    /// The first call finds the child components under Btn_0..Btn_4 and caches them. Later calls
    /// only reset the display: they hide the effect, empty the cost label, close the help panel and
    /// clear all five slots.
    /// </summary>
    void InitCompent()
    {
        beffect = false;
        if (binit)
        {
            if (null != effectobj)
            {
                effectobj.gameObject.SetActive(false);
            }
            numlabel.text = string.Empty;
            HelpPanel.gameObject.SetActive(false);
            for (int i = 0; i < 5; i++)
            {
                this.ClearInfo(i);
            }
            return;
        }

        binit = true;

        for (int i = 0; i < 5; i++)
        {
            string path = "Btn_" + i;
            BoxItem[i] = new MagicItem();
            BoxItem[i].GoodsIcon = base.transform.Find(path + "/GoodsIcon").GetComponent<UISprite>();
            BoxItem[i].GoodsLevel = base.transform.Find(path + "/LevelIcon").GetComponent<UISprite>();
            BoxItem[i].Goods_Level = base.transform.Find(path + "/Level1").GetComponent<UISprite>();
            BoxItem[i].GoodsName = base.transform.Find(path + "/lable").GetComponent<UILabel>();

            this.ClearInfo(i);
        }

        HelpPanel = base.transform.FindChild("DescPanel").gameObject;
        numlabel = (base.transform.FindChild("numlabel")).GetComponent<UILabel>() as UILabel;
        numlabel.text = string.Empty;
        HelpPanel.SetActive(false);
        m_bg1Texture = (UITexture)base.transform.FindChild("bg1").GetComponent<UITexture>() as UITexture;
    }

    /// <summary>
    /// Setting goodsindex to 0 marks the slot as empty, and _OnClick relies on that to skip the tip
    /// for slots 0–3.
    /// </summary>
    void ClearInfo(int boxindex)
    {
        BoxItem[boxindex].goodsindex = 0;
        BoxItem[boxindex].GoodsIcon.gameObject.SetActive(false);
        BoxItem[boxindex].GoodsLevel.gameObject.SetActive(false);
        BoxItem[boxindex].Goods_Level.gameObject.SetActive(false);
        BoxItem[boxindex].GoodsName.gameObject.SetActive(false);
    }

    /// <summary>
    /// goodsId is reset before InitCompent so the window always opens empty. The effect coroutine
    /// runs on UIManager, so it does not depend on this window's object staying active. The
    /// background texture is loaded only if none is assigned yet.
    /// </summary>
    public override void Show()
    {
        goodsId = 0;
        InitCompent();
        base.Show();

        if (null == effectobj &&  false == bEffect)
        {
            bEffect = true;
            UnitySingleton<UIManager>.Instance.StartCoroutine(LoadEffect());
        }

        if (null ==  m_bg1Texture.mainTexture)
        {
            StartCoroutine(Helper.SetTexture("XQ_bed", m_bg1Texture));
        }
    }

    public override void Hide()
    {
        goodsId = 0;
        base.Hide();
    }

    /// <summary>
    /// Show runs first, so every call starts from a cleared window. Goods with no base info, or
    /// with NextLevelID -1, leave the window empty.
    /// </summary>
    public void PutInGoods(Goods goods)
    {
        this.Show();

        GoodsData goodsdata = goods.GoodsBaseInfo;
        if ((goodsdata == null) || (goodsdata.NextLevelID == -1))
        {
            return;
        }

        // goodsId must be set before slot 4 is filled, because SetBoxInfo adds the "+count" suffix
        // only when goodsId is nonzero.
        goodsId = goods.ID;
        for (int i = 0; i < 4; i++)
        {
            this.SetBoxInfo(goodsdata, i);
        }

        // If the next level is not found, slot 4 and the cost label stay empty.
        GoodsData nextgoodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(goodsdata.NextLevelID);
        if (nextgoodsdata != null)
        {
            this.SetBoxInfo(nextgoodsdata, 4);
            numlabel.text = nextgoodsdata.ComposeCost.ToString();
        }

    }

    public void PutOutGoods()
    {
        goodsId = 0;
        for (int i = 0; i < 5; i++)
        {
            this.ClearInfo(i);
        }

        numlabel.text = string.Empty;
    }

    /// <summary>
    /// Called after a compose. Turning the effect off and then on again restarts it.
    /// </summary>
    public void UpDataUI()
    {
        if (null != effectobj)
        {
            effectobj.gameObject.SetActive(false);
            effectobj.gameObject.SetActive(true);
        }

        // The base item is found through slot 0's template index, and the instance is found
        // through goodsId.
        GoodsData goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(BoxItem[0].goodsindex);
        Goods goods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPlayerGoods(goodsId);

        string name = BoxItem[4].GoodsName.text;

        // If the tracked instance was used up but four or more items of the same name remain,
        // tracking moves to another instance of that name.
        if (null == goods && goodsdata != null && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(goodsdata.GoodsName) >= 4)
        {
            goodsId = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods(goodsdata.GoodsName).ID;
            goods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPlayerGoods(goodsId);
        }

        // With nothing left to compose, slots 0–3 are cleared but slot 4 stays, and the text after
        // its last '+' is replaced with "+ 0".
        if (null == goods)
        {
            goodsId = 0;
            for (int i = 0; i < 4; i++)
            {
                this.ClearInfo(i);
            }

            numlabel.text = string.Empty;
            name = name.Substring(0, name.LastIndexOf('+')) + "+ 0";
            BoxItem[4].GoodsName.text = name;

            return;
        }

        // Each result takes four items, so owning 9 gives 9 / 4 = 2 and the label ends in "+2".
        int num = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(goods.OrgName);
        num /= 4;
        name = name.Substring(0, name.LastIndexOf('+')) + "+" + num.ToString();
        BoxItem[4].GoodsName.text = name;

        //物品合成时刷新状态
        if (goodsdata != null && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(goodsdata.GoodsName) >= 4) // 4个物品合成1个物品
        {
            // If the stored ID no longer exists, another instance with the same name is picked, so
            // the next request still has a valid goodsId.
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods(goodsId) == null)
            {
                goodsId = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods(goodsdata.GoodsName).ID;
            }
        }
        else//合成光所有的低级物品后清空界面
        {
            // Fewer than four items remain, so the base slots and the cost are cleared.
            goodsId = 0;
            for (int i = 0; i < 4; i++)
            {
                this.ClearInfo(i);
            }

            numlabel.text = string.Empty;
        }

    }

    /// <summary>
    /// Fills one slot from item data. Slots 0–3 get their label text but keep the label hidden,
    /// because ClearInfo hid it and only slot 4 turns it back on.
    /// </summary>
    void SetBoxInfo(GoodsData goodsdata, int index)
    {
        string name = string.Empty;
        BoxItem[index].goodsindex = goodsdata.GoodIndex;
        BoxItem[index].GoodsIcon.gameObject.SetActive(true);
        BoxItem[index].GoodsIcon.spriteName = goodsdata.IconName;

        // The quality frame is shown only for quality above 0.
        if (goodsdata.Quality > 0)
        {
            BoxItem[index].GoodsLevel.gameObject.SetActive(true);
            BoxItem[index].GoodsLevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsdata.Quality);
        }
        else
        {
            BoxItem[index].GoodsLevel.gameObject.SetActive(false);
        }

        // For UseType 6 the extra sprite name is built from the level; GoodLevel 1 gives "Icon_00"
        // + 35 = "Icon_0035".
        if (goodsdata.UseType == 6)
        {
            BoxItem[index].Goods_Level.gameObject.SetActive(true);
            BoxItem[index].Goods_Level.spriteName = ("Icon_00" + (34 + goodsdata.GoodLevel));
            BoxItem[index].Goods_Level.MakePixelPerfect();
        }
        else
        {
            BoxItem[index].Goods_Level.gameObject.SetActive(false);
        }

        if (4 == index)
        {
            BoxItem[index].GoodsName.gameObject.SetActive(true);
        }

        // The colour prefix is closed by "[-]", which ends an NGUI colour tag.
        name = UnitySingleton<DataManager>.Instance.GetNameColor(goodsdata.Quality) + UnitySingleton<DataManager>.Instance.GetString(goodsdata.TextName) + "[-]";
        BoxItem[index].GoodsName.text = name;

        int num = 0;
        Goods goods;
        // Only the result slot shows "+N", where N is the owned count of the loaded item divided
        // by four.
        if (4 == index && 0 != goodsId)
        {
            goods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPlayerGoods(goodsId);
            num = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(goods.OrgName);
            num /= 4;
            name = name + "+" + num.ToString();
            BoxItem[index].GoodsName.text = name;
        }
    }

    /// <summary>
    /// Only click events are handled; all other events are ignored.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:

                _OnClick(name);

                break;

            default:

                break;
        }
    }

    /// <summary>
    /// Clicking a slot shows an item tip, and the named buttons are handled in the switch below.
    /// </summary>
    void _OnClick(string name)
    {
        //显示物品信息
        if (name.StartsWith("Btn_"))
        {
            int index = 0;
            // "Btn_Help" and the other named buttons fail the number parse, so they skip this
            // block.
            if (int.TryParse(name.Replace("Btn_", string.Empty), out index))
            {
                // A base slot with goods loaded shows the player's own instance. Slot 4, or any
                // slot when nothing is loaded, falls to the else branch and looks up slot 4's
                // template data.
                if (index <= 3 && 0 != goodsId)
                {
                    if (0 != BoxItem[index].goodsindex)
                    {
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods(goodsId), ShowType.SHOW_COMPOSE);
                    }
                }
                else
                {
                    GoodsData goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(BoxItem[4].goodsindex);
                    if(null != goodsdata)
                    {
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(goodsdata, ShowType.SHOW_COMPOSE);
                    }
                }
            }
        }

        // help界面
        switch (name)
        {
            case "Btn_Help":
                {
                    HelpPanel.gameObject.SetActive(true);
                }
                break;

            case "Btn_HelpOK":
                {
                    HelpPanel.gameObject.SetActive(false);
                }
                break;

                //合成一个物品
            case "Btn_ComposeOne":
                {
                    // Type 1 asks for a single compose, with no confirmation.
                    SendMsg(1);
                }
                break;

                //合成全部同类物品
            case "Btn_ComposeNum":
                {
                    //金币提示
                    if (0 != goodsId)
                    {
                        // The confirmation shows the total cost, worked out as (owned / 4) × the
                        // result's ComposeCost; for example, 10 owned at a cost of 50 gives 2 × 50
                        // = 100.
                        GoodsData goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(BoxItem[0].goodsindex);
                        if (goodsdata != null)
                        {
                            int num = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(goodsdata.GoodsName) / 4;
                            int composeCost = 0;
                            GoodsData nextgoodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(BoxItem[4].goodsindex);
                            if (nextgoodsdata != null)
                            {
                                composeCost = nextgoodsdata.ComposeCost;
                            }
                            num *= composeCost;

                            string text = UnitySingleton<DataManager>.Instance.GetString(700257, num.ToString());
                            // This window is passed as the tip's listener with index 1, so the
                            // player's answer comes back through OnMessageBox.
                            UnitySingleton<UIManager>.Instance.CreateTip(false, 1, text, this);
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Only OK on the tip with index 1, the one created by Btn_ComposeNum, sends the compose-all
    /// request.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                {
                    if (1 == index)
                    {
                        SendMsg(2);
                    }
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// The request carries slot 0's template index rather than goodsId, and nothing is sent while
    /// no goods are loaded.
    /// </summary>
    void SendMsg(int type)
    {
        if (0 != goodsId)
        {
            ReqComposeMessage sendmsg = new ReqComposeMessage();
            sendmsg.BasePropIndex = BoxItem[0].goodsindex;
            sendmsg.type = type;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqComposeMessage>(sendmsg, (int)sendmsg.msgID));
        }
    }


    void Update()
    {
    }
    /// <summary>
    /// Waits for the effect to download, then creates it once. It places it under Btn_4 at zero
    /// local offset and keeps it hidden until UpDataUI switches it on.
    /// </summary>
    IEnumerator LoadEffect()
    {
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down("Newui_hecheng", AssetType.Effect));

        if (null == effectobj)
        {
            effectobj = Object.Instantiate(UnitySingleton<AssetManager>.Instance.GetResource("Newui_hecheng", AssetType.Effect)) as GameObject;
            // Parenting and positioning happen only when the new object's name does not start with
            // "New Game Object".
            if(!effectobj.name.StartsWith("New Game Object"))
            {
                effectobj.transform.parent = base.transform.FindChild("Btn_4");
                effectobj.transform.localPosition = new Vector3(0, 0, 0);
                effectobj.transform.localScale = Vector3.one;
                effectobj.SetActive(false);
            }
          
        }
        // Runs after the instance has been created, whether or not it was set up.
        UnitySingleton<AssetManager>.Instance.Unload("Newui_hecheng", AssetType.Texture);
    }
}
