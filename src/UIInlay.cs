/*
 * Runs an equipment inlay window with five stone slots. PutInGoods reads the item's hole
 * attributes (maximum holes, opened holes, the stone in each hole and the sealed holes), paints
 * the slot widgets and shows the material cost of the next hole. Clicks come through OnUIEvent to
 * _OnClick, which opens tips, requests shop data, asks to remove a stone or starts punching a
 * hole. Punching goes through SendSealMsg, either directly or through a check tip whose OK answer
 * comes back in OnCheckMessageTips. After that, UpDataUI repaints through PutInGoods and
 * ShowEffect plays the effect over the new slot.
 */
using UnityEngine;
using System.Collections;
using com.game;
using System;
using System.Collections.Generic;
using com.game.proto;

/// <summary>
/// Show has to run before the widget fields are used, because InitCompent finds them on the first
/// show rather than at construction.
/// </summary>
public class UIInlay : UIWindow
{
    /// <summary>
    /// Slot count used by the init and reset loops. BoxItem is sized 5 to match, and some loops use
    /// the literal 5, so these must change together.
    /// </summary>
    const int MaxNum = 5;

    #region 组件

    //装备图标
    private UISprite EquipIcon;
    /// <summary>
    /// Quality frame over the equipment icon, shown only when the item's Quality is above zero.
    /// </summary>
    private UISprite EquipLevel;

    //镶嵌宝石图标
    private MagicItem[] BoxItem = new MagicItem[5];

    //镶嵌按钮
    private Transform Btn_Inlay;

    //物品ID
    private long goodsId;

    //提示数量
    private UILabel GoodsNum;

    //计数界面
    private GameObject HelpPanel;

    //tip类型
    private int tipstype;

    //mark特效对象
    private GameObject effectobj;
    private bool beffect;

    /// <summary>
    /// Becomes true after the first InitCompent, so later calls only reset widgets instead of
    /// searching the hierarchy again.
    /// </summary>
    private bool binit = false;

    //宝石信息
    private GameObject GoodsTips;
    private UILabel NameLabel;
    private UILabel TypeLabel;
    private UILabel Desclabel;
    private UISprite GoodsIcon;
    private UISprite GoodsLevel;
    private UISprite GoodsLevel1;

    //按钮标签
    private UILabel BoreLable;
    private UILabel DescLable;

    private Goods curgood;
    /// <summary>
    /// Set when the effect coroutine starts, so repeated Show calls do not start a second load
    /// while the first is still pending.
    /// </summary>
    private bool bEffect;

    //打孔按钮
    private Transform Btn_Bore;

    //当前开了多少孔
    private int curOpenHole;

    //装备最大孔数
    private int MaxHoles;

    #endregion 组件

    /// <summary>
    /// Background texture, loaded asynchronously on a show where its mainTexture is still null.
    /// </summary>
    private UITexture m_bg1Texture;

    /// <summary>
    /// Set by ShowGoodsTips to true when the player holds at least three of the stone shown.
    /// </summary>
    private bool bCanUp = false;

    /// <summary>
    /// One-based index of the last clicked slot, or -1 when none was clicked; Btn_Remove subtracts
    /// one to get the BoxItem index.
    /// </summary>
    private int CurChoseIndex = -1;

    #region 初始化

    public UIInlay()
    {
    }

