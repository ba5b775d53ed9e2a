/*
 * Window for choosing a mining area and viewing its rewards. Show runs Init once to cache widgets
 * and remember the panel positions, then Recaver to destroy cloned rows and reset scrolling, and
 * then ShowMiningModel. ShowMiningModel clones one "dream" row per entry in
 * DataManager.MiningDataList, stacked downward, and selects index 0. SetRightData fills the right
 * side for a chosen index with the picture, the introduction text, and reward icons laid out
 * horizontally. Clicking a row changes the selection, Btn_Join sends a join request for the
 * selected entry, and Btn_Close hides the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMining : UIWindow 
{
    /// <summary>
    /// UI对象
    /// </summary>
    #region UI对象
    private UILabel m_IntroduceLabel;
    private UILabel m_RewardLabel;
    private MiningDreamItem m_DreamItem;
    private MiningReawardItem m_ReawardItem;
    private UIPanel m_DreamPanel;
    private UIPanel m_AwardPanel;
    private UITexture m_MainTexture;

    /// <summary>
    /// 梦境物品之间的距离
    /// </summary>
    private const int DREAM_SPACE = 120;

    /// <summary>
    /// 奖励物品之间的距离
    /// </summary>
    private const int REWARD_SPACE = 100;

    /// <summary>
    /// panel 的预制体名称
    /// </summary>
    private const string PRANT_GRID = "Grid";

    /// <summary>
    /// 是否初始化成功
    /// </summary>
    private bool m_InitSucceed = false;

    /// <summary>
    /// Panel positions captured at init; Recaver restores them to undo scrolling.
    /// </summary>
    Vector3 m_DreamlocaPos = Vector3.zero;

    Vector3 m_AwardlocaPos = Vector3.zero;
    #endregion

    /// <summary>
    /// Cloned rows, kept so they can be destroyed on the next Show or Hide.
    /// </summary>
    private List<MiningDreamItem> m_DreamItemList;
    private List<MiningReawardItem> m_ReawardItemList;

    /// <summary>
    /// Mining entries in display order, indexed by the number in each row's name.
    /// </summary>
    private List<MiningData> m_MiningDataList;

    /// <summary>
    /// Index of the selected mining entry; it is used by Btn_Join and to ignore clicks on the row
    /// that is already selected.
    /// </summary>
    private int currentItem = 0;

    /// <summary>
    /// Set from outside the window and passed through unchanged in the join request.
    /// </summary>
    public int ActivityType { set; get; }

    #region UIWindow 继承方法

    public override void Show()
    {
        base.Show();
        // Recaver must run before ShowMiningModel so that rows from an earlier Show are destroyed
        // before new ones are cloned.
        Init();
        Recaver();
        ShowMiningModel();
    }

    public override void Hide()
    {
        base.Hide();
        Recaver();
    }

    public override EUIType GetUIType()
    {
        return EUIType.UIMining;
    }

   public override void OnUIEvent(string name, EUIEvent envent)
   {
       switch (envent)
       {
           case EUIEvent.OnClick:      _OnClick(name);        break;
       }
   }

   #endregion

    #region 初始化
    private bool Init()
    {
        // Returns false when initialisation has already run, which skips the lookups on later
        // Shows.
        if (m_InitSucceed)
            return false;
        try
        {
            m_DreamPanel = base.transform.FindChild("DreamPanel").GetComponent<UIPanel>();
            m_AwardPanel = base.transform.FindChild("AwardPanel").GetComponent<UIPanel>();
            
            m_DreamItem = m_DreamPanel.transform.FindChild("Grid/DreamItem").GetComponent<MiningDreamItem>();
            m_ReawardItem = m_AwardPanel.transform.FindChild("Grid/RewardItem").GetComponent<MiningReawardItem>();

            m_MainTexture = base.transform.FindChild("Frame/back_3").GetComponent<UITexture>();
            m_IntroduceLabel = base.transform.FindChild("Frame/back_2/introduceLabel").GetComponent<UILabel>();

            m_RewardLabel = base.transform.FindChild("Frame/back_4/rewardLabel").GetComponent<UILabel>();

            // Taken before any scrolling happens, so these are the unscrolled positions.
            m_DreamlocaPos = m_DreamPanel.transform.localPosition;
            m_AwardlocaPos = m_AwardPanel.transform.localPosition;

            m_DreamItemList = new List<MiningDreamItem>();

            m_ReawardItemList = new List<MiningReawardItem>();

            m_MiningDataList = new List<MiningData>();

            this.m_RewardLabel.text = UnitySingleton<DataManager>.Instance.GetString(700334);

        }
        catch (System.Exception)
        {
		    Helper.LogError(string.Format("MiningPanel Component Find Error, By {0}", "dev"));
        }
        // The flag is set after the try block even when a lookup threw, so a failed lookup is
        // logged once and not retried.
        return m_InitSucceed = true;

    }
    #endregion

    #region Click
    private void _OnClick(string name)
    {
        if (name.Equals("Btn_Join"))
        {
            // Sends the map id and model of the selected entry together with the activity type.
            UnitySingleton<NetManager>.Instance.SendJoinMining(m_MiningDataList[currentItem].MapId, ActivityType,m_MiningDataList[currentItem].Model);
        }
        else if (name.Equals("Btn_Close"))
        {
            Hide();
        }
        else if (name.StartsWith("DreamItem"))
        {
            // Row names look like "DreamItem_3", so names[1] is "3", which parses to index 3.
            string[] names = name.Split('_');

            int index = 0;

            if (int.TryParse(names[1], out index))
            {
                // Clicking the row that is already selected does nothing, which avoids rebuilding
                // the reward icons.
                if (index.Equals(currentItem))
                    return;
                currentItem = index;

                // The index is applied only when a matching entry exists; currentItem is updated
                // before this check.
                if (m_MiningDataList.Count > currentItem)
                {
                    SetRightData(currentItem);
                }
            }
        }
    }
    #endregion

    #region UI方法

    /// <summary>
    /// 显示矿场数据
    /// </summary>
    private void ShowMiningModel()
    {
        // Destroys rows left from a previous build before cloning new ones.
        ClearDreamItemList();
        int index = 0;

        foreach (MiningData data in UnitySingleton<DataManager>.Instance.MiningDataList.Values)
        {
            var dreamItem = GameObject.Instantiate(m_DreamItem) as MiningDreamItem;
            // The "_index" suffix is what _OnClick parses to identify the clicked row.
            dreamItem.name = m_DreamItem.name + string.Format("_{0}", index);
            dreamItem.transform.parent = m_DreamPanel.transform.FindChild(PRANT_GRID);
            dreamItem.transform.localScale = Vector3.one;
            // Rows stack downward 120 units apart; with a template y of 0, index 2 sits at y =
            // -240.
            dreamItem.transform.localPosition = new Vector3(0, m_DreamItem.transform.localPosition.y - (index * DREAM_SPACE), 0);
            dreamItem.gameObject.SetActive(true);
            dreamItem.SetData(data);
            // Each new row starts toggled on; SetRightData(0) then turns every row off except the
            // first.
            dreamItem.SetToggle(true);

            m_MiningDataList.Add(data);

            m_DreamItemList.Add(dreamItem);

            index++;
        }
        if (m_MiningDataList.Count > 0)
        {
            // With no mining entries, the right side is left empty.
            SetRightData(0);
        }
    }

    /// <summary>
    ///  设置右边栏数据
    /// </summary>
    /// <param name="index">索引</param>
    private void SetRightData(int index)
    {
        // Reward icons from the previous selection are destroyed before the new ones are cloned.
        ClearRewardItemList();
        currentItem = index;
        SetDreamTogg(index);

        // The picture is set inside a coroutine, so it can appear a frame or more after the text.
        StartCoroutine(Helper.SetTexture(m_MiningDataList[index].Picture2, m_MainTexture));
        m_IntroduceLabel.text = UnitySingleton<DataManager>.Instance.GetString(m_MiningDataList[index].Introduce);

        for (int i = 0; i < m_MiningDataList[index].RewardDatas.Count; i++)
        {
            int goodsId = m_MiningDataList[index].RewardDatas[i];

            var rewardItem = GameObject.Instantiate(m_ReawardItem) as MiningReawardItem;
            rewardItem.transform.parent = m_AwardPanel.transform.FindChild(PRANT_GRID);
            rewardItem.transform.localScale = Vector3.one;
            // Reward icons are spaced 100 units to the right; with a template x of 0, the fourth
            // icon (i = 3) sits at x = 300.
            rewardItem.transform.localPosition = new Vector3(m_ReawardItem.transform.localPosition.x + (i * REWARD_SPACE), m_ReawardItem.transform.localPosition.y, 0);
            rewardItem.gameObject.SetActive(true);

            rewardItem.SetData( UnitySingleton<GoodsManager>.Instance.GetGoods(goodsId));

            m_ReawardItemList.Add(rewardItem);
        }

    }

    /// <summary>
    /// 清除梦境背包项
    /// </summary>
    private void ClearDreamItemList()
    {
        foreach (MiningDreamItem item in m_DreamItemList)
        {
            GameObject.Destroy(item.gameObject);
        }
        m_DreamItemList.Clear();
    }

    /// <summary>
    /// 清除掉落背包项
    /// </summary>
    private void ClearRewardItemList()
    {
        foreach (MiningReawardItem item in m_ReawardItemList)
        {
            GameObject.Destroy(item.gameObject);
        }
        m_ReawardItemList.Clear();
    }

    /// <summary>
    /// 设置矿场 单选唯一
    /// </summary>
    /// <param name="index">索引</param>
    private void SetDreamTogg(int index)
    {
        // Keeps a single selection by clearing every toggle and then setting only the chosen row,
        // if it exists.
        foreach (MiningDreamItem item in m_DreamItemList)
        {
            item.SetToggle(false);
        }
        if (m_DreamItemList.Count > index)
        {
            m_DreamItemList[index].SetToggle(true);
        }
    }

    /// <summary>
    /// 恢复到初始界面
    /// </summary>
    private void Recaver()
    {
        ClearDreamItemList();
        ClearRewardItemList();

        // Restoring each panel's position and zeroing its clip offset puts the NGUI scroll views
        // back at their starting point.
        m_DreamPanel.transform.localPosition = m_DreamlocaPos;
        m_DreamPanel.clipOffset = Vector2.zero;

        m_AwardPanel.transform.localPosition = m_AwardlocaPos;
        m_AwardPanel.clipOffset = Vector2.zero;
    }
    #endregion
}
