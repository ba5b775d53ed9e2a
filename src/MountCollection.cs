/*
 * Window that lists the mount collection groups, one ItemReward row per group, under a UIGrid. On
 * Show it caches its widgets, reads the main player's occupation and the group list from
 * NetManager, and then builds or refreshes the rows. Rows are named "Item_" plus a zero-padded
 * group id. ItemReward parses that name on clicks, and GroupIsActivedWhenBtnClick uses it to find
 * the row after a successful activation. Hide deactivates the rows, and ShowTips opens a text
 * panel that Btn_Help closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MountCollection : UIWindow
{
    /// <summary>
    /// Ensures the widget lookups in InComtent run only on the first Show.
    /// </summary>
    private bool Isnite=false;
    private GameObject Panel;
    private GameObject Item;
    private UIGrid _UIGrid;
    private GameObject DescPanel;
    private UILabel  Desc;

    /// <summary>
    /// Group data for the rows, fetched again from NetManager on each Show.
    /// </summary>
    public List<MountCollectionItem> MountList;

    //角色类型
    private int actor = 0;
    private GameObject Grid;

    public int ItemCount;
    #region
    /// <summary>
    /// True until the first SHowGroupItem call, which clones a row for every group without checking
    /// existing children.
    /// </summary>
    private bool IsFirstOpenDone = true; 
    #endregion
    private void Start()
    {
    }
    private List<int> NeedIdList = new List<int>();
    /// <summary>
    /// 初始化
    /// </summary>
    private void InComtent()
    {
        if (Isnite == false)
        {
            Isnite = true;
           
            Panel = transform.FindChild("Panel").gameObject;
            Item = Panel.transform.FindChild("Item").gameObject;
            Grid = Panel.transform.FindChild("Grid").gameObject;
            _UIGrid = Grid.GetComponent<UIGrid>();
            DescPanel = transform.FindChild("DescPanel").gameObject;
            Desc = DescPanel.transform.FindChild("Panel/Desc").GetComponent<UILabel>();
        }
        //如果玩家对象不为空获取
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null)
        {
            // If no main player exists, actor keeps its previous value, which starts at 0.
            actor = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
        }
        //获取服务器信息
        MountList = UnitySingleton<NetManager>.Instance.MountCollectList;
    }
    /// <summary>
    /// 显示描述
    /// </summary>
    /// <param name="strId">xml里的TextID</param>
    public void ShowTips(int strId)
    {
        string tips = UnitySingleton<DataManager>.Instance.GetString(strId);
        
        Desc.text = tips;
        DescPanel.SetActive(true);
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        { 
            case "Btn_Help":
                DescPanel.SetActive(false);
                break;

        }
    }
    public override void Show()
    {
        base.Show();
        InComtent();
        // The template row stays hidden; clones are activated one by one after they are filled.
        Item.SetActive(false);
        SHowGroupItem();
    }
    private void SHowGroupItem()
    {
        //玩家坐骑组 数目
        ItemCount = MountList.Count;

        // Number of rows already under the grid, used to choose between reusing and rebuilding the
        // rows.
        int ItemExit =  Grid.transform.childCount;

        //判断是否是首次打开坐骑界面调用（当且仅当调用一次）
        if (IsFirstOpenDone)
        {
            IsFirstOpenDone = false;
            //坐骑item显示
            for (int i = 0; i < ItemCount; i++)
            {
                MountCollectionItem obj = MountList[i];
                if(Item != null)
                {
                    GameObject g = GameObject.Instantiate(Item) as GameObject;
                    g.transform.parent = Grid.transform;
                    g.transform.localPosition = Vector3.zero;
                    g.transform.localScale = Vector3.one;
                    // The naming gives group 5 the name "Item_005" and group 12 the name
                    // "Item_012", which matches what GroupIsActivedWhenBtnClick builds and what
                    // ItemReward parses.
                    g.transform.name=("Item_00")+(obj.q_id);
                    if (obj.q_id >= 10)
                    {
                        g.transform.name = ("Item_0") + (obj.q_id);
                    }
                    ItemReward ItemR = g.GetComponent<ItemReward>();
                    ItemR.ShowItem(obj, actor);
                    // Clones copy the template's inactive state, so each one is switched on
                    // explicitly.
                    g.SetActive(true);
                }
            }
            //reposition一下子
            _UIGrid.repositionNow = true;
        }
        else
        {
            //是否在激活状态的时候
            if (ItemExit >= ItemCount)
            {
                // When enough rows exist, they are refilled in place by matching each row's name
                // to a group id.
                GiveInforMationToItem();
            }
            else
            {
                //重新显示前销毁grid下面的所有子对象
                for (int i = 0; i < ItemExit; i++)
                {
                    // Existing rows are destroyed before rebuilding so that rows from the old list
                    // do not stay in the grid.
                    GameObject m_obj = Grid.transform.GetChild(i).gameObject;
                    GameObject.Destroy(m_obj);
                    
                }
                for (int i = 0; i < ItemCount; i++)
                {
                    MountCollectionItem obj = MountList[i];
                    if (Item != null)
                    {
                        GameObject g = GameObject.Instantiate(Item) as GameObject;
                        g.transform.parent = Grid.transform;
                        g.transform.localPosition = Vector3.zero;
                        g.transform.localScale = Vector3.one;
                        g.transform.name = ("Item_00") + (obj.q_id);
                        if (obj.q_id >= 10)
                        {
                            g.transform.name = ("Item_0") + (obj.q_id);
                        }
                        ItemReward ItemR = g.GetComponent<ItemReward>();
                        ItemR.ShowItem(obj, actor);
                        g.SetActive(true);
                    }
                }
                // Clones are placed at the origin, so the grid must lay them out again.
                _UIGrid.repositionNow = true;
            }
        }
    }
    /// <summary>
    /// 更新item显示
    /// </summary>
    private void GiveInforMationToItem()
    {
        for (int i = 0; i < ItemCount; i++) 
        {
            // Only the first ItemCount children are visited; each one is matched to the group
            // whose q_id equals the number in its name, refilled, and re-activated after HideItem
            // turned it off.
            GameObject m_obj = Grid.transform.GetChild(i).gameObject;
            string ItemName = m_obj.transform.name.Replace("Item_",string.Empty);
            int Id = 0;
            if(int.TryParse(ItemName,out Id))
            {
                for (int k = 0; k < MountList.Count; k++)
                {
                    if (Id == MountList[k].q_id)
                    {
                        ItemReward ItemR = m_obj.GetComponent<ItemReward>();
                        ItemR.ShowItem(MountList[k], actor);
                        m_obj.SetActive(true);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 当Item中任意坐骑按钮点击后刷新相应组件
    /// </summary>
    /// <param name="successedId">成功激活的坐骑组的坐骑Id</param>
    public void GroupIsActivedWhenBtnClick(int successedId)
    {
        // Repeats the row-naming rule used when cloning, so that id 7 finds "Item_007".
        string GroupName = ("Item_00") + (successedId);
        if (successedId >= 10)
        {
            GroupName = ("Item_0") + (successedId);
        }
        GameObject itemReward = Grid.transform.FindChild(GroupName).gameObject;
        ItemReward ItemR = itemReward.GetComponent<ItemReward>();
        // Blocks further activation requests from this row, and then sets the same sprite and
        // label that ShowItem uses for state 2.
        ItemR.IsActived = true;
        UISprite Btn_Active_Bg = itemReward.transform.FindChild("Btn_Active/Sprite").GetComponent<UISprite>();
        Btn_Active_Bg.spriteName = "ZB_button";
        UILabel Btn_Active_label = itemReward.transform.FindChild("Btn_Active/Label").GetComponent<UILabel>();
        Btn_Active_label.text = UnitySingleton<DataManager>.Instance.GetString(700433);

    }
    public override void Hide()
    {
        // Rows are deactivated before the base window hides; the next Show re-activates them by
        // refilling or rebuilding.
        HideItem();
        base.Hide();
    }
    /// <summary>
    /// 隐藏
    /// </summary>
    private void HideItem()
    {
        int ItemExit = Grid.transform.childCount;
        
        for (int i = 0; i < ItemExit; i++)
        {
            GameObject m_obj = Grid.transform.GetChild(i).gameObject;
            m_obj.SetActive(false);
        }
    }
    private void Update()
    {
        
    }
}
