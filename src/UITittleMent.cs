/*
 * Lists player titles from config in a grid inside the shared welfare panel and tracks which title
 * is displayed. Each Show rebuilds the list: config and server title data are copied into two
 * lists, the config list is sorted by Type, items are filled from a pool, and the grid springs to
 * a fixed position. The "only activated" toggle leaves out titles never received. UpdateShowTittle
 * applies a server change to a title's shown state and keeps at most one title recorded as shown
 * through the data store's CurTittleShowID.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// 称号面板
/// </summary>
public class UITittleMent : UIWindow 
{
    //===============================================
    private UIPanel uiWelfarePanel;
    private UIGrid uiGrid;
    private UIToggle check_GetTittle;                             // 只显示已激活
    private TittleItem tittleItemPrefab;                          
    private List<TittleInfo> tittleInfoList;                      // 称号列表
    /// <summary>
    /// Server title state, fetched by ID for each config entry in the same loop that fills
    /// tittleInfoList.
    /// </summary>
    private List<com.game.proto.TitleInfo> titleInfoList;
    private List<TittleItem> tittleItemList;
    private SpringPosition springPosition;
    private Vector3 springPos;
    /// <summary>
    /// Set during a rebuild to the title whose server state has show set.
    /// </summary>
    private int CurShowTittleID;                                  // 默认显示的ID
    //===============================================
    private bool bInit = false;
    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        uiWelfarePanel = transform.parent.FindChild("uiWelfarePanel").GetComponent<UIPanel>();
        check_GetTittle = transform.FindChild("GetTittle/btn_check_GetTittle").GetComponent<UIToggle>();
        // The grid belongs to the parent's welfare panel, not to this window.
        uiGrid = transform.parent.FindChild("uiWelfarePanel/uigrid").GetComponent<UIGrid>();
        tittleItemPrefab = transform.FindChild("prefab/TittleItem").GetComponent<TittleItem>();
        springPosition = uiGrid.GetComponent<SpringPosition>();
        // Moves the grid to (0, 174, 0) and keeps that point as the spring target for every
        // rebuild.
        springPosition.transform.localPosition = new Vector3(0,174,0);
        springPos = springPosition.transform.localPosition;
        tittleItemList = new List<TittleItem>();
    }
    private void CleanGridChild()
    {
        for (int i = 0; i < tittleItemList.Count; i++)
        {
            tittleItemList[i].gameObject.SetActive(false);
        }
    }
    private void ShowTittleItemList()
    {   // 初始化状态
        // Hides all pooled items; only titles that pass the filter are enabled again.
        CleanGridChild();
        SetDictionaryToList();
        // Sorts ascending by Type through ComparerType.
        tittleInfoList.Sort(ComparerType);

        for (int i = 0; i < tittleInfoList.Count; i++)
        {
            // With the toggle on, titles whose server recvTime is 0 or less are skipped.
            if (check_GetTittle.value && UnitySingleton<DataManager>.Instance.GetTitleInfoByID(tittleInfoList[i].TittleID).recvTime <= 0)
            {
                continue;
            }
            if (titleInfoList[i].show)
            {
                CurShowTittleID = tittleInfoList[i].TittleID;
            }
            // Pool slots follow position i in the sorted list: slot i is reused, or a clone is
            // made when the pool is shorter.
            if (i < tittleItemList.Count)
            {
                TittleItem tittleItem1 = tittleItemList[i];
                tittleItem1.gameObject.SetActive(true);
                tittleItem1.transform.name = "TittleItem_" + i.IntToString(2);
                tittleItem1.SetTittleData(tittleInfoList[i]);
            }
            else
            {
                TittleItem tittleItem = UnityEngine.Object.Instantiate(tittleItemPrefab) as TittleItem;
                tittleItem.gameObject.SetActive(true);
                tittleItem.transform.parent = uiGrid.transform;
                tittleItem.transform.localPosition = Vector3.zero;
                tittleItem.transform.localScale = Vector3.one;
                tittleItem.transform.name = "TittleItem_" + i.IntToString(2);
                tittleItem.SetTittleData(tittleInfoList[i]);
                tittleItemList.Add(tittleItem);
            }
        }
        uiGrid.Reposition();
        // Looks the spring up again if the cached reference is missing.
        if(springPosition == null)
        {
            springPosition = uiGrid.GetComponent<SpringPosition>();
        }
        if (springPosition != null)
        {
            springPosition.target = springPos;
            springPosition.enabled = true;
        }
    }
    // 比较并且排序
    int ComparerType(TittleInfo left, TittleInfo right)
    {
        // Example: types 3 and 1 compare as 1, so type 1 sorts first; equal types return 0 and get
        // no fixed order.
        if (left.Type > right.Type)
        {
            return 1;
        }
        else if (left.Type < right.Type)
        {
            return -1;
        }
        return 0;
    }
    void SetDictionaryToList()
    {
        // New lists on every call, so the copies reflect the data store at display time.
        tittleInfoList = new List<TittleInfo>();
        titleInfoList = new List<com.game.proto.TitleInfo>();
        foreach (TittleInfo value in UnitySingleton<DataManager>.Instance.TittleInfoConfig.Values)
        {
            com.game.proto.TitleInfo tt = UnitySingleton<DataManager>.Instance.GetTitleInfoByID(value.TittleID);
            titleInfoList.Add(tt);
            tittleInfoList.Add(value);
        }
    }
    // 显示或者隐藏当前的称号方法
    public void UpdateShowTittle(com.game.proto.TitleInfo titleInfo)
    {
        // Unknown title IDs are logged and nothing changes.
        TittleInfo tInfo = UnitySingleton<DataManager>.Instance.GetTittleInfo(titleInfo.titleid);
        if (tInfo == null)
        {
            Helper.LogError("报错**************");
            return;
        }
        // This title's item redraws first, whatever the new state is.
        SetShowHideById(tInfo);
        if (!titleInfo.show)
        {
            // Hiding clears the displayed-title record, whichever title it held.
            UnitySingleton<DataManager>.Instance.CurTittleShowID = 0;
        }
        else
        {
            // Example: title 5 is displayed and title 8 is now shown. Title 5's server info gets
            // show = false and its item redraws, then the record becomes 8.
            if (UnitySingleton<DataManager>.Instance.CurTittleShowID > 0 && UnitySingleton<DataManager>.Instance.CurTittleShowID != titleInfo.titleid)
            {
                com.game.proto.TitleInfo cTitleInfo = UnitySingleton<DataManager>.Instance.GetTitleInfoByID(UnitySingleton<DataManager>.Instance.CurTittleShowID);
                TittleInfo cInfo = UnitySingleton<DataManager>.Instance.GetTittleInfo(UnitySingleton<DataManager>.Instance.CurTittleShowID);
                if (cTitleInfo != null)
                {
                    cTitleInfo.show = false;
                    SetShowHideById(cInfo);
                }
            }
            UnitySingleton<DataManager>.Instance.CurTittleShowID = titleInfo.titleid;
        }
    }
    private void SetShowHideById(TittleInfo info)
    {
        // Every pooled item for this title is redrawn, hidden ones included.
        for (int i = 0; i < tittleItemList.Count; i++)
        {
            if (tittleItemList[i].tittleMyInfo.TittleID == info.TittleID)
            {
                tittleItemList[i].SetTittleData(info);
            }
        }
    }

    public override void Show()
    {
        base.Show();
        Init();
        uiWelfarePanel.gameObject.SetActive(true);
        ShowTittleItemList();
    }
    public override void Hide()
    {
        CleanGridChild();
        base.Hide();
        gameObject.SetActive(false);
        uiWelfarePanel.gameObject.SetActive(false);
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        base.OnUIEvent(name, envent);
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }
    private void _OnClick(string name)
    {
        // Changing the filter toggle rebuilds the whole list.
        if (name.Equals("btn_check_GetTittle"))
        {
            ShowTittleItemList();
        }
    }
}
