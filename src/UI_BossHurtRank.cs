/*
 * Shows a world boss damage ranking of eleven rows and lets the player slide the panel in and out.
 * Show runs Init once, which caches each row's name and damage labels and the TweenPosition.
 * ShowBossHurtRank, and UpdateWorldBossHurtRank which forwards to it, then fill those labels from
 * the server list, so Show must have run at least once before them. Clicks reach _OnClick through
 * OnUIEvent, which flips bRankShow, swaps the two buttons and starts the slide tween.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_BossHurtRank : UIWindow
{

    /// <summary>显示的排名数量
    /// </summary>
    private const int rankNum = 11;

    /// <summary>存储显示伤害排名结构体数组
    /// </summary>
    private BossHurtRank[] bossHurtRanks;

    /// <summary>移动排名和界面间的距离
    /// </summary>
    private TweenPosition tweenPoint;

    /// <summary>是否初始化
    /// </summary>
    private bool bInit = false;

    /// <summary>收起按钮
    /// </summary>
    private Transform obj1;

    /// <summary>打开按钮
    /// </summary>
    private Transform obj2;


    /// <summary>伤害排名界面显示或隐藏标志
    /// </summary>
    private bool bRankShow = true;

    /// <summary>初始化伤害排名
    /// </summary>
    private void Init()
    {
        // Only the first Show does the child lookups and button setup; later Shows leave the
        // labels and button state as they are.
        if (bInit)
        {
            return;
        }

        bInit = true;

        // There is one slot per row, and each row's labels come from a child named hurtRank plus
        // the index formatted by Helper.IntToString.
        bossHurtRanks = new BossHurtRank[rankNum];

        tweenPoint = transform.GetComponent<TweenPosition>();

        for (int i = 0; i < rankNum; ++i)
        {
            bossHurtRanks[i].label_name = transform.FindChild("center/hurtRank/hurtRank" + Helper.IntToString(i, 2) + "/labelRank").GetComponent<UILabel>();
            bossHurtRanks[i].label_name.text = string.Empty;

            bossHurtRanks[i].label_hurtValue = transform.FindChild("center/hurtRank/hurtRank" + Helper.IntToString(i, 2) + "/labelhurt").GetComponent<UILabel>();
            bossHurtRanks[i].label_hurtValue.text = string.Empty;
        }

        // The starting buttons match bRankShow being true: btn_hiddle is hidden and btn_close is
        // visible.
        obj1 = transform.FindChild("btn/btn_hiddle").GetComponent<Transform>();
        obj2 = transform.FindChild("btn/btn_close").GetComponent<Transform>();
        obj1.gameObject.SetActive(false);
        obj2.gameObject.SetActive(true);

    }

    /// <summary>清除排名信息
    /// </summary>
    private void CleanRankInfo()
    {
        for (int i = 0; i < rankNum; ++i)
        {
            bossHurtRanks[i].label_name.text = string.Empty;
            bossHurtRanks[i].label_hurtValue.text = string.Empty;
        }
    }

    /// <summary>获取排名信息
    /// </summary>
    /// <param name="worldBossHurtList">WorldBossHurt协议格式的数据结构列表</param>
    public void ShowBossHurtRank(List<com.game.proto.WorldBossHurt> worldBossHurtList)
    {
        // A null list leaves the previous ranking on screen.
        if (null == worldBossHurtList)
        {
            return;
        }

        // Every row is cleared first, so rows past the list's Count end up blank, and entries past
        // the eleventh are ignored.
        for (int i = 0; i < rankNum; ++i)
        {
            bossHurtRanks[i].label_name.text = string.Empty;
            bossHurtRanks[i].label_hurtValue.text = string.Empty;

            if (i < worldBossHurtList.Count)
            {
                bossHurtRanks[i].label_name.text = worldBossHurtList[i].playerName;

                // Rows 1 to 3 show the percentage in red and row 0 in blue, using NGUI colour
                // tags, while later rows have no colour. hurtPercentage is divided by 100, so a
                // value of 1234 shows as 12.34%.
                if (i <= 3 && i > 0)
                {
                    bossHurtRanks[i].label_hurtValue.text = worldBossHurtList[i].bossHurtValue + "[FF0000](" + (float)worldBossHurtList[i].hurtPercentage / 100.0f + "%)";
                }
                else if (0 == i)
                {
                    bossHurtRanks[i].label_hurtValue.text = worldBossHurtList[i].bossHurtValue + "[6699FF](" + (float)worldBossHurtList[i].hurtPercentage / 100.0f + "%)";
                }
                else
                {
                    bossHurtRanks[i].label_hurtValue.text = worldBossHurtList[i].bossHurtValue + "(" + (float)worldBossHurtList[i].hurtPercentage / 100.0f + "%)";
                }
            }
        }
    }

    /// <summary>更新世界BOSS排名
    /// </summary>
    /// <param name="worldBossHurtList">WorldBossHurt协议格式的列表</param>
    public void UpdateWorldBossHurtRank(List<com.game.proto.WorldBossHurt> worldBossHurtList)
    {
        // This forwards the list unchanged, so both methods behave the same, including on a null
        // list.
        ShowBossHurtRank(worldBossHurtList);
    }

    /// <summary>显示dialog
    /// </summary>
    public override void Show()
    {
        base.Show();
        // ShowBossHurtRank depends on this call, since bossHurtRanks is only created inside Init.
        Init();
    }

    /// <summary>关闭dialog
    /// </summary>
    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>响应这个窗口下控件的事件
    /// </summary>
    /// <param name="name">控件名称</param>
    /// <param name="envent">对应的事件</param>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }

    /// <summary>按钮点击处理
    /// </summary>
    /// <param name="name">按钮名称</param>
    private void _OnClick(string name)
    {
        // Both buttons run the same toggle, and the buttons are set from the flag's value before
        // it flips. Starting from true, a click shows btn_hiddle, hides btn_close, sets bRankShow
        // to false and slides the panel out.
        if (name.Equals("btn_hiddle") == true)
        {
            Helper.LogError("bRankShow:" + bRankShow);
            obj1.gameObject.SetActive(bRankShow);
            obj2.gameObject.SetActive(!bRankShow);
            bRankShow = !bRankShow;
            SetRankShowHide(bRankShow);
        }

        // This is the same toggle for btn_close, so whichever button is visible reverses the last
        // slide.
        if (name.Equals("btn_close") == true)
        {
            Helper.LogError("bRankShow:" + bRankShow);
            obj1.gameObject.SetActive(bRankShow);
            obj2.gameObject.SetActive(!bRankShow);
            bRankShow = !bRankShow;
            SetRankShowHide(bRankShow);
        }
    }


    /// <summary>让排行榜界面收起和显示
    /// </summary>
    /// <param name="bShow">ture|false</param>
    private void SetRankShowHide(bool bShow)
    {
        // Only x differs between the two positions: -149.82 when hidden and 149.82 when shown,
        // with y 0 and z 600 in both.
        Vector3 hide = new Vector3(-149.82f, 0, 600);
        Vector3 show = new Vector3(149.82f, 0, 600);

        if (bShow)
        {
            tweenPoint.from = hide;
            tweenPoint.to = show;
        }
        else
        {
            tweenPoint.from = show;
            tweenPoint.to = hide;
        }

        // Rewinding to from before enabling makes each click play the whole slide from its start
        // position.
        tweenPoint.ResetToBeginning();
        tweenPoint.enabled = true;
    }
}