    /// <summary>
    /// Finds every widget on the first call; every later call only hides the effect, help panel,
    /// equipment icon, all slots and the tips panel, then returns early.
    /// </summary>
    private void InitCompent()
    {
        tipstype = 0;
        if (binit)
        {
            beffect = false;
            if (effectobj != null)
            {
                effectobj.gameObject.SetActive(false);
            }

            HelpPanel.gameObject.SetActive(false);
            EquipIcon.gameObject.SetActive(false);
            EquipLevel.gameObject.SetActive(false);

            for (int i = 0; i < MaxNum; i++)
            {
                ClearInfo(i);
            }

            GoodsTips.SetActive(false);

            return;
        }
        // Set before the lookups, so a repeated call takes the reset branch even though the fields
        // were filled here.
        binit = true;

        #region 查找组件

        EquipIcon = transform.Find("Btn_Goods/GoodsIcon").GetComponent<UISprite>();
        EquipLevel = transform.Find("Btn_Goods/LevelIcon").GetComponent<UISprite>();
        GoodsNum = transform.FindChild("numlabel").GetComponent<UILabel>();
        Btn_Inlay = transform.FindChild("Btn_Inlay");
        Btn_Bore = transform.FindChild("Btn_Bore");

        #region hint 物品

        GoodsTips = transform.FindChild("GoodsTips").gameObject;
        NameLabel = GoodsTips.transform.FindChild("Base_Label").GetComponent<UILabel>();
        TypeLabel = GoodsTips.transform.FindChild("BaseInfo/type").GetComponent<UILabel>();
        Desclabel = GoodsTips.transform.FindChild("DescLabel").GetComponent<UILabel>();
        GoodsIcon = GoodsTips.transform.FindChild("BaseInfo/GoodsIcon").GetComponent<UISprite>();
        GoodsLevel = GoodsTips.transform.FindChild("BaseInfo/level").GetComponent<UISprite>();
        GoodsLevel1 = GoodsTips.transform.FindChild("BaseInfo/level2").GetComponent<UISprite>();

        #endregion hint 物品

        // Slot widgets are found under children named Btn_0 to Btn_4. The same names come back as
        // click names in _OnClick, where the digit is parsed back into the slot index.
        for (int i = 0; i < MaxNum; i++)
        {
            string tmp = "Btn_" + i;
            BoxItem[i] = new MagicItem();
            BoxItem[i].GoodsIcon = transform.Find(tmp + "/GoodsIcon").GetComponent<UISprite>();
            BoxItem[i].GoodsLevel = transform.Find(tmp + "/LevelIcon").GetComponent<UISprite>();
            BoxItem[i].Goods_Level = transform.Find(tmp + "/Level1").GetComponent<UISprite>();
            BoxItem[i].GoodsName = transform.Find(tmp + "/lable").GetComponent<UILabel>();
            BoxItem[i].SealIcon = transform.Find(tmp + "/SealIcon").GetComponent<UISprite>();
            ClearInfo(i);
        }

        EquipIcon.gameObject.SetActive(false);
        EquipLevel.gameObject.SetActive(false);

        HelpPanel = transform.FindChild("DescPanel").gameObject;
        HelpPanel.gameObject.SetActive(false);

        BoreLable = transform.FindChild("Btn_Bore/lable").GetComponent<UILabel>();
        DescLable = transform.FindChild("deslabel").GetComponent<UILabel>();

        m_bg1Texture = transform.FindChild("bg1").GetComponent<UITexture>();

        #endregion 查找组件
    }

    /// <summary>
    /// Downloads the effect asset, then creates one hidden instance under Btn_Goods at zero offset,
    /// which ShowEffect later moves and shows. Unload is called after the instance is made.
    /// </summary>
    private IEnumerator LoadEffect()
    {
        //加载特效

        #region 等级特效

        {
            yield return StartCoroutine(AssetManager.Instance.Down("Newui_hecheng", AssetType.Effect));
            // The instance is created only while effectobj is still null, so one shared effect
            // object serves every slot.
            if (effectobj == null)
            {
                effectobj = (GameObject)GameObject.Instantiate(AssetManager.Instance.GetResource("Newui_hecheng", AssetType.Effect));
                effectobj.transform.parent = transform.FindChild("Btn_Goods");
                effectobj.transform.localPosition = new Vector3(0, 0, 0);
                effectobj.transform.localScale = Vector3.one;
                effectobj.SetActive(false);
            }
            AssetManager.Instance.Unload("Newui_hecheng", AssetType.Effect);
        }

        #endregion 等级特效
    }

    /// <summary>
    /// Resets one slot to empty: goodsindex 0 means no stone and bCanOpen false means it is not a
    /// punchable hole. All five widgets of the slot are hidden.
    /// </summary>
    private void ClearInfo(int boxindex)
    {
        BoxItem[boxindex].goodsindex = 0;
        BoxItem[boxindex].bCanOpen = false;

        BoxItem[boxindex].GoodsIcon.gameObject.SetActive(false);
        BoxItem[boxindex].GoodsLevel.gameObject.SetActive(false);
        BoxItem[boxindex].Goods_Level.gameObject.SetActive(false);
        BoxItem[boxindex].GoodsName.gameObject.SetActive(false);
        BoxItem[boxindex].SealIcon.gameObject.SetActive(false);

        BoxItem[boxindex].bSeal = false;
    }

