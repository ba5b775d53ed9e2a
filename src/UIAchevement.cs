/*
 * Drives the achievement window: a left column of category tips and a right grid of achievement
 * entries, both built from pooled objects that are hidden rather than destroyed. Show runs the
 * one-time setup, then orders and lays out the left tips so that categories with pushed notices
 * come first. Clicking a tip sends a request for that category. ShowAchievementByType fills the
 * right grid from the server achievement dictionary, filtered by category, by the two check
 * toggles and by the player's occupation. UpdateAchItem and SetAchTipPush refresh pooled items in
 * place, so they affect only items that already exist.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// 成就面板
/// </summary>
public class UIAchevement : UIWindow 
{
    //=========================================
    private UIPanel uiWelfarePanel;               //成就评论面板
    /// <summary>
    /// Template cloned for each right-grid entry; the clones are pooled in achitemList.
    /// </summary>
    private AchieveItem achieveItemPrefab;        //成就预设
    private AchLeftTip achTipLeft;                // 成就左边预制
    private GameObject tittleCheck;
    private GameObject getAchCheck;
    private GameObject tipAchCheck;
    private UIToggle tog_checkTittle;
    private UIToggle tog_checkGet;
    private UIToggle tog_checkTip;
    private UIGrid leftgrid;                      //成就左边滑动面板  
    private UIGrid rightgrid;                     //成就右边滑动面板
    private SpringPosition rightgridsp;            // 成就右边面板控制 成就时候用的
    /// <summary>
    /// Captured once in Init, before any scrolling; every ShowAchievementByType springs the grid
    /// back to this point.
    /// </summary>
    private Vector3 rightgridStarVec;              // 成就右边面板的初始位置信息 
    // 成就类型数据存储
    private Dictionary<int, List<AchievementInfo>> achDicType; // 外部的list结构是通过type类型区分，内部的List 是多个
    // 成就左边提示的List
    private List<AchLeftTip> achTipList;
    /// <summary>
    /// Pool of right-grid entries. Slot i is reused for the i-th shown entry, and slots past the
    /// current count stay hidden.
    /// </summary>
    private List<AchieveItem> achitemList;
    //==========================================
    private bool bInit = false;
    /// <summary>
    /// Left categories in display order, rebuilt without duplicates by CompareAchLeft.
    /// </summary>
    private List<int> AchLeftIDList;
    private List<com.game.proto.AchInfo> achievementList;
    /// <summary>
    /// Category shown most recently, kept so the check toggles can redraw the same category.
    /// </summary>
    private int nowChickType;
    //==========================================
    private void Init()
    {
        // Guard so that lookups, pools and the grouped config are created only on the first Show;
        // later Shows reuse them.
        if (bInit)
            return;
        bInit = true;
        tog_checkTittle = transform.FindChild("TittleAchieve/btn_checkTittle").GetComponent<UIToggle>();
        tog_checkGet = transform.FindChild("GetAchieve/btn_checkGet").GetComponent<UIToggle>();
        tog_checkTip = transform.FindChild("TipAchieve/btn_checkTip").GetComponent<UIToggle>();
        uiWelfarePanel = transform.parent.FindChild("uiWelfarePanel").GetComponent<UIPanel>();
        // The welfare panel is a sibling of this window, and this window keeps it hidden.
        uiWelfarePanel.gameObject.SetActive(false);
        leftgrid = transform.FindChild("leftPanel/leftGrid").GetComponent<UIGrid>();
        rightgrid = transform.FindChild("rightPanel/rightGrid").GetComponent<UIGrid>();
        rightgridsp = rightgrid.GetComponent<SpringPosition>();
        rightgridStarVec = rightgrid.transform.localPosition;
        achieveItemPrefab = transform.FindChild("prefab/Achieveitem").GetComponent<AchieveItem>();
        achTipLeft = transform.FindChild("prefab/AchTip").GetComponent<AchLeftTip>();
        tittleCheck = transform.FindChild("TittleAchieve/btn_checkTittle/bg_check").gameObject;
        getAchCheck = transform.FindChild("GetAchieve/btn_checkGet/bg_check").gameObject;
        tipAchCheck = transform.FindChild("TipAchieve/btn_checkTip/bg_check").gameObject;
        achTipList = new List<AchLeftTip>();
        achitemList = new List<AchieveItem>();
        AchLeftIDList = new List<int>();
        achievementList = new List<com.game.proto.AchInfo>();
        // Groups the achievement config by AchType, once for the lifetime of the window.
        SetAchInfoByType();
    }
    public override void Show()
    {
        base.Show();
        Init();
        // The left tips are rebuilt on every Show so their order follows the current push list.
        ShowLeftAchTip();
    }

    public override void Hide()
    {
        // Hide only deactivates pooled items; the next Show reuses them instead of instantiating
        // new ones.
        CleanLeftGridChilds();
        ClearnRightGridChilds();
        base.Hide();
    }
    // 将成就标配表中的数据进行类型的区分
    void SetAchInfoByType()
    {
        achDicType = new Dictionary<int, List<AchievementInfo>>();
        foreach (AchievementInfo value in UnitySingleton<DataManager>.Instance.AchievementInfoConfig.Values)
        {
            // The first entry of a type creates that type's list and later entries append to it,
            // so three configs of type 2 end up in one list of three.
            if (!achDicType.ContainsKey(value.AchType))
            {
                achDicType.Add(value.AchType, new List<AchievementInfo>());
            }
            achDicType[value.AchType].Add(value);
        }
    }
    //清空成就右边的面板所有子物体
    void ClearnRightGridChilds()
    {
        for (int i = 0; i < achitemList.Count; i++)
        {
            achitemList[i].gameObject.SetActive(false);
        }
    }
    //清空成就左边的面板所有子物体
    void CleanLeftGridChilds()
    {
        for (int i = 0; i < achTipList.Count; i++)
        {
            achTipList[i].gameObject.SetActive(false);
        }
    }
    void Update()
    {
        // F5 hides all left tips without rebuilding them; the next Show lays them out again.
        if (Input.GetKeyDown(KeyCode.F5))
        {
            CleanLeftGridChilds();
        }
    }
    //==================================================
    // 左边显示有成就的排序  
    void CompareAchLeft()
    {
        // Cleared first so that repeated Shows do not accumulate categories.
        AchLeftIDList.Clear();
        for (int i = 0; i < UnitySingleton<PushTimerManager>.Instance.achLestPushList.Count; i++)
        {
            // A pushed achievement ID counts only if it maps to a category, and each category is
            // added once however many of its achievements were pushed.
            if (UnitySingleton<DataManager>.Instance.AchTypeByIDs.ContainsKey(UnitySingleton<PushTimerManager>.Instance.achLestPushList[i])
                && !AchLeftIDList.Contains(UnitySingleton<DataManager>.Instance.AchTypeByIDs[UnitySingleton<PushTimerManager>.Instance.achLestPushList[i]]))
            {
                AchLeftIDList.Add(UnitySingleton<DataManager>.Instance.AchTypeByIDs[UnitySingleton<PushTimerManager>.Instance.achLestPushList[i]]);
            }
        }
        // The remaining config categories follow in the dictionary's enumeration order. Example:
        // pushes that both map to category 3, with config keys 1, 2 and 3, give the order 3, 1, 2.
        foreach (int key in UnitySingleton<DataManager>.Instance.AchleftConfig.Keys)
        {
            if (!AchLeftIDList.Contains(key))
            {
                AchLeftIDList.Add(key);
            }
        }
        
    }
    void ShowLeftAchTip()
    {
        CompareAchLeft();
        int currentIndex = 0;
        for (int i = 0; i < AchLeftIDList.Count; i++)
        {
            AchLeftTip aLItem = null;
            // Reuses the pooled tip at this position, or clones the template under the left grid
            // when the pool is shorter than the list.
            if (currentIndex < achTipList.Count)
            {
                aLItem = achTipList[currentIndex];
            }
            else
            {
                aLItem = UnityEngine.Object.Instantiate(achTipLeft) as AchLeftTip;
                aLItem.transform.parent = leftgrid.transform;
                aLItem.transform.localPosition = Vector3.zero;
                aLItem.transform.localScale = Vector3.one;
            }
            aLItem.gameObject.SetActive(true);
            // The name holds the category ID, then "AT" and the position. _OnClick reads the
            // category back from the first two characters after the prefix.
            aLItem.transform.name = "achLeft_" + AchLeftIDList[i].IntToString(2) + "AT" + i;
            aLItem.Init();
            // Only the first tip in the order gets the highlight.
            if (i == 0) // 设置第一个
            {
                aLItem.SetStarActive();
            }
            aLItem.SetData(UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.AchleftConfig[AchLeftIDList[i]].AchNameID),UnitySingleton<DataManager>.Instance.AchleftConfig[AchLeftIDList[i]].AchType);
            // A newly cloned tip joins the pool after setup, which keeps the pool index equal to
            // the position.
            if (currentIndex >= achTipList.Count)
            {
                achTipList.Add(aLItem);
            }
            currentIndex++;
        }

        // repositionNow makes the grid lay out its children on its next update, not immediately.
        leftgrid.repositionNow = true;
    }
  
//=======================================================
    void CompareAchievement()
    {
        achievementList.Clear();
        foreach (com.game.proto.AchInfo value in UnitySingleton<DataManager>.Instance.achInfoDic.Values)
        {
            achievementList.Add(value);
        }
        // Entries not yet awarded (awardTime 0 or less) sort before awarded ones, because false
        // compares below true. List.Sort is unstable, so the order inside each group is not kept.
        achievementList.Sort(CompareAchiRight);
    }
    int CompareAchiRight(com.game.proto.AchInfo left, com.game.proto.AchInfo right)
    {
        bool leftAwarded = left.awardTime > 0;
        bool rightAwarded = right.awardTime > 0;
        return leftAwarded.CompareTo(rightAwarded);
    }
    public void ShowAchievementByType(int type)
    {   
        nowChickType = type;
        // Every pooled entry is hidden first; only entries that pass the filters below are shown
        // again.
        ClearnRightGridChilds();
        CompareAchievement();
        int currentIndex = 0;
        for (int i = 0; i < achievementList.Count; i++)
        {
            com.game.proto.AchInfo info = achievementList[i];
            AchievementInfo aInfo = UnitySingleton<DataManager>.Instance.GetAchievementByID((int)info.id);
            // Achievements the server knows but the config lacks are logged and skipped.
            if (aInfo == null)
            {
                Helper.LogError("空空空"+info.id);
                continue;
            }
            if (type != aInfo.AchType)
            {
                continue;
            }
            // With the "get" toggle on, only finished entries (finishTime above 0) remain.
            if (tog_checkGet.value && info.finishTime <= 0)
            {
                continue;
            }
            // With the title toggle on, only entries that carry a title reward remain.
            if (tog_checkTittle.value && !aInfo.HasTitleReward())
            {
                continue;
            }
            //判断职业
            if(aInfo.Occ !=0 && aInfo.Occ !=UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
            {
                // An Occ of 0 means no occupation limit; any other value shows the entry only for
                // the main player's occupation.
                continue;
            }
            AchieveItem aItem = null;
            // currentIndex counts only entries that are shown, so pool slots are filled densely
            // from 0 no matter how many achievements were filtered out.
            if (currentIndex < achitemList.Count)
            {
                aItem = achitemList[currentIndex];
            }
            else
            {
                aItem = UnityEngine.Object.Instantiate(achieveItemPrefab) as AchieveItem;
            }
            aItem.gameObject.SetActive(true);
            aItem.transform.name = "achItem_" + currentIndex.IntToString(2);
            // Parent, position and scale are reset on every use, for both reused and new entries.
            aItem.transform.parent = rightgrid.transform;
            aItem.transform.localPosition = Vector3.zero;
            aItem.transform.localScale = Vector3.one;
            aItem.SetAchieveData(aInfo);
            if (currentIndex >= achitemList.Count)
            {
                achitemList.Add(aItem);
            }
            currentIndex++;
        }
        // Reposition lays the grid out at once, unlike repositionNow above; the spring then moves
        // the grid back to its starting point.
        rightgrid.Reposition();
        rightgridsp.target = rightgridStarVec;
        rightgridsp.enabled = true;
    }
    // 更新成就成果的方法
    public void UpdateAchItem(int achID)
    {

        // Every pooled entry with this ID is refreshed from config, hidden ones included; entries
        // never built are not affected.
        for (int i = 0; i < achitemList.Count; i++)
        {
            if (achitemList[i].achievementMy.AchID == achID)
            {
                if (UnitySingleton<DataManager>.Instance.AchievementInfoConfig.ContainsKey(achID))
                {
                    achitemList[i].SetAchieveData(UnitySingleton<DataManager>.Instance.AchievementInfoConfig[achID]);
                }
                else
                {
                    Helper.LogError("找不到当前ID："+achID);
                }
            }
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
        }
    }

    private void _OnClick(string name)
    {
        // A left-tip click carries the category in the clicked object's name.
        if (name.StartsWith("achLeft_"))
        {
            name = name.Replace("achLeft_", string.Empty);
            // Example: "achLeft_05AT0" becomes "05AT0", then "05", which parses to category 5.
            name = name.Substring(0, 2);
            int type = 0;
            if (int.TryParse(name, out type))
            {
                if (UnitySingleton<DataManager>.Instance.AchleftConfig.ContainsKey(type))
                {
                    // Only sends the request; the right grid is not redrawn here.
                    UnitySingleton<NetManager>.Instance.SendReqAchsMessage(UnitySingleton<DataManager>.Instance.AchleftConfig[type].AchType);
                }
                else
                {
                    Helper.LogError("找不到这个ID：" + type);
                }
            }
            else
            {
                Helper.LogError("强制转换INT失败：" + name);
            }
        }
        switch (name)
        {
            case "btn_checkTittle":
                // Both check toggles redraw the last shown category with the new filter state.
                ShowAchievementByType(nowChickType);
                break;
            case "btn_checkGet":
                ShowAchievementByType(nowChickType);
                break;
            case "btn_checkTip":
                break;
        }
    }
    //============================================
    public void SetAchTipPush(List<int> achLeftPush)
    {
        // achTipList is created in Init, so pushes that arrive before the first Show are ignored.
        if (achTipList == null)
        {
            return;
        }
        int tipNum = achLeftPush.Count;
        
        for (int i = 0; i < achTipList.Count; i++)
        {
            // Each tip is cleared first, then set if its Achkey appears anywhere in the push list;
            // a duplicate in the list only sets it again.
            achTipList[i].SetPush(false);

            for (int j = 0; j < tipNum; j++)
            {
                if (achTipList[i].Achkey == achLeftPush[j])
                {
                    achTipList[i].SetPush(true);
                }
            }
        }
    }
}
