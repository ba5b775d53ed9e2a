/*
 * Shows the thirty-day sign-in rewards inside the shared welfare panel. Show runs the one-time
 * setup and reveals the panel. ShowThirtyDayReward fills a pooled grid with one item per
 * configured day and springs the grid to the caller's position. UpdateThirtyDayItem stores a
 * server update and redraws the matching item. Hide hides the items, the window and the panel
 * together.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 三十天签到
/// </summary>
public class UIThirtyDayReward : UIWindow
{
    //===========================================
    private ContinuedThirtyDayItem continDayPrefab;
    private UIPanel welfarePanel;
    private UIGrid grid;
    /// <summary>
    /// May be null; the spring runs only when the grid has one.
    /// </summary>
    private SpringPosition gridSp;
    private List<ContinuedThirtyDayItem> ContinuedDayItemList;
    //===========================================
    private bool bInit = false;
    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        continDayPrefab = transform.FindChild("prefab/ContinuedThirtyDayItem").GetComponent<ContinuedThirtyDayItem>();
        welfarePanel = transform.parent.FindChild("uiWelfarePanel").GetComponent<UIPanel>();
        // The grid belongs to the parent's welfare panel rather than to this window.
        grid = welfarePanel.transform.FindChild("uigrid").GetComponent<UIGrid>();
        gridSp = grid.GetComponent<SpringPosition>();
        ContinuedDayItemList = new List<ContinuedThirtyDayItem>();
    }
    private void CleanGridChild()
    { 
        for (int i = 0; i < ContinuedDayItemList.Count; i++)
        {
            ContinuedDayItemList[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Requires a prior Show, because the pool and grid come from Init.
    /// </summary>
    public void ShowThirtyDayReward(Vector3 oldWelfareTP)
    {
        int currentIndex = 0;
        foreach (ThirtyReward value in UnitySingleton<DataManager>.Instance.thirtyRewardDic.Values)
        {
            ContinuedThirtyDayItem cdItem = null;
            // Pool slot i holds the i-th configured day; a new clone is made only when the pool
            // runs short.
            if (currentIndex < ContinuedDayItemList.Count)
            {
                cdItem = ContinuedDayItemList[currentIndex];
            }
            else
            {
                cdItem = UnityEngine.Object.Instantiate(continDayPrefab) as ContinuedThirtyDayItem;
                cdItem.transform.parent = grid.transform;
                cdItem.transform.localPosition = Vector3.zero;
                cdItem.transform.localScale = Vector3.one;
            }
            cdItem.gameObject.SetActive(true);
            // The name is "DayItem_0" plus the index, so index 15 gives "DayItem_015".
            cdItem.transform.name = "DayItem_0" + currentIndex;
            cdItem.setData(value,3);
            if (currentIndex >= ContinuedDayItemList.Count)
            {
                ContinuedDayItemList.Add(cdItem);
            }
            currentIndex++;
        }
        grid.repositionNow = true;
        // oldWelfareTP becomes the spring target, so the grid moves there after the rebuild.
        if (gridSp != null)
        {
            gridSp.target = oldWelfareTP;
            gridSp.enabled = true;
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
        // The window object and the shared panel are deactivated in addition to base.Hide.
        gameObject.SetActive(false);
        welfarePanel.gameObject.SetActive(false);
    }
    // 刷新三十天

    public void UpdateThirtyDayItem(com.game.proto.OnlineTime onlineTime)
    {

        // Unknown day IDs are only logged. A known update is saved in the data store before the
        // item re-reads it.
        if (UnitySingleton<DataManager>.Instance.thirtyRewardDic.ContainsKey(onlineTime.dayID))
        {
            UnitySingleton<DataManager>.Instance.AddOrUpdateThirtyRewardInfo(onlineTime);
            for (int i = 0; i < ContinuedDayItemList.Count; i++)
            {
                if (ContinuedDayItemList[i].thirtyMyReward.DayID == onlineTime.dayID)
                {
                    ContinuedDayItemList[i].setData(UnitySingleton<DataManager>.Instance.thirtyRewardDic[onlineTime.dayID],3);
                    // Stops after the first pooled item for this day.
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
