/*
 * Routes game events and server messages to the sub-panels of the main HUD: team changes, trade
 * invites, chat, shop and mall, mounts, storage, inlay, city war, guides and screen effects. Most
 * methods forward to one panel such as uiMainMenu, uiBottom, uiChat or uiMall, and many skip the
 * call when that panel field is null; those without a check need the field assigned. Several entry
 * points call InitCompnent while bInit is false, so the panel references exist before they are
 * used. The mail, zone-strategy and rank panels are loaded on first request and cached in their
 * fields. Coroutines run the camera shake and the delayed guide display, which waits for its
 * target transform to appear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.game.proto;
using UnityEngine;

public partial class UIMainController : UIController
{
    #region COMPONENT
    /// <summary>
    /// The left panel is cleared unconditionally, so uiLeft must be assigned; the social panel is
    /// cleared only when GetUISocial returns a non-null instance.
    /// </summary>
    public void TeamDestroy()
    {
        uiLeft.TeamDestroy();
        if (GetUISocial() != null)
        {
            GetUISocial().TeamDestroy();
        }
    }

    /// <summary>
    /// Only the left panel receives the member id; the social panel's OutTeam takes no argument.
    /// </summary>
    public void OutTeam(long uID)
    {
        uiLeft.OutTeam(uID);
        if (GetUISocial() != null)
        {
            GetUISocial().OutTeam();
        }
    }

    public void UpdateTeam()
    {
        uiLeft.UpdateTeam();
    }

    /// <summary>
    /// The social panel refreshes its team view before the left panel adds the new member.
    /// </summary>
    public void AddTeam(RelationBaseData mem)
    {
        if (GetUISocial() != null)
        {
            GetUISocial().UpdateTeam();
        }
        uiLeft.AddTeam(mem);
    }

    public void ShowShopUI(ResShopDataMessage msg)
    {
        if (uiMainMenu != null)
            uiMainMenu.ShowShopUI(msg);
    }

    public void HideSell(bool bshow)
    {
        if (uiMainMenu != null)
            uiMainMenu.HideSell(bshow);
    }

    /// <summary>
    /// Each call appends to DataManager's waitInviteInfos with no duplicate check, so a repeated
    /// invite is queued twice, and the bottom invite tip is switched on.
    /// </summary>
    public void SetTradeInvite(InviteInformation info)
    {
        UnitySingleton<DataManager>.Instance.waitInviteInfos.Add(info);
        uiBottom.showInviteTip(true);
    }

    /// <summary>
    /// Only toggles the tip; the queued invites in waitInviteInfos are left as they are.
    /// </summary>
    public void ShowTradeInvite(bool show)
    {
        uiBottom.showInviteTip(show);
    }

    public void UpdateTradeDeedForGod()
    {
        uiMainMenu.UpdateTradeDeedForGod();
    }

    public UITrade GetTrade()
    {
        return uiMainMenu.GetTrade();
    }

    public UITradeManage GetTradeManage()
    {
        return uiMainMenu.GetTradeManage();
    }

    public void HideGuild()
    {
        uiMainMenu.HideGuild();
    }

    public void ShowTopLevel()
    {
        if (uiBottom != null)
        {
            uiBottom.ShowTopLevel();
        }
    }

    public void ShowExpBar()
    {
        // The experience bar is drawn only while the bottom window is currently shown.
        if (uiBottom != null && uiBottom.showWindow == true)
        {
            uiBottom.ShowExpBar();
        }
    }

    /// <summary>
    /// Copies each field of the network chat message into a ChatInfo and hands it to the chat
    /// panel; chatType is cast to ECHATTYPE without a range check, and goodsID/goodsModelID carry
    /// any item linked in the message.
    /// </summary>
    public void OnChat(ResChatMessage chat)
    {
        ChatInfo info = new ChatInfo();
        info.nSenderCamp = chat.camp;
        info.nSenderID = chat.sendPlayerID;
        info.toPlayerID = chat.toPlayerID;
        info.strData = chat.content;
        info.bVipLevel = chat.vipLevel;
        info.bGM = chat.isgm;
        info.strSenderName = chat.sendPlayerName;
        info.strTargetName = chat.toPlayerName;
        info.type = (ECHATTYPE)chat.chatType;
        info.goodsid = chat.goodsID;
        info.goodsindex = chat.goodsModelID;
        uiChat.AddChat(info);
        info = null;
    }

    /// <summary>
    /// A system line sets only the text and type, so the sender, target and item fields keep their
    /// defaults.
    /// </summary>
    public void AddChatMes(string info)
    {
        ChatInfo chatinfo = new ChatInfo();
        chatinfo.strData = info;
        chatinfo.type = ECHATTYPE.CHAT_SYSTEM;
        uiChat.AddChat(chatinfo);
    }

    public void ShowChatBtnList(long PlayerID, string playername, int index)
    {
        if (uiChat != null)
        {
            uiChat.ShowBtnList(PlayerID, playername, index);
        }
    }

    /// <summary>
    /// The stored chat data is cleared even when uiChat is null; the panel is then emptied, its
    /// mini chat refreshed and its mini chat items removed.
    /// </summary>
    public void ClearChatData()
    {
        UnitySingleton<DataManager>.Instance.ClearChatData();
        if (uiChat != null)
        {
            uiChat.Clear();
            uiChat.UpdateMiniChat();
            uiChat.CleanMinChatItem();
        }
    }

    /// <summary>
    /// Initialises the components first if needed, so the social lookup runs against a built HUD.
    /// </summary>
    public void UpdateUITeamState()
    {
        if (!bInit)
        {
            InitCompnent();
        }
        if (GetUISocial() != null)
        {
            GetUISocial().UpdateTeam();
        }
    }

    public bool ShowByType(MainMenuType type)
    {
        return uiMainMenu.ShowbyType(type);
    }

    public void ShowSkillInType(int type)
    {
        uiMainMenu.ShowSkillInType(type);
    }

    public void ShowCheckInfo(Player role)
    {
        if (uiCheckInfo != null)
            uiCheckInfo.ShowRoleInfo(role);
    }

    public void HideCheckInfo()
    {
        if (uiCheckInfo != null)
            uiCheckInfo.Hide();
    }

    /// <summary>
    /// The first call instantiates the UI_ChoisePKState prefab from Resources, parents it under
    /// Anchor(Center) with a fixed local position and unit scale, and caches it in uiChosePk; later
    /// calls only show the cached instance. The UIManager flag is set in both cases.
    /// </summary>
    public void ShowChosePK()
    {
        if (uiChosePk == null)
        {
            // The prefab must be loadable from a Resources folder; the cast to GameObject and
            // GetComponent need a UIChoisePK on its root.
            uiChosePk = ((GameObject)Instantiate(Resources.Load("UI_ChoisePKState"))).GetComponent<UIChoisePK>();
            uiChosePk.transform.parent = TranPlane.FindChild("Anchor(Center)");
            uiChosePk.transform.localPosition = new Vector3(-387, -45, 300);
            uiChosePk.transform.localScale = Vector3.one;
            uiChosePk.Show();
        }
        else
        {
            uiChosePk.Show();
        }
        UnitySingleton<UIManager>.Instance.IsChoisePKStateUI = true;
    }

    public void ShowAutoFight()
    {
        uiAutofight.Show();
    }

    /// <summary>
    /// This Goods overload calls uiGoodsTips without a null check, unlike the GoodsData and
    /// ShopGoods overloads below, so it needs the panel assigned.
    /// </summary>
    public void ShowGoodsTips(Goods goods, ShowType type)
    {
        uiGoodsTips.ShowGoodsTips(goods, type);
    }

    public void ShowGoodsTips(GoodsData goods, ShowType type)
    {
        if (uiGoodsTips != null) uiGoodsTips.ShowGoodsTips(goods, type);
    }

    public void ShowGoodsTips(GoodsData goods, ShowType type, int lasttime)
    {
        if (uiGoodsTips != null) uiGoodsTips.ShowGoodsTips(goods, type, lasttime);
    }

    public void ShowGoodsTips(ShopGoods shopgoods, ShowType type, int Shoptype, bool bshow, int num)
    {
        if (uiGoodsTips != null) uiGoodsTips.ShowGoodsTips(shopgoods, type, Shoptype, bshow, num);
    }

    /// <summary>
    /// Hides only a tips window that is currently shown.
    /// </summary>
    public void HideGoodsTips()
    {
        if (uiGoodsTips != null && uiGoodsTips.showWindow == true)
            uiGoodsTips.Hide();
    }

    public void EquipEquipment(int pos)
    {
        uiMainMenu.EquipEquipment(pos);
    }

    public void UnEquipEquipment(int pos)
    {
        uiMainMenu.UnEquipEquipment(pos);
    }

    /// <summary>
    /// After the main menu swaps the goods, ChangeDrugNum is called so the drug count follows the
    /// inventory change.
    /// </summary>
    public void ChangeGoods(Goods goods, int type)
    {
        uiMainMenu.ChangeGoods(goods, type);
        ChangeDrugNum();
    }

    public void CloseCheckEffect()
    {
        uiMainMenu.CloseCheckEffect();
    }

    public void DeletDrugList()
    {
        if (uidruglist != null)
        {
            uidruglist.DeletDrugList();
        }
    }

    public void UpShowData()
    {
        uiMainMenu.UpShowData();
    }

    public void UpTradeData()
    {
        uiMainMenu.UpTradeData();
    }

    /// <summary>
    /// Registers the cooldown on the main menu, then calls SetDrug.
    /// </summary>
    public void AddCDTime(int Cdtype, string IDType, long usetime)
    {
        uiMainMenu.AddCDTime(Cdtype, IDType, usetime);
        SetDrug();
    }

    public void UpChaterInfo()
    {
        uiMainMenu.UpChaerInfo();
    }

    public void UpdateSkillShow(int sID)
    {
        uiMainMenu.UpdateSkillShow(sID);
    }

    public void ShowQuestDetail(Quest qD)
    {
        uiMainMenu.ShowQusetDetail(qD);
    }

    public void ShowEmailNewNum()
    {
        uiTopRight.ShowEmailNum();
    }

    public void ShowFaceBookActivity(bool boo)
    {
        if (uiTopRight != null)
        {
            uiTopRight.ShowFaceBookActivity(boo);
        }
    }

    public void ClickMap(Vector2 pos)
    {
        uiMap.ClickMap(pos);
    }

    public void HidePackage()
    {
        uiMainMenu.HidePackage();
    }
    #endregion

    #region UI
    public void ShowColosseum()
    {
        // Colosseum mode can be entered before the HUD is built, so the components are initialised
        // first.
        if (!bInit)
        {
            InitCompnent();
        }
        // Colosseum mode shows the arena versions of the three bars and hides the other HUD
        // groups; ShowNormalUI turns those groups back on.
        uiTopRight.ShowColosseum();
        uiBottom.ShowColosseum();
        uiTop.ShowColosseum();
        objBottomLeft.SetActive(false);
        movRoot.gameObject.SetActive(false);
        objBottomRight.SetActive(false);
        uiLeft.gameObject.SetActive(false);
        objRight.SetActive(false);
    }

    /// <summary>
    /// Undoes ShowColosseum by restoring the normal bars and re-enabling the hidden groups. It then
    /// sets the auto-fight button from DataManager's _FunctionCanUse check on 14 and the drug
    /// button from FunctionCanUse on 28, hides the boss and city-war hurt rankings, and asks
    /// NetManager to show the level reward tip.
    /// </summary>
    private void ShowNormalUI()
    {
        if (!bInit)
        {
            InitCompnent();
        }

        uiTopRight.ShowNormal();
        uiBottom.ShowNormal();
        uiTop.ShowNormal();
        objBottomLeft.SetActive(true);
        movRoot.gameObject.SetActive(true);
        objBottomRight.SetActive(true);
        uiLeft.gameObject.SetActive(true);
        objRight.SetActive(true);
        if (UnitySingleton<DataManager>.Instance._FunctionCanUse(14, false))
        {
            btnAutoFinght.SetActive(true);
        }
        else
        {
            btnAutoFinght.SetActive(false);
        }
        if (UnitySingleton<DataManager>.Instance.FunctionCanUse(28))
        {
            CheckBtnDrug(true);
        }
        else
        {
            CheckBtnDrug(false);
        }
        HideBossHurtRank();
        HideCityWarHurtRank();

        UnitySingleton<NetManager>.Instance.showlevelrewardtip();
    }

    public void Showtradewarbar()
    {
        if (uiBottom != null)
        {
            uiBottom.ShowTradeWarBar();
        }
    }

    /// <summary>
    /// Returns null when the bottom bar is missing, so callers must check the result.
    /// </summary>
    public TradeWarBar GetTradeWarBar()
    {
        if (uiBottom != null)
        {
            return uiBottom.GetTradeWarBar();
        }
        return null;
    }

    //神界CG时用到
    public void ShowGods()
    {
        if (!bInit)
        {
            InitCompnent();
        }
    }

    public void SetTouchLimit(bool btouch)
    {
        // Setting useTouch on the child Camera's UICamera to false stops that camera from handling
        // touch input.
        transform.FindChild("Camera").GetComponent<UICamera>().useTouch = btouch;
    }

    public void ShowTeamInvite()
    {
        if (!bInit)
        {
            InitCompnent();
        }
        uiBottom.showTeamInvite();
    }

    public void ShowTeamQuest()
    {
        if (!bInit)
        {
            InitCompnent();
        }
        uiBottom.ShowTeamQuest();
    }

    public void ShowTreadQuest()
    {
        if (!bInit)
        {
            InitCompnent();
        }
        uiBottom.ShowTreadQuest();
    }

    public void ShowFriendInvite()
    {
        if (!bInit)
        {
            InitCompnent();
        }
        uiBottom.ShowFriendInvite();
    }

    public void showFoeAdd()
    {
        if (!bInit)
        {
            InitCompnent();
        }
        uiBottom.showFoeAdd();
    }

    public void CloseBottomCutTime()
    {
        CutDownLabel.gameObject.SetActive(false);
    }

    public void updataviptran(int i)
    {
        // The VIP transmit list is updated only while both the map and its transmit panel are
        // shown.
        if (uiMap.showWindow == true && uiUIMapTransmit.showWindow == true)
        {
            uiUIMapTransmit.ShowVipTransmit(i);
        }
    }

    public void ShowMapUI(Texture texture)
    {
        uiMap.Init(texture);
    }

    public void CloseMapUI()
    {
        // Hides the map only when it is shown; uiMap itself is not null-checked.
        if (uiMap.showWindow == true)
        {
            uiMap.Hide();
        }
    }

    public void SetTeamPointAtUIMap(long playerid, Vector3 point)
    {
        // Team flags are moved only while the map is open; otherwise the position update is
        // dropped.
        if (uiMap != null && uiMap.showWindow == true)
        {
            uiMap.UpdateTeamFlag(playerid, point);
        }
    }

    public void UpdateBuffCount()
    {
        // The top-left and top counters always refresh; the detailed buff list refreshes only
        // while it is open.
        uiTopLeft.UpdateBuffCount();
        uiTop.UpdateBuffCount();
        if (buffListUI != null && buffListUI.showWindow == true)
        {
            buffListUI.UpdateBuffUI();
        }
    }

    public void ShowPrivateChat(string _name)
    {
        uiChat.ShowPrivate(_name);
    }

    //房间信息
    public void ShowRoomInfo(string num)
    {
        if (uiRoomInfo != null)
        {
            uiRoomInfo.SetData(num);
        }
    }

    /// <summary>
    /// Returns the cached mail panel if it exists, otherwise loads the prefab under Center and
    /// caches it, so later calls reuse the same instance; the result is null if the load fails. The
    /// zone-strategy and rank getters below follow the same pattern.
    /// </summary>
    public UIMail GetEmailUI()
    {
        if (uiMail != null)
            return uiMail;
        uiMail = UnitySingleton<AssetManager>.Instance.LoadUIPrefab<UIMail>("NewUI/Anchor(Center)/UIMail",  Center);
        if (uiMail != null)
            return uiMail;

        return null;
    }

    public UIZoneStrategy GetUIZoneStrategy()
    {
        if (uiZoneStrategy != null)
            return uiZoneStrategy;
        uiZoneStrategy = UnitySingleton<AssetManager>.Instance.LoadUIPrefab<UIZoneStrategy>("NewUI/Anchor(Center)/UIZoneStrategy",  Center);
        if (uiZoneStrategy != null)
            return uiZoneStrategy;

        return null;
    }

    public UIRankList GetRankUI()
    {
        if (uiRankList != null)
            return uiRankList;
        uiRankList = UnitySingleton<AssetManager>.Instance.LoadUIPrefab<UIRankList>("NewUI/Anchor(Center)/UIRankList",  Center);
        if (uiRankList != null)
            return uiRankList;

        return null;
    }
    #region 副本系统
    public void ShowZoneQueuePanel(long zoneApplyID, int zoneModelID)
    {
        uiZoneQueuing.Show(zoneApplyID, zoneModelID);
    }

    public void ShowLeaderEnter(bool boo)
    {
        uiZoneQueuing.ShowLeaderEnterPanel(boo);
    }

    public void ShowTeamEnter(bool boo)
    {
        uiZoneQueuing.ShowTeamEnterPanel(boo);
    }

    public void UpdateZoneQueueTeamInfo()
    {
        uiZoneQueuing.UpdateTeamInfo();
    }

    public void HideUIZoneQueuingPanel()
    {
        uiZoneQueuing.Hide();
    }

    public void HideUIZonePanel()
    {
        if (uiZone.showWindow == true)
            uiZone.Hide();
    }
    #endregion

    #region 运营活动
    public void ShowUISmallStage()
    {
        // A hidden stage window is opened; an already open one only redraws its current page.
        if (uiSmallStage != null)
        {
            if (!uiSmallStage.showWindow)
                uiSmallStage.Show();
            else
                uiSmallStage.ShowCurPage();
        }
    }

    public void ShowUIMall(ResShopDataMessage msg)
    {
        if (uiMall != null)
        {
            uiMall.Open(msg);
        }
    }

    public void UpDateMallItem(List<ShopGoodsData> goodlist)
    {
        // Mall items are refreshed only while the mall is open.
        if (uiMall != null && uiMall.showWindow == true)
        {
            uiMall.UpDateMallItem(goodlist);
        }
    }

    public void SetChoseIndex(int index, int Itemindex)
    {
        if (uiMall != null)
        {
            uiMall.SetChoseIndex(index, Itemindex);
        }
    }

    /// <summary>
    /// Returns 0 when there is no mall panel.
    /// </summary>
    public byte GetChoseIndex()
    {
        if (uiMall != null)
        {
            return uiMall.GetChoseIndex();
        }
        return 0;
    }

    public MallGoods GetChoseGoods()
    {
        if (uiMall != null)
        {
            return uiMall.GetChoseGoods();
        }
        return null;
    }

    public void UpdateEmallMoney()
    {
        if (uiMall != null)
            uiMall.UpdateMoney();
    }

    public void ShowFashionModel(int modelid)
    {
        if (uiMall != null)
            uiMall.ShowChacterModel(modelid);
    }

    public void ShowUIChargeAction()
    {
        if (uiChargeAction != null)
            uiChargeAction.Open();
    }

    public void ShowUIChargeActionLucky()
    {
        if (uiChargeAction != null)
            uiChargeAction.OpenLucky();
    }

    /// <summary>
    /// Returns the field itself, which is null when the panel is absent.
    /// </summary>
    public UIChargeAction GetUIChargeAction()
    {
        if (uiChargeAction != null)
            return uiChargeAction;
        return null;
    }

    public void HideChargeAction()
    {
        if (uiChargeAction != null)
            uiChargeAction.Hide();
    }

    public void ShowUIKingBroad(ResAskKingBroadMessage msg)
    {
        if (uiKingBroad != null)
        {
            // The panel is shown before Open fills it from the message.
            uiKingBroad.Show();
            uiKingBroad.Open(msg);
        }
    }

    #endregion

    #region 城战
    public void ShowCityWarMessage(ResSignupMessage war)
    {
        if (uiCityWarMessageTip != null)
        {
            uiCityWarMessageTip.Open(war);
        }
    }

    public void OnResCityWarListMessage(ResCityWarListMessage war)
    {
        if (uiCityWarMessageTip != null)
        {
            uiCityWarMessageTip.ShowList(war);
        }
    }

    public void ShowCityWarHurtRank(ResCityWarRankListMessage msg)
    {
        uiCityWarHurtRank.Open(msg);
    }

    public void HideCityWarHurtRank()
    {
        uiCityWarHurtRank.Hide();
    }
    #endregion

    //颜料桶排行回复
    public void OnSetposition(ResSetpositionMessage msg)
    {
        if (uiKingBroad != null)
        {
            uiKingBroad.OnSetposition(msg);
        }
    }

    //颜料桶真赏箱回复
    public void OnResEggsAndRoseMessage(ResEggsAndRoseMessage msg)
    {
        if (uiKingBroad != null)
        {
            uiKingBroad.OnResEggsAndRoseMessage(msg);
        }
    }

    #region 坐骑
    public void ShowUIMount()
    {
        // After opening the mount panel, the MountCollection coroutine is started on this
        // controller.
        if (uiMount != null)
        {
            uiMount.Open();
            StartCoroutine(MountCollection());
        }
    }

    public void updataMount(int id)
    {
        // Mount updates go through only while the mount window is visible; otherwise they are
        // dropped.
        if (uiMount != null && uiMount.showWindow == true)
        {
            uiMount.updata(id);
        }
    }

    public void UpStarDataMount(int id)
    {
        if (uiMount != null && uiMount.showWindow == true)
        {
            uiMount.updatastar(id);
        }
    }

    public void UpMountskill()
    {
        if (uiMount != null && uiMount.showWindow == true)
        {
            uiMount.sendagain();
        }
    }

    public void MountEffect(int flag)
    {
        if (uiMount != null && uiMount.showWindow == true)
        {
            uiMount.ShoweEffect(flag);
        }
    }

    /// <summary>
    /// Returns the mount panel only while it is visible, so a hidden but existing panel yields
    /// null.
    /// </summary>
    public UIMount getuimout()
    {
        if (uiMount != null && uiMount.showWindow == true)
        {
            return uiMount;
        }
        return null;
    }

    public void MountScuess()
    {
        if (uiMount != null && uiMount.showWindow == true)
        {
        }
    }

    public void MountHotKeyScuess()
    {
        if (uiMount != null && uiMount.showWindow == true)
        {
        }
    }
    #endregion

    public bool AddSellGoods(Goods goods)
    {
        // Returns false when the main menu is missing, so the goods are treated as not added.
        if (uiMainMenu != null)
            return uiMainMenu.AddSellGoods(goods);

        return false;
    }

    public void SellClear()
    {
        if (uiMainMenu != null)
            uiMainMenu.SellClear();
    }

    public void RefreshGoodsNum(uint goodsindex, int num)
    {
        if (uiMainMenu != null)
            uiMainMenu.RefreshGoodsNum(goodsindex, num);
    }

    public void RefreshGoodsNum(List<ShopGoodsData> goodlist)
    {
        if (uiMainMenu != null)
            uiMainMenu.RefreshGoodsNum(goodlist);
    }

    public void UpDateGoodsNum(long goodsid, int num)
    {
        if (uiMainMenu != null)
            uiMainMenu.UpDateGoodsNum(goodsid, num);
    }

    /// <summary>
    /// Starts the shake coroutine; several calls run side by side without stopping earlier shakes.
    /// </summary>
    public void ShowShock(int nFrequency, int nSecond)
    {
        StartCoroutine(DoShock(nFrequency, nSecond));
    }

    IEnumerator DoShock(int nFrequency, int nSecond)
    {
        // nSecond is read as milliseconds: 1000 gives 1.0 second.
        float time = nSecond * 1.0f / 1000;
        // nFrequency/100 sets the base offset: 20 gives 0.2.
        float baseOffset = 1.0f * nFrequency / 100f;
        // One shake every 0.1 seconds, truncated: 1.0 seconds gives 10, and durations under 100 ms
        // give 0, so nothing shakes.
        int count = (int)(time / 0.1f);
        // The loop is capped at 100 shakes, so durations above 10000 ms are cut to 100 shakes.
        for (int i = 0; i < 100; i++)
        {
            if (i >= count)
            {
                yield break;
            }

            // A random extra offset of 0.01 to 0.1 is added to each shake, and the shake type is a
            // random value from 1 to 3, since the integer Range excludes 4.
            float rOffset = UnityEngine.Random.Range(0.01f, 0.1f);
            int sType = UnityEngine.Random.Range(1, 4);
            // With a base of 0.2 and an extra of 0.05, the main player shakes between -0.25 and
            // 0.25 for 0.1 seconds; GetMainPlayer must return a player.
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetShake(-baseOffset - rOffset, baseOffset + rOffset, 0.1f, 0, (EShakeType)sType);
            yield return new WaitForSeconds(0.1f);
            // Each yield of a plain value waits one frame, so every shake is followed by 0.1
            // seconds plus two frames.
            yield return 1;
            yield return 1;
        }
    }

    public void StorageAdd(ResAddBackpackMessage cmd)
    {
        if (uiMainMenu != null)
        {
            uiMainMenu.StorageAdd(cmd);
        }
    }

    public void StorageRemove(ResRemoveBackpackMessage cmd)
    {
        if (uiMainMenu != null)
        {
            uiMainMenu.StorageRemove(cmd);
        }
    }

    public void StorageChangeNumber(AmountChanged cmd)
    {
        if (uiMainMenu != null)
        {
            uiMainMenu.StorageChangeNumber(cmd);
        }
    }

    public void StorageUnlockBox(ResUnlockBoxMessage cmd)
    {
        if (uiMainMenu != null)
        {
            uiMainMenu.StorageUnlockBox(cmd);
        }
    }

    public void StorageUnlockBoxSucess(ResUnlockBoxSucessMessage cmd)
    {
        if (uiMainMenu != null)
        {
            uiMainMenu.StorageUnlockBoxSucess(cmd);
        }
    }

    public void UIMagicCubeMsg(CmdInfo cmd)
    {
        if (uiMainMenu != null)
        {
            uiMainMenu.MagicCubeMsg(cmd);
        }
    }

    #region 附魔镶嵌
    public void UIInlayPutIn(Goods goods, int type)
    {
        if (uiMainMenu != null)
        {
            uiMainMenu.PutInGoods(goods, type);
        }
    }

    public UIReslove GetReslove()
    {
        if (uiMainMenu != null)
        {
            return uiMainMenu.GetReslove();
        }
        return null;
    }

    public void ChangeToForging(MenuLeftType type)
    {
        if (uiMainMenu != null)
        {
            uiMainMenu.ChangeToForging(type);
        }
    }

    public void UIInlayPutOut(int type)
    {
        if (uiMainMenu != null)
        {
            uiMainMenu.PutOutGoods(type);
        }
    }

    public long GetInlayGoodsID()
    {
        if (uiMainMenu != null)
        {
            return uiMainMenu.GetInlayGoodsID();
        }
        // Returns 0 when the main menu is absent.
        return 0;
    }

    public int GetEmptyHole(int i)
    {
        if (uiMainMenu != null)
        {
            return uiMainMenu.GetEmptyHole(i);
        }
        return 0;
    }

    public bool CheckSameStone(int i)
    {
        if (uiMainMenu != null)
        {
            return uiMainMenu.CheckSameStone(i);
        }
        return false;
    }

    public int GetInlayChoseIndex()
    {
        if (uiMainMenu != null)
        {
            return uiMainMenu.GetChoseIndex();
        }
        // Returns -1 when the main menu is absent, unlike the mall's GetChoseIndex, which falls
        // back to 0.
        return -1;
    }
    #endregion

    public void ShowSysSetting()
    {
        if (uiSysSetting != null)
            uiSysSetting.Show();
    }

    public void ShowBlack(float time, bool bCanClick)
    {
        if (uiBlackScreen != null)
        {
            // ShowBlackUI has an empty body here, so the call has no effect; the fade itself runs
            // in uiBlackScreen with the given time and click flag.
            ShowBlackUI(false);
            uiBlackScreen.ShowBlack(time, bCanClick);
        }
    }

    public void ShowWhite(float time, bool bCanClick)
    {
        if (uiBlackScreen != null)
        {
            ShowBlackUI(false);
            uiBlackScreen.ShowWhite(time, bCanClick);
        }
    }

    public void ShowUIBlackEnd()
    {
        if (uiBlackScreen != null)
        {
            uiBlackScreen.ShowEnd();
        }
    }
    
    public void ShowBlack()
    {
        if (uiBlackScreen != null)
        {
            ShowBlackUI(false);
            uiBlackScreen.ShowBlack();
        }
    }

    public void ShowBlackUI(bool bshow)
    {
    }

    #region 新手引导
    /// <summary>
    /// A null GuideData is ignored, and nothing happens without a guide panel.
    /// </summary>
    public void ShowGuide(GuideData gData)
    {
        if (gData == null)
            return;

        if (uiGuide != null)
        {
            // Type 1 turns the guide flag on and allows movement when CanMove is 0; type 2 turns
            // it off; other types leave both flags unchanged.
            if (gData.Type == 1)
            {
                UnitySingleton<UIManager>.Instance.IsShowGuide = true;
                UnitySingleton<UIManager>.Instance.bCanMoveGuide = gData.CanMove == 0 ? true : false;
            }
            else if (gData.Type == 2)
            {
                UnitySingleton<UIManager>.Instance.IsShowGuide = false;
            }

            // Each auto flag is true when its GuideData field is 0, so a non-zero value switches
            // that automation off.
            UnitySingleton<UIManager>.Instance.AutoOpenNPC = gData.AutoOpenNPC == 0;
            UnitySingleton<UIManager>.Instance.AutoMoveNPC = gData.AutoMoveNPC == 0;
            UnitySingleton<UIManager>.Instance.AutoUseSkill = gData.AutoUseSkill == 0;

            // Pos chooses the target: empty shows the guide with no target; '@' opens the
            // new-function panel; '#' uses the target-less overload; any other text is a child
            // path under TranPlane, resolved in a coroutine.
            if (string.IsNullOrEmpty(gData.Pos))
            {
                uiGuide.Show(gData, null);
            }
            else if(gData.Pos[0] == '@')
            {
                int index = 0;
                string mesName = string.Empty;
                // "@name@3" splits into an empty first item, "name" and "3", giving mesName "name"
                // and index 3; any other item count keeps index 0 and an empty name.
                string[] itemList = gData.Pos.Split('@');
                if (itemList.Length == 3)
                {
                    // TryParse leaves index at 0 when the third item is not a number.
                    int.TryParse(itemList[2], out index);
                    mesName = itemList[1];
                }
                uiNewFunction.Init(index, mesName, gData);
                uiGuide.Show(gData, index);
            }
            else if (gData.Pos[0] == '#')
            {
                uiGuide.Show(gData);
            }
            else
            {
                StartCoroutine(WaitForShow(gData));
            }
        }
    }

    /// <summary>
    /// Polls for the child at gData.Pos up to 20 times, waiting one frame each time, since yielding
    /// the plain value 5 waits a single frame. If the child never appears, the guide is still shown
    /// with a null target.
    /// </summary>
    IEnumerator WaitForShow(GuideData gData)
    {
        for (int i = 0; i < 20; i++)
        {
            if (TranPlane.FindChild(gData.Pos) == null)
                yield return 5;
            else
                break;
        }

        // Paths into the quest grid force the quest tracker open first, so the target can exist.
        if (gData.Pos.IndexOf("UIS/Panel/Grid") != -1)
            UnitySingleton<UIManager>.Instance.ForceShowQuestTrack();

        // Paths into ActiveList open the button list and wait an extra 0.1 seconds for it to lay
        // out.
        if (gData.Pos.IndexOf("ActiveList") != -1)
        {
            ShowBtnList();
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(0.1f);
        uiGuide.Show(gData, TranPlane.FindChild(gData.Pos));
    }

    public void HideGuideBtn()
    {
    }

    /// <summary>
    /// Hides the whole guide; HideLastGuide below only hides its button and resets its alpha,
    /// leaving the guide in place.
    /// </summary>
    public void HideGuide()
    {
        if (uiGuide != null)
            uiGuide.Hide();

        HideGuideBtn();
    }

    public void HideLastGuide()
    {
        if (uiGuide != null)
        {
            uiGuide.HideBtn();
            uiGuide.SetAlpha();
        }

        HideGuideBtn();
    }

    public void DestroyTips(int index)
    {
        if (uiGuide != null)
            uiGuide.DestroyTips(index);
    }

    public void HideTips()
    {
    }
    #endregion

    /// <summary>
    /// Maps each EPOS value to its anchor child of TranPlane by name; any value not listed returns
    /// null. TOP_RIGHT uses Find, the others FindChild.
    /// </summary>
    public Transform GetRootTran(EPOS pos)
    {
        switch(pos)
        {
            case EPOS.TOP:
                return TranPlane.FindChild("Anchor(Top)");
            case EPOS.TOP_LEFT:
                return TranPlane.FindChild("Anchor(TopLeft)");
            case EPOS.TOP_RIGHT:
                return TranPlane.Find("Anchor(TopRight)");
            case EPOS.LEFT:
                return TranPlane.FindChild("Anchor(Left)");
            case EPOS.RIGHT:
                return TranPlane.FindChild("Anchor(Right)");
            case EPOS.BOTTOM:
                return TranPlane.FindChild("Anchor(Bottom)");
            case EPOS.BOTTOM_LEFT:
                return TranPlane.FindChild("Anchor(BottomLeft)");
            case EPOS.BOTTOM_RIGHT:
                return TranPlane.FindChild("Anchor(BottomRight)");

            default:
                return null;
        }
    }

    public void ShowSpecialBtn(int type)
    {
        // Type 5 shows the camp button held by this controller; every other type is forwarded to
        // the top-right panel when it exists.
        if(type == 5)
        {
            ChooseCampBtn.gameObject.SetActive(true);
        }
        else if (uiTopRight != null)
        {
            uiTopRight.ShowSpecialBtn(type);
        }
    }

    public void UpdateCombo()
    {
        // The combo display is hidden whenever ComboNum is 0 or below and redrawn only when
        // positive.
        if (UnitySingleton<DataManager>.Instance.ComboNum > 0)
        {
            comboShow.gameObject.SetActive(true);
            comboShow.UpdateCombo();
        }
        else
        {
            comboShow.gameObject.SetActive(false);
        }   
    }

    //召唤按钮窗口
    public void ShowBtnList()
    {
        if (uiTopRight != null)
        {
            uiTopRight.ShowBtnList();
        }
    }

    //测试用
    public void ChangeShowNum(int num)
    {
    }


    /// <summary>
    /// Type 0 picks effect_fubenshibai; 1 and any other value keep effect_fubentongguan. The effect
    /// is loaded from Resources, placed under Anchor(Center) at scale 500 and played.
    /// </summary>
    public void EndAnimation(int type)
    {
        string strEff = "effect_fubentongguan";
        switch (type)
        {
            case 0:
                strEff = "effect_fubenshibai"; break;
            case 1:
                strEff = "effect_fubentongguan"; break;
        }
        GameObject eff = (GameObject)GameObject.Instantiate(Resources.Load(strEff));
        eff.transform.parent = TranPlane.FindChild("Anchor(Center)");
        eff.transform.localScale = new Vector3(500, 500, 1);
        eff.transform.localPosition = new Vector3(0, 230, 1000);
        eff.transform.GetComponent<Animation>().Play();
        // The effect is destroyed 2 seconds after spawning, whatever the animation's length.
        Destroy(eff,2);
    }
    #endregion
}
