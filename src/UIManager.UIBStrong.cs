/*
 * Shows ways for the player to get stronger. UIBStrong fills a left list with one StrongItemLeft
 * per entry of DataManager.GetStrengConfig(). Picking an entry fills a right list with one
 * StrongItemRight per mode of that entry. List items are pooled: they are made from prefab
 * children the first time they are needed, then reused and hidden rather than destroyed. Each left
 * item is named with its index, so the click handler can turn the name back into an index into
 * strengInfoList. A right item's go button either asks whether to fly to a named target, when
 * mapId is nonzero, or opens the feature chosen by modeId; in both cases it closes the parent
 * window.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.game.proto;

/// <summary>
/// Left list entry that shows an icon sprite and a localized category name. Its child widgets are
/// looked up lazily on the first SetData.
/// </summary>
public class StrongItemLeft : MonoBehaviour
{
    UISprite goodQuality;
    UISprite goodIcon;
    UILabel label_strong;
    bool bInit = false;

    void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        goodQuality = transform.FindChild("goodkuang").GetComponent<UISprite>();
        goodIcon = transform.FindChild("good").GetComponent<UISprite>();
        label_strong = transform.FindChild("label").GetComponent<UILabel>();
    }

    /// <summary>
    /// typeSId is a string table ID resolved through DataManager, and iconName is used directly as
    /// the sprite name.
    /// </summary>
    public void SetData(int typeSId, string iconName)
    {
        Init();
        goodIcon.spriteName = iconName;
        label_strong.text = UnitySingleton<DataManager>.Instance.GetString(typeSId);
    }
}

/// <summary>
/// Right list entry that shows one mode's description. It keeps the mode info and the owning window
/// so its go button can act on them and close the window.
/// </summary>
public class StrongItemRight : UIController
{
    UILabel label_strong_desc;
    StrengThenModeInfo myStrengInfo;
    UIBStrong myBStrong;
    bool bInit = false;
    void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        label_strong_desc = transform.FindChild("label").GetComponent<UILabel>();
    }

    /// <summary>
    /// Stores the mode and owner before the label is set. These are needed later by _OnClick,
    /// mapfly and OnMessageBox.
    /// </summary>
    public void SetData(StrengThenModeInfo strengInfo, UIBStrong bStrong)
    {
        Init();
        myStrengInfo = strengInfo;
        myBStrong = bStrong;
        label_strong_desc.text = UnitySingleton<DataManager>.Instance.GetString(strengInfo.descId);
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        base.OnUIEvent(name, envent);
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
    /// Resolves myStrengInfo.mapId to a string, looks that string up as a monster and as a
    /// position, and sends a ReqUseFlyMessage to the game server. costType is always 3. The method
    /// returns without sending when no monster matches.
    /// </summary>
    void mapfly()
    {
        ReqUseFlyMessage msg = new ReqUseFlyMessage();
        string monsterID = UnitySingleton<DataManager>.Instance.GetString(myStrengInfo.mapId);
        MonsterBase moste = UnitySingleton<DataManager>.Instance.GetMonster(monsterID);
        PosItem posItem = UnitySingleton<DataManager>.Instance.GetMonsterPosInfo(monsterID);
        msg.mapId = (int)posItem.mapid;
        msg.costType = 3;
        if (moste == null)
        {
            return;
        }
        msg.targetID = (int)moste.Index;
        // NPCType 3 maps to targetType 2, and NPCType 2 maps to targetType 1. Any other NPCType
        // leaves targetType at its default value.
        if (moste.NPCType == 3)
        {
            msg.targetType = 2;
        }
        else if (moste.NPCType == 2)
        {
            msg.targetType = 1;
        }
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));
    }
    /// <summary>
    /// Handles the answer to the 730016 tip raised in _OnClick. OK sends the fly request. Cancel
    /// passes the same target string to the main player's FindRole, and the direction it returns is
    /// ignored.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        base.OnMessageBox(index, btnType);
        switch (btnType)
        {
            case EBtnType.Unknow:
                break;
            case EBtnType.OK:
                if (index == 730016)
                {
                    mapfly();
                }
                break;
            case EBtnType.Cancel:
                if (index == 730016)
                {
                    Vector3 dire = Vector3.zero;
                    UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindRole(UnitySingleton<DataManager>.Instance.GetString(myStrengInfo.mapId), out dire);
                }
                break;
            case EBtnType.Close:
                break;
        }
    }

    /// <summary>
    /// A nonzero mapId opens a tip with this item as the receiver, so the player's choice comes
    /// back to OnMessageBox. A zero mapId opens the feature whose STRONGWAY value is modeId.
    /// </summary>
    void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "btn_go":
                if (myStrengInfo.mapId != 0)//找NPC
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 730016, UnitySingleton<DataManager>.Instance.GetString(730016), this);
                }
                else
                {
                    DoStrongWay((STRONGWAY)myStrengInfo.modeId);
                }

                // The parent window closes on every go click, including when a tip is still
                // waiting for an answer.
                myBStrong.Hide();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Opens the feature chosen by type. Several branches first check a FunctionCanUse ID, and some
    /// refuse with the tip 710652. NONE and FINDWAY do nothing.
    /// </summary>
    void DoStrongWay(STRONGWAY type)
    {
        switch (type)
        {
            case STRONGWAY.NONE:
                break;
            case STRONGWAY.FINDWAY:
                break;
            case STRONGWAY.ZONE:
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(56))//寻路
                {
                    UnitySingleton<UIManager>.Instance.ShowZoneByQuest();
                }
                break;
            case STRONGWAY.ROLE:
                UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UICHARACTER);
                break;
            case STRONGWAY.DUANZAO:
                // The DUANZAO, SHANGHANG and MOUNT branches each refuse while cross-server or
                // inside a trade-war or city-war scene. These checks run before the feature gate.
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR
                    || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(4))//镶嵌
                {
                    UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UIINLAY);
                }
                break;
            case STRONGWAY.SHANGHANG:
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR
                    || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(43))//寄售
                {
                    UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.Auction);
                }
                break;
            case STRONGWAY.SKILL:
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(29))
                {
                    UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UISKILL);
                }
                break;
            case STRONGWAY.MOUNT:
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR
                    || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(1))
                {
                    // The mount window also needs a scene other than ROOM_WAR_SCENE and a current
                    // mount with ID above 0. In a war scene it shows tip 710631. With no mount,
                    // nothing happens.
                    if (UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_WAR_SCENE)
                    {
                        if (UnitySingleton<DataManager>.Instance.CurMountList.ID > 0)
                        {
                            UnitySingleton<UIManager>.Instance.ShowUIMount();
                        }

                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710631));
                    }
                }
                break;
            case STRONGWAY.PAYACT:
                UnitySingleton<UIManager>.Instance.ShowUIChargeAction();
                break;
            case STRONGWAY.MARKET:
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                // Instead of opening a window directly, this branch asks the server for the shop
                // data.
                ReqShopDataMessage shopMsg = new ReqShopDataMessage();
                shopMsg.shopType = ShopType.Shop;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(shopMsg, (int)shopMsg.msgID));
                break;
            case STRONGWAY.ACTIVITY:
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(19))
                {
                    UnitySingleton<NetManager>.Instance.SendReqActivityInfoMessage();
                }
                break;
            case STRONGWAY.REWARD:
                UnitySingleton<NetManager>.Instance.SendReqOnlineWelfareMessage();
                break;
        }
    }
}

/// <summary>
/// The window that owns both lists. It keeps the config entries in strengInfoList, whose index
/// matches each left item's name suffix.
/// </summary>
public class UIBStrong : UIWindow
{
    UIPanel leftPanel;
    UIPanel rightPanel;
    UIGrid leftGrid;
    UIGrid rightGrid;
    Vector3 panelLXmove;
    Vector2 panelLXoffset;

    Vector3 panelRXmove;
    Vector2 panelRXoffset;

    StrongItemLeft strongLeftPre;
    StrongItemRight strongrightPre;

    bool bInit = false;

    List<StrengthenInfo> strengInfoList;
    List<StrongItemLeft> strengItemList;
    List<StrongItemRight> strengItemRList;

    /// <summary>
    /// Caches panels, grids and the two prefab items once, guarded by bInit.
    /// </summary>
    void Awake()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        leftPanel = transform.FindChild("left").GetComponent<UIPanel>();
        leftGrid = leftPanel.transform.FindChild("grid").GetComponent<UIGrid>();

        rightPanel = transform.FindChild("right").GetComponent<UIPanel>();
        rightGrid = rightPanel.transform.FindChild("grid").GetComponent<UIGrid>();
        strongLeftPre = transform.FindChild("prefab/strongItem").GetComponent<StrongItemLeft>();
        strongrightPre = transform.FindChild("prefab/strongItemRight").GetComponent<StrongItemRight>();
        strengItemList = new List<StrongItemLeft>();
        strengItemRList = new List<StrongItemRight>();
        // These starting panel positions and clip offsets are restored on every refill, so each
        // list reopens scrolled to its start.
        panelLXmove = leftPanel.transform.localPosition;
        panelLXoffset = leftPanel.clipOffset;
        panelRXmove = rightPanel.transform.localPosition;
        panelRXoffset = rightPanel.clipOffset;
    }

    /// <summary>
    /// Rebuilds strengInfoList from the config and shows one left item per entry. If there is at
    /// least one entry, it selects the first one and fills the right list with its modes.
    /// </summary>
    public void SetItemLeftData()
    {
        StrengthenConfig strengConfig = UnitySingleton<DataManager>.Instance.GetStrengConfig();
        strengInfoList = new List<StrengthenInfo>();
        for (int i = 0; i < strengConfig.strengThens.Count; i++)
        {

            StrengthenInfo cell = strengConfig.strengThens[i];
            StrongItemLeft item = null;
            // Pooled items are reused by index, and new ones are created only when the config has
            // more entries than the pool.
            if (i < strengItemList.Count)
            {
                item = strengItemList[i];
            }
            else
            {
                item = Instantiate(strongLeftPre);
                strengItemList.Add(item);
            }
            item.transform.parent = leftGrid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            // The index is zero-padded to two digits. For example, 0 gives "StrongItem_00", 9
            // gives "StrongItem_09" and 10 gives "StrongItem_10". _OnClick parses the suffix back,
            // so "09" becomes 9.
            item.transform.name = "StrongItem_" + (i > 9 ? i.ToString() : "0" + i);
            item.SetData(cell.TypeNameID, cell.IconName);
            item.gameObject.SetActive(true);
            strengInfoList.Add(cell);
        }

        leftGrid.Reposition();
        // Grid.Reposition runs first, and then the scroll position is reset to the values captured
        // in Awake.
        leftPanel.transform.localPosition = panelLXmove;
        leftPanel.clipOffset = panelLXoffset;
        // Setting the first toggle marks it as selected, and its modes are shown without waiting
        // for a click.
        if (strengConfig.strengThens.Count > 0)
        {
            strengItemList[0].transform.GetComponent<UIToggle>().value = true;
            SetItemRightData(strengInfoList[0]);
        }
    }

    /// <summary>
    /// Hides every pooled right item, then reactivates and fills only as many as this entry has
    /// modes. Extra items stay hidden.
    /// </summary>
    void SetItemRightData(StrengthenInfo strengInfo)
    {
        CleanRightGrid();
        for (int i = 0; i < strengInfo.strengThenModeInfos.Count; i++)
        {

            StrongItemRight item = null;
            if (i < strengItemRList.Count)
            {
                item = strengItemRList[i];
            }
            else
            {
                item = Instantiate(strongrightPre);
                strengItemRList.Add(item);
            }
            item.transform.parent = rightGrid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.transform.name = "StrongRItem_" + (i > 9 ? i.ToString() : "0" + i);
            item.SetData(strengInfo.strengThenModeInfos[i], this);
            item.gameObject.SetActive(true);
        }

        rightGrid.Reposition();
        rightPanel.transform.localPosition = panelRXmove;
        rightPanel.clipOffset = panelRXoffset;
    }
    /// <summary>
    /// Only deactivates the left items. Show then turns back on only as many as the config holds.
    /// </summary>
    void CleanGrid()
    {
        for (int i = 0; i < strengItemList.Count; i++)
        {
            strengItemList[i].gameObject.SetActive(false);
        }
    }

    void CleanRightGrid()
    {
        for (int i = 0; i < strengItemRList.Count; i++)
        {
            strengItemRList[i].gameObject.SetActive(false);
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        base.OnUIEvent(name, envent);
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
    /// Left item clicks are recognized by the name prefix. The parsed suffix selects
    /// strengInfoList[index], whose modes fill the right list.
    /// </summary>
    void _OnClick(string name)
    {
        if (name.StartsWith("StrongItem_"))
        {
            string spli = name.Replace("StrongItem_", string.Empty);
            int index = 0;

            // A suffix that cannot be parsed is logged, and the click is ignored.
            if (!int.TryParse(spli, out index))
            {
                Debug.LogError("转型失败:" + spli);
                return;
            }
            SetItemRightData(strengInfoList[index]);
            return;
        }

        switch (name)
        {
            case "btn_close":
                Hide();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The left list is rebuilt from the config on every open.
    /// </summary>
    public override void Show()
    {
        base.Show();
        SetItemLeftData();
    }

    /// <summary>
    /// Left items are hidden before closing, so stale entries do not show on the next open.
    /// </summary>
    public override void Hide()
    {
        CleanGrid();
        base.Hide();
    }
}