    #endregion 初始化

    #region 接口

    /// <summary>
    /// Clears the item and selection state, then resets or finds the widgets before base.Show. It
    /// starts the effect load only once, hides an existing effect and loads the background only
    /// while it has no texture.
    /// </summary>
    public override void Show()
    {
        goodsId = 0;
        CurChoseIndex = -1;
        // Stays -1 until SendSealMsg records which hole is being opened with enough material.
        curOpenHole = -1;

        InitCompent();
        Btn_Inlay.gameObject.SetActive(false);
        GoodsNum.text = string.Empty;
        BoreLable.text = DataManager.Instance.GetString(710246);
        DescLable.text = DataManager.Instance.GetString(710248) + ":";

        base.Show();

        if (effectobj == null && !bEffect)
        {
            bEffect = true;
            StartCoroutine(LoadEffect());
        }

        if (effectobj != null)
        {
            effectobj.SetActive(false);
        }

        if (m_bg1Texture.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("XQ_bed", m_bg1Texture));
        }
    }

    /// <summary>
    /// Forgets the item and the selection, so later clicks on Btn_Goods or Btn_Bore do nothing
    /// until an item is put in again.
    /// </summary>
    public override void Hide()
    {
        goodsId = 0;
        CurChoseIndex = -1;
        base.Hide();
    }

    /// <summary>
    /// Calls Show first so every slot starts from a reset state, then paints the item. Example:
    /// maxhole 3 and openhole 1 give slot 0 open and empty, slots 1 and 2 locked and punchable, and
    /// slots 3 and 4 unavailable; stones from the hole attributes are then drawn over these.
    /// </summary>
    public void PutInGoods(Goods goods)
    {
        Show();

        goodsId = goods.ID;
        curgood = goods;

        var generic_info = goods.GoodsBaseInfo;

        if (generic_info != null)
        {
            EquipIcon.gameObject.SetActive(true);

            EquipIcon.spriteName = generic_info.IconName;

            if (generic_info.Quality > 0)
            {
                EquipLevel.gameObject.SetActive(true);
                EquipLevel.spriteName = GoodsManager.Instance.GetLevelIconName(generic_info.Quality);
            }
            else
            {
                EquipLevel.gameObject.SetActive(false);
            }
        }

        int maxhole = goods.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_MAX_HOLE, 3);
        int openhole = goods.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_OPEN_HOLE, 3);

        // The bore button is hidden once the opened hole count reaches the item's maximum.
        if (openhole >= maxhole)
        {
            Btn_Bore.gameObject.SetActive(false);
        }
        else
        {
            Btn_Bore.gameObject.SetActive(true);
        }
        

        #region 初始宝石孔

        // Opened holes are cleared to empty, and holes not yet opened get the lock sprite with
        // bCanOpen true. GetCostNum and the slot click handling rely on that flag to tell
        // punchable holes apart.
        for (int i = 0; i < maxhole; i++)
        {
            if (i < openhole)
            {
                ClearInfo(i);
            }
            else
            {
                BoxItem[i].goodsindex = 0;
                BoxItem[i].bCanOpen = true;

                BoxItem[i].GoodsIcon.gameObject.SetActive(true);
                BoxItem[i].GoodsIcon.spriteName = "Pack_locked";
                BoxItem[i].GoodsLevel.gameObject.SetActive(false);
                BoxItem[i].Goods_Level.gameObject.SetActive(false);
                BoxItem[i].GoodsName.gameObject.SetActive(false);
                BoxItem[i].SealIcon.gameObject.SetActive(false);

                BoxItem[i].bSeal = false;

                BoxItem[i].GoodsIcon.MakePixelPerfect();
            }
        }

        // Slots at or beyond the item's maximum get the unavailable sprite and are neither
        // punchable nor filled.
        for (int i = maxhole; i < 5; i++)
        {
            BoxItem[i].GoodsIcon.gameObject.SetActive(true);
            BoxItem[i].bCanOpen = false;
            BoxItem[i].goodsindex = 0;
            BoxItem[i].GoodsIcon.spriteName = "ZB_unabble";
            BoxItem[i].GoodsIcon.gameObject.SetActive(true);
            BoxItem[i].GoodsLevel.gameObject.SetActive(false);
            BoxItem[i].Goods_Level.gameObject.SetActive(false);
            BoxItem[i].GoodsName.gameObject.SetActive(false);
            BoxItem[i].SealIcon.gameObject.SetActive(false);
            BoxItem[i].bSeal = false;
        }

        #endregion 初始宝石孔

        #region 装备宝石孔

        // Each of the five hole attributes holds a stone index, where 0 means empty. A stone found
        // in the goods table is drawn into the slot with the same position through SetBoxInfo.
        int stonev = 0;
        generic_info = null;

        stonev = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_1, 3);
        if (stonev != 0)
        {
            generic_info = GoodsManager.Instance.GetGoods(stonev);
            if (generic_info != null)
            {
                SetBoxInfo(generic_info, 0);
            }
        }

        stonev = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_2, 3);
        if (stonev != 0)
        {
            generic_info = GoodsManager.Instance.GetGoods(stonev);
            if (generic_info != null)
            {
                SetBoxInfo(generic_info, 1);
            }
        }

        stonev = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_3, 3);
        if (stonev != 0)
        {
            generic_info = GoodsManager.Instance.GetGoods(stonev);
            if (generic_info != null)
            {
                SetBoxInfo(generic_info, 2);
            }
        }

        stonev = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_4, 3);
        if (stonev != 0)
        {
            generic_info = GoodsManager.Instance.GetGoods(stonev);
            if (generic_info != null)
            {
                SetBoxInfo(generic_info, 3);
            }
        }

        stonev = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_5, 3);
        if (stonev != 0)
        {
            generic_info = GoodsManager.Instance.GetGoods(stonev);
            if (generic_info != null)
            {
                SetBoxInfo(generic_info, 4);
            }
        }

        #endregion 装备宝石孔

        // Runs after the slot painting because ClearInfo and the loops above hide every seal icon;
        // calling it earlier would have its icons hidden again.
        SetBoxSealState(goods);

        ShowCostNum(goods);
        
        generic_info = null;
    }

    /// <summary>
    /// Picks the cost row for the next hole, Costlist[openholes], or the last row when every hole
    /// is open, then counts the player's stock of that material by name. Example: openholes 1,
    /// maxholes 3, row 1 needing 4 and 2 owned shows "2/4" in red.
    /// </summary>
    private void ShowCostNum(Goods goods)
    {
        int openholes = goods.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_OPEN_HOLE, 3);
        int maxholes = goods.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_MAX_HOLE, 3);

        GoodsData curmaterialinfo = new GoodsData();
        int stuffindex = 0;
        int ownnum = 0;

        if (openholes < maxholes)
        {
            stuffindex = DataManager.Instance.inlayCost.Costlist[openholes].Materialindex;
        }
        else
        {
            // With maxholes 0 the material index stays 0, so no material is looked up and the
            // owned count stays 0.
            if(maxholes!=0)
                stuffindex = DataManager.Instance.inlayCost.Costlist[maxholes - 1].Materialindex;
        }

        if (stuffindex != 0)
        {
            curmaterialinfo = GoodsManager.Instance.GetGoods(stuffindex);
            ownnum = PlayerManager.Instance.GetMainPlayer().GetGoodsNum(curmaterialinfo.GoodsName);
        }

        // When all allowed holes are open, the cost widgets are cleared. With five or more opened
        // holes the code falls through to the final empty text.
        if (openholes < 5)
        {
            if (openholes == maxholes)
            {
                BoreLable.text = DataManager.Instance.GetString(710246);
                DescLable.text = DataManager.Instance.GetString(710248) + ":";
                GoodsNum.text = string.Empty;
                Btn_Inlay.gameObject.SetActive(false);
                return;
            }
            if (openholes < maxholes)
            {
                if (curmaterialinfo != null)
                {
                    Btn_Inlay.FindChild("GoodsIcon").GetComponent<UISprite>().spriteName = curmaterialinfo.IconName;
                    Btn_Inlay.FindChild("LevelIcon").GetComponent<UISprite>().spriteName = GoodsManager.Instance.GetLevelIconName(curmaterialinfo.Quality);
                    Btn_Inlay.gameObject.SetActive(true);
                }

                // The count is red while the owned amount is below the row's cotnum, and green
                // once it meets or exceeds it.
                if (ownnum < DataManager.Instance.inlayCost.Costlist[openholes].cotnum)
                {
                    GoodsNum.text = ownnum.ToString() + "/" + DataManager.Instance.inlayCost.Costlist[openholes].cotnum.ToString();
                    GoodsNum.color = Color.red;
                }
                else
                {
                    GoodsNum.text = ownnum.ToString() + "/" + DataManager.Instance.inlayCost.Costlist[openholes].cotnum.ToString();
                    GoodsNum.color = Color.green;
                }
                return;
            }
            else
            {
                Btn_Inlay.gameObject.SetActive(false);
            }
        }

        GoodsNum.text = string.Empty;
        
    }

    /// <summary>
    /// Empties the window without calling Show, so the bore and inlay buttons and the cost text
    /// keep their last state.
    /// </summary>
    public void PutOutGoods()
    {
        EquipIcon.gameObject.SetActive(false);
        EquipLevel.gameObject.SetActive(false);

        goodsId = 0;
        curgood = null;

        for (int i = 0; i < MaxNum; i++)
        {
            ClearInfo(i);
        }
    }

    /// <summary>
    /// 因为装备镶嵌对应消耗，所以当镶嵌完成后需要更新宝石个数
    /// </summary>
    public void UpDataUI()
    {
        // Reloads the item by goodsId from the main player and repaints it through PutInGoods, so
        // hole and material counts reflect the player's current data. It then calls UpFountion(11)
        // on the player.
        if (goodsId != 0)
        {
            PutInGoods(PlayerManager.Instance.GetMainPlayer().GetPlayerGoods(goodsId));
            PlayerManager.Instance.GetMainPlayer().UpFountion(11);
        }
    }

    /// <summary>
    /// Fills the stone tips panel. The level sprite name is built from GoodLevel, so GoodLevel 1
    /// gives "Icon_00" plus 35, that is "Icon_0035".
    /// </summary>
    private void ShowGoodsTips(GoodsData goodsdata)
    {
        GoodsTips.SetActive(true);

        NameLabel.text = DataManager.Instance.GetNameColor(goodsdata.Quality) + DataManager.Instance.GetString(goodsdata.TextName) + "[-]";

        TypeLabel.text = DataManager.Instance.GetString(700171);

        Desclabel.text = DataManager.Instance.GetString(goodsdata.DescID);

        GoodsIcon.spriteName = goodsdata.IconName;

        if (goodsdata.Quality > 0)
        {
            GoodsLevel.gameObject.SetActive(true);
            GoodsLevel.spriteName = GoodsManager.Instance.GetLevelIconName(goodsdata.Quality);
        }
        else
        {
            GoodsLevel.gameObject.SetActive(false);
        }

        GoodsLevel1.spriteName = "Icon_00" + (34 + goodsdata.GoodLevel);
        GoodsLevel1.MakePixelPerfect();

        if (PlayerManager.Instance.GetMainPlayer().GetGoodsNum(goodsdata.GoodsName) >= 3)
        {
            bCanUp = true;
        }
        else 
        {
            bCanUp = false;
        }
    }

    /// <summary>
    /// Stores the stone index in the slot so a later click can open its tips. The quality frame
    /// appears only for Quality above 1, a stricter test than the equipment icon's above-zero test.
    /// </summary>
    private void SetBoxInfo(GoodsData goodsdata, int index)
    {
        BoxItem[index].goodsindex = goodsdata.GoodIndex;
        BoxItem[index].GoodsIcon.gameObject.SetActive(true);
        BoxItem[index].GoodsIcon.spriteName = goodsdata.IconName;
        BoxItem[index].GoodsIcon.MakePixelPerfect();
        if (goodsdata.Quality > 1)
        {
            BoxItem[index].GoodsLevel.gameObject.SetActive(true);
            BoxItem[index].GoodsLevel.spriteName = GoodsManager.Instance.GetLevelIconName(goodsdata.Quality);
        }
        else
        {
            BoxItem[index].GoodsLevel.gameObject.SetActive(false);
        }

        BoxItem[index].Goods_Level.gameObject.SetActive(true);
        BoxItem[index].Goods_Level.MakePixelPerfect();

        BoxItem[index].GoodsName.gameObject.SetActive(true);
        BoxItem[index].GoodsName.text = DataManager.Instance.GetNameColor(goodsdata.Quality) + DataManager.Instance.GetString(goodsdata.TextName) + "[-]";
    }

    /// <summary>
    /// Marks holes from the opened count down to the sealed count as sealed. Example: openindex 4
    /// and sealindex 2 mark slots 3 and 2; when openindex is not above sealindex, nothing changes.
    /// These values come from GetAddValue, whereas the hole counts elsewhere use GetAddMin.
    /// </summary>
    private void SetBoxSealState(Goods goods)
    {
        int openindex = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_OPEN_HOLE, 3);
        int sealindex = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_SEAL_OPEN_HOLE, 3);

        if (openindex > sealindex)
        {
            for (int i = openindex - 1; i >= sealindex; i--)
            {
                BoxItem[i].SealIcon.gameObject.SetActive(true);
                BoxItem[i].bSeal = true;
            }
        }
    }

    /// <summary>
    /// Returns the one-based slot index, or -1 when no slot was clicked since the last Show or
    /// Hide.
    /// </summary>
    public int GetChoseIndex()
    {
        return CurChoseIndex;
    }

    #endregion 接口

    #region 事件回调

    /// <summary>
    /// Only click events are handled; every other event type is ignored.
    /// </summary>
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
    /// A name like "Btn_3" parses to index 3 and sets CurChoseIndex to 4. If that slot holds a
    /// stone and is not a punchable hole, its tips open and the method returns. Otherwise control
    /// falls through to the switch, where slot names match no case; names like "Btn_Help" fail the
    /// parse and reach their case.
    /// </summary>
    private void _OnClick(string name)
    {
        if (name.StartsWith("Btn_"))
        {
            int index = 0;
            if (int.TryParse(name.Replace("Btn_", string.Empty), out index))
            {
                CurChoseIndex = (index+1);
                if (!BoxItem[index].bCanOpen && BoxItem[index].goodsindex != 0)
                {
                    GoodsData _tm = GoodsManager.Instance.GetGoods(BoxItem[index].goodsindex);
                    if (_tm != null)
                    {
                        UIManager.Instance.ShowGoodsTips(_tm, ShowType.SHOW_INLAY);
                        return;
                    }
                }
            }
        }

        switch (name)
        {
            case "Btn_Help":
                HelpPanel.gameObject.SetActive(true);
                break;

            case "Btn_HelpOK":
                HelpPanel.gameObject.SetActive(false);
                break;

            // Tips for the equipment are built from the player's current copy of the item, looked
            // up by goodsId.
            case "Btn_Goods":
                if (goodsId != 0)
                {
                    UIManager.Instance.ShowGoodsTips(PlayerManager.Instance.GetMainPlayer().GetPlayerGoods(goodsId), ShowType.SHOW_INLAY);
                }
                break;

            // Shows tips for the hole material, choosing the same cost row that ShowCostNum uses.
            case "Btn_Inlay":
                if (curgood != null)
                {
                    int curholes = curgood.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_OPEN_HOLE, 3);
                    int maxholes = curgood.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_MAX_HOLE, 3);
                    int curindex = 0;
                    if (curholes < maxholes)
                    {
                        curindex = DataManager.Instance.inlayCost.Costlist[curholes].Materialindex;
                    }
                    else
                    {
                        curindex = DataManager.Instance.inlayCost.Costlist[maxholes - 1].Materialindex;
                    }
                    UIManager.Instance.ShowGoodsTips(GoodsManager.Instance.GetGoods(curindex), ShowType.SHOW_OTHER);
                }
                break;

            // Punching needs an item in the window; without one it only logs an error.
            case "Btn_Bore":
                if (goodsId == 0)
                {
                    Helper.LogError("打孔物品为空");
                    return;
                }
                SendSealMsg();
                break;

            // Requests the shop list from the server; the reply is handled outside this window.
            case "Btn_Shop":
                {
                    ReqShopDataMessage _msg = new ReqShopDataMessage();
                    _msg.shopType = ShopType.Shop;
                    NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(_msg, (int)_msg.msgID));
                }
                break;

            // Relies on an earlier slot click, since CurChoseIndex minus one indexes BoxItem. The
            // removal cost is formatted into text 710316 and confirmed through CreateTip, with
            // this window as the handler.
            case "Btn_Remove":
                GoodsData _goods = GoodsManager.Instance.GetGoods(BoxItem[CurChoseIndex - 1].goodsindex);
                if (_goods != null)
                {
                    string _context = DataManager.Instance.GetString(710316);
                    int cost = 0;
                    cost = _goods.RemoveCost;
                    _context = string.Format(_context, cost.ToString());
                    UIManager.Instance.CreateTip(false, 710316, _context, this);
                    GoodsTips.SetActive(false);
                }         
                break;

            // The case text must match the close widget's name exactly as it is spelled in the
            // hierarchy.
            case "Bin_Close":
                GoodsTips.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// 获取需要的开孔的强化石－编号
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private int GetCostNum(int index, out int opennum)
    {
        // Adds the cotnum of every punchable slot up to and including index, counting them in
        // opennum. Example: punchable slots 1 and 2 with index 2 give the cost of row 1 plus row 2
        // and an opennum of 2.
        int num = 0;
        opennum = 0;
        for (int i = 0; i < MaxNum; i++)
        {
            if (BoxItem[i].bCanOpen && i <= index)
            {
                num += DataManager.Instance.inlayCost.Costlist[i].cotnum;
                opennum++;
            }
        }
        return num;
    }

    public override void OnCheckMessageTips(int type, bool bCheck, EBtnType btnType)
    {
        // Stores the tip type, which InitCompent resets to 0 on the next Show.
        tipstype = type;

        switch (btnType)
        {
            case EBtnType.OK:
                {
                    // Saving BreakHole as 1 makes SendSealMsg skip this confirmation on later
                    // punches and send the type 11 request directly.
                    if (bCheck)
                    {
                        LocalSetting.SetOnlineSetting("BreakHole", 1);
                    }
                    // Confirmation always sends the type 11 punch request for the current item,
                    // whether or not the box was checked.
                    reqPunchHoleMessage(goodsId, 11);
                }
                break;

            case EBtnType.Cancel:
                break;
        }
        
    }

    /// <summary>
    /// 如果材料足够的话点击打孔按钮，不用打开第二次温馨提示了，直接打孔
    /// </summary>
    private void SendSealMsg()
    {
        // Works on the player's current copy of the item. When the material for the next hole is
        // short, it sends a type 11 request, asking first with a tip that shows the row's Diamond
        // value unless BreakHole is 1. Stock here is counted by material index, while ShowCostNum
        // counts it by name.
        bool isShowTip = false;

        Goods _formerly = PlayerManager.Instance.GetMainPlayer().GetPlayerGoods(goodsId);
        if (_formerly == null)
        {
            Helper.LogError("找不到：" + goodsId);
            return;
        }

        int curholes = _formerly.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_OPEN_HOLE, 3);
        int maxholes = _formerly.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_MAX_HOLE, 3);

        // Kept so that ShowEffect can check the recorded hole against the item's maximum.
        this.MaxHoles = maxholes;

        if (curholes < MaxHoles)
        {
            int ownnum = PlayerManager.Instance.GetMainPlayer().GetGoodsNum(DataManager.Instance.inlayCost.Costlist[curholes].Materialindex);

            if (ownnum < DataManager.Instance.inlayCost.Costlist[curholes].cotnum)
            {
                isShowTip = true;

                if (LocalSetting.GetOnlineSetting("BreakHole") != 1 && isShowTip !=false)
                {
                    string _context = string.Empty;
                    _context = string.Format(DataManager.Instance.GetString(710561), DataManager.Instance.inlayCost.Costlist[curholes].Diamond.ToString());
                    UIManager.Instance.CreatCheckTips(1, _context, this);
                }
                else 
                {
                    reqPunchHoleMessage(goodsId, 11);
                }
                
                return;
            }
            else 
            {
                isShowTip = false;
            }
        }

        // The enough-material path records the opened hole count in curOpenHole for ShowEffect and
        // sends a type 1 request.
        if (curholes < maxholes)
        {
            //当前开第几个孔了
            curOpenHole = curholes;

            reqPunchHoleMessage(goodsId, 1);
        }
    }

    /// <summary>
    /// 打孔的数据消息发送 打孔和填补孔通用
    /// </summary>
    /// <param name="id"></param>
    private void reqPunchHoleMessage(long id, int type)
    {
        // One message serves both request types; the caller's type value selects what the server
        // does with the item ID.
        ReqPunchHoleMessage _msg = new ReqPunchHoleMessage();

        _msg.type = type;
        _msg.ID = id;
        NetManager.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(_msg, (int)_msg.msgID));
    }

    /// <summary>
    /// 播放镶嵌的特效
    /// </summary>
    public void ShowEffect(int flag)
    {
        // With flag 1 the effect moves to the slot named "Btn_" plus curOpenHole minus one, so
        // curOpenHole 2 gives "Btn_1". Any other flag puts it back at the origin under Btn_Goods.
        if (flag == 1)
        {
            if (curOpenHole <= MaxHoles)
            {
                string _curoptr = "Btn_" + (curOpenHole - 1);

                Transform boxitem = this.transform.FindChild(_curoptr);
                if (boxitem != null && effectobj != null)
                {
                    effectobj.transform.localPosition = boxitem.transform.localPosition;
                }
            }
        }
        else
        {
            if (effectobj != null)
                effectobj.transform.localPosition = Vector3.zero;
        }

        // The effect is turned off before it is turned on again, so it is re-enabled even when it
        // is already active.
        if (effectobj != null)
        {
            effectobj.SetActive(false);
            effectobj.gameObject.SetActive(true);
        }
    }

    private void Update()
    {
        
    }

    #endregion 事件回调

    public long GetEquipID()
    {
        return goodsId;
    }

    #region  自动镶嵌

    /// <summary>
    /// Treats pos as a hole attribute value and recurses upward past holes that already hold a
    /// stone, returning the slot offset pos - 122. Example: with 3 max holes, maxPos is 124, and
    /// stones at 122 and 123 give 2. It returns -1 past maxPos or when no item is present.
    /// </summary>
    public int GetEmptyHole(int pos)
    {
        if (curgood == null)
        {
            return -1;
        }
        int maxPos = 122 + curgood.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_MAX_HOLE, 3) - 1;
        EGOODS_ADDON_PRO attribute = (EGOODS_ADDON_PRO)pos;
        if (pos > maxPos)
        {
            return -1;
        }
        else if (curgood.HasStoneAttribute(attribute))
        {
            return GetEmptyHole(pos + 1);
        }
        else
        {
            return pos - 122;
        }
    }

    /// <summary>
    /// Returns true when any of the five hole attributes equals the given stone index. Without an
    /// item it returns false.
    /// </summary>
    public bool CheckSameStone(int index)
    {
        if (curgood == null)
        {
            return false;
        }
        if (curgood.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_1, 3) == index)
        {
            return true;
        }
        if (curgood.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_2, 3) == index)
        {
            return true;
        }
        if (curgood.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_3, 3) == index)
        {
            return true;
        }
        if (curgood.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_4, 3) == index)
        {
            return true;
        }
        if (curgood.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_5, 3) == index)
        {
            return true;
        }
        return false;
    }
    #endregion
}

/// <summary>
/// One slot's widgets and state. goodsindex 0 means no stone, bCanOpen marks a hole that can still
/// be punched, and bSeal marks a sealed hole.
/// </summary>
public class MagicItem
{
    public int goodsindex;
    public bool bCanOpen;

    public UISprite GoodsIcon;
    public UISprite GoodsLevel;
    public UISprite Goods_Level;//level1
    public UILabel GoodsName;
    public UISprite SealIcon;
    public bool bSeal;
}
