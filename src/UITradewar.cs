/*
 * Lists the guild members marked as fighters and lets a player with a suitable guild job remove
 * one. Show runs Init once, clears the selection, rebuilds the list from DataManager's member
 * table and shows the kick button only when the guild job is 1 or 2. Clicking a member row stores
 * its player id, and the kick button then sends that id with code 2 through NetManager.
 * ChangeJoinWarFighter removes a member from the local list and from the shown rows.
 */
using com.game.proto;
using System.Collections.Generic;
using UnityEngine;

public class UITradewar : UIWindow
{
    /// <summary>
    /// member 容器
    /// </summary>
    private UIGrid grid;

    /// <summary>
    /// item Prefab
    /// </summary>
    private Transform MemberItem;

    /// <summary>
    /// 剔除按钮
    /// </summary>
    private Transform Btn_Kickout;

    /// <summary>
    /// 是否初始化
    /// </summary>
    bool isInit = false;

    //当前选中成员
    long curcheckid = 0;

    //动态战斗成员列表
    private DynamicItemManager FighterList = new DynamicItemManager();

    /// <summary>
    /// Members shown, in row order; SetFighterData rebuilds it on every Show.
    /// </summary>
    List<TradeMemberInfo> me = new List<TradeMemberInfo>();

    public UITradewar()
    {
    }

    #region MonoBehaviour functions
    void Start()
    {
    }

    void Update()
    {
    }
    #endregion

    #region InitComponents

    /// <summary>
    /// Init components
    /// </summary>
    private void Init()
    {
        if (isInit)
            return;
        grid = transform.FindChild("MemberPanel/Grid").GetComponent<UIGrid>();
        MemberItem = transform.FindChild("MemberPanel/Item_TradeMember");
        Btn_Kickout = transform.FindChild("ButtonBottom/Btn_KickOut");
        MemberItem.gameObject.SetActive(false);

        isInit = true;
    }

    public override void Show()
    {
        base.Show();
        Init();
        // Cleared on each opening, so a kick needs a row clicked after the window is shown.
        curcheckid = 0;
        SetFighterData();
        if (isPos(1) || isPos(2))
        {
            Btn_Kickout.gameObject.SetActive(true);
        }
        else
        {
            Btn_Kickout.gameObject.SetActive(false);
        }
    }

    public override void Hide()
    {
        base.Hide();
    }
    #endregion

    /// <summary>
    /// 设置战斗成员
    /// </summary>
    private void SetFighterData()
    {
        FighterList.HideDate(grid.transform);
        me.Clear();
        // Only entries whose isfighter is set are kept.
        foreach (TradeMemberInfo info in UnitySingleton<DataManager>.Instance.MyTradeMenber.Values)
        {
            if (info.isfighter)
            {
                me.Add(info);
            }
        }

        //按战力排序
        me.Sort(delegate(TradeMemberInfo mA, TradeMemberInfo mB)
        {
            if (mA.nFightPower < mB.nFightPower)
                return -1;

            return 1;
        });

        for (int i = 0; i < me.Count; i++)
        {
            // Row i is taken from FighterList with the template and the "member" prefix, so rows
            // follow the sorted order.
            Transform t = FighterList.InitDate(grid.transform, MemberItem, i, "member");
            Item_TradeMember item = t.GetComponent<Item_TradeMember>();
            if (item != null)
            {
                item.SetData(me[i],true);
            }
        }
        grid.repositionNow = true;
    }

    bool isPos(byte pos)
    {
        // True only when the player's guild job equals pos exactly.
        if (UnitySingleton<DataManager>.Instance.GetmyGuildJob() == pos)
        {
            return true;
        }
        return false;
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        // Does nothing until a member row has been clicked.
        if (name.EndsWith("Btn_KickOut") && curcheckid != 0) //剔除
        {
            UnitySingleton<NetManager>.Instance.SendFighter(curcheckid, 2);//踢出
        }
    }
    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        // Any clicked object carrying an Item_TradeMember becomes the selection; other objects
        // leave it unchanged.
        Item_TradeMember item = obj.GetComponent<Item_TradeMember>();
        if (item != null)
        {
            curcheckid = item.playerID;
        }
    }

    public void ChangeJoinWarFighter(long id)
    {
        int len = me.Count;
        for (int i = 0; i < len; i++)
        {
            // Only the first member with this id is removed from the list.
            if (me[i].playerid == id)
            {
                me.RemoveAt(i);
                break;
            }
        }

        len = FighterList.ItemlistShow.Count;
        // The shown rows are updated by FighterList, then the grid is laid out again.
        FighterList.ChangeJoinWarFighter(id);
        grid.repositionNow = true;
    }
}
