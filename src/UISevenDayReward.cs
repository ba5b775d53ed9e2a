/*
 * Shows the seven-day login rewards inside the shared welfare panel. Show runs the one-time setup
 * and reveals the panel. ShowSevenDayReward then fills a pooled grid with one item per configured
 * day and springs the grid to the given position. UpdateSevenDayItem stores a server update and
 * refreshes the matching item. Hide hides the items, this window and the panel.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 七天连续登陆面板
/// </summary>
public class UISevenDayReward : UIWindow 
{
    //==========================================
    private ContinuedDayItem continDayPrefab;
    private UIPanel welfarePanel;
    private UIGrid grid;
    /// <summary>
    /// Optional; it is used only when the grid has a SpringPosition.
    /// </summary>
    private SpringPosition gridTp;
    private List<ContinuedDayItem> ContinuedDayItemList;
    //===========================================
    private bool bInit = false;
    //===========================================
    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        ContinuedDayItemList = new List<ContinuedDayItem>();
        continDayPrefab = transform.FindChild("prefab/ContinuedDayItem").GetComponent<ContinuedDayItem>();
        welfarePanel = transform.parent.FindChild("uiWelfarePanel").GetComponent<UIPanel>();
        // The grid is looked up inside the parent's welfare panel, not under this window.
        grid = welfarePanel.transform.FindChild("uigrid").GetComponent<UIGrid>();
        gridTp = grid.GetComponent<SpringPosition>();
    }
    private void CleanGridChild()
    {
        for (int i = 0; i < ContinuedDayItemList.Count; i++)
        {
            ContinuedDayItemList[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Call this after Show, because Init creates the pool and the grid references.
    /// </summary>
    public void ShowSevenDayReward(Vector3 oldTP)
    {
        int currentIndex = 0;
        foreach (WelfareSevenReward value in UnitySingleton<DataManager>.Instance.sevenRewardDic.Values)
        {
            ContinuedDayItem cdItem = null;
            // Reuses the pooled item at this index, or clones the template under the grid when the
            // pool is shorter than the config.
            if (currentIndex < ContinuedDayItemList.Count)
            {
                cdItem = ContinuedDayItemList[currentIndex];
            }
            else
            {
                cdItem = UnityEngine.Object.Instantiate(continDayPrefab) as ContinuedDayItem;
                cdItem.transform.parent = grid.transform;
                cdItem.transform.localPosition = Vector3.zero;
                cdItem.transform.localScale = Vector3.one;
            }
            cdItem.gameObject.SetActive(true);
            cdItem.transform.name = "DayItem_" + currentIndex;
            cdItem.setData(value,2);
            if (currentIndex >= ContinuedDayItemList.Count)
            {
                ContinuedDayItemList.Add(cdItem);
            }
            currentIndex++;
        }
        grid.repositionNow = true;
        // oldTP is the position the caller wants the grid to spring to.
        if (gridTp != null)
        {
            gridTp.target = oldTP;
            gridTp.enabled = true;
        }
    }
    public override void Show()
    {
        base.Show();
        Init();
        welfarePanel.gameObject.SetActive(true);
    }
    public override void Hide()
    {
        CleanGridChild();
        base.Hide();
        // Besides base.Hide, the game object is deactivated directly, and the shared panel with
        // it.
        gameObject.SetActive(false);
        welfarePanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// 当七天连续登陆刷新之后进行相关的刷新
    /// </summary>
    public void UpdateSevenDayItem(com.game.proto.OnlineTime onlineTime)
    {

        // Unknown day IDs are logged and skipped. A known update goes into the data store before
        // the matching item reads it again.
        if (UnitySingleton<DataManager>.Instance.sevenRewardDic.ContainsKey(onlineTime.dayID))
        {
            UnitySingleton<DataManager>.Instance.AddOrUpdateSevenRewardInfo(onlineTime);
            for (int i = 0; i < ContinuedDayItemList.Count; i++)
            {
                if (ContinuedDayItemList[i].loingMyReward.DayID == onlineTime.dayID)
                {
                    ContinuedDayItemList[i].setData(UnitySingleton<DataManager>.Instance.sevenRewardDic[onlineTime.dayID], 2);
                    // Only the first pooled item with this day is refreshed.
                    return;
                }
            }
        }
        else
        {
            Helper.LogError("空啊啊");
        }
    }
}
