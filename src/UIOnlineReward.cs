/*
 * Lists online-time rewards in a pooled grid and keeps a local count of today's online seconds.
 * ShowOnlineReward sets the count and builds one item per configured reward. UpdateOnlineItem
 * stores a server update and refreshes the matching item, and Update advances the count once per
 * second. Show must run before ShowOnlineReward, because Init creates the pool and finds the
 * prefab.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// 在线领奖
/// </summary>
public class UIOnlineReward : UIWindow 
{

    //=========================================
    private UIPanel panel;
    private UIGrid grid;
    private Onlineitem onlineItemPrefab;
    private List<Onlineitem> onlineitemList;
    /// <summary>
    /// Seconds online today, as last given. Update advances it locally, and items receive the value
    /// only when they are refreshed.
    /// </summary>
    private int myDayOnlineTime;
    //==========================================
    private bool bInit = false;           
    private float mytime;
    //==========================================
    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        onlineItemPrefab = transform.FindChild("prefab/OnlineItem").GetComponent<Onlineitem>();
        panel = transform.FindChild("uiOnlineePanel").GetComponent<UIPanel>();
        grid = panel.transform.FindChild("uigrid").GetComponent<UIGrid>();
        onlineitemList = new List<Onlineitem>();
    }
    private void CleanGridChild()
    {
        for (int i = 0; i < onlineitemList.Count; i++)
        {
            onlineitemList[i].gameObject.SetActive(false);
        }
    }
    public void ShowOnlineReward(int dayOnlineTime)
    {
        myDayOnlineTime = dayOnlineTime;
        int currentIndex = 0;
        foreach (OnlineReward value in UnitySingleton<DataManager>.Instance.onlineRewardDic.Values)
        {
            if (currentIndex < onlineitemList.Count)
            {
                Onlineitem oItem1 = onlineitemList[currentIndex];
                oItem1.gameObject.SetActive(true);
                // The name is "OnlineItem_0" followed by the index, so index 12 gives
                // "OnlineItem_012".
                oItem1.transform.name = "OnlineItem_0" + currentIndex;
                oItem1.SetOnlineData(value, dayOnlineTime);
            }
            else
            {
                Onlineitem oItem = UnityEngine.Object.Instantiate(onlineItemPrefab) as Onlineitem;
                oItem.gameObject.SetActive(true);
                oItem.transform.name = "OnlineItem_0" + currentIndex;
                oItem.transform.parent = grid.transform;
                oItem.transform.localPosition = Vector3.zero;
                oItem.transform.localScale = Vector3.one;
                oItem.SetOnlineData(value, dayOnlineTime);
                onlineitemList.Add(oItem);
            }
            currentIndex++;
        }
        grid.repositionNow = true;
    }

    public void UpdateOnlineItem(com.game.proto.OnlineTime onlineTime)
    {
        // Unknown day IDs are logged and ignored. A known update is stored first, so the item
        // reads the new entry.
        if (UnitySingleton<DataManager>.Instance.onlineRewardDic.ContainsKey(onlineTime.dayID))
        {
            UnitySingleton<DataManager>.Instance.AddOrUpdateOnlineRewardInfo(onlineTime);
            for (int i = 0; i < onlineitemList.Count; i++)
            {
                if (onlineitemList[i].onlineMyReward.DayID == onlineTime.dayID)
                {
                    onlineitemList[i].SetOnlineData(UnitySingleton<DataManager>.Instance.onlineRewardDic[onlineTime.dayID], myDayOnlineTime);
                    // Stops at the first pooled item with this day.
                    return;
                }
            }
        }
        else
        {
            Helper.LogError("空啊啊");
        }
    }
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.F12))
        {
            grid.repositionNow = true;
        }
        // Counts whole seconds only, and the remainder is dropped on reset. Example: two frames of
        // 0.7 s sum to 1.4, which adds 1 and discards 0.4.
        mytime += Time.deltaTime;
        if (mytime >= 1)
        {
            myDayOnlineTime += 1;
            mytime = 0;
        }
    }
    public override void Show()
    {
        base.Show();
        Init();
    }
    public override void Hide()
    {
        // Items are only deactivated, so the next ShowOnlineReward reuses them.
        CleanGridChild();
        base.Hide();
    }

}
