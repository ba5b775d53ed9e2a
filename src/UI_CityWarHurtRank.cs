/*
 * Shows a city war damage ranking of trades, with one row for the main player's own trade and up
 * to ten rows for the top of the server list. A button slides the panel in and out. Open calls
 * Show, which runs Init once to cache the eleven CityWarHurtRank rows and the TweenPosition. Open
 * then hides every row and shows again only the rows it fills. Clicks arrive through OnUIEvent and
 * _OnClick, which flips bRankShow and starts the slide tween.
 */
using UnityEngine;

public class UI_CityWarHurtRank : UIWindow
{

    /// <summary>移动排名和界面间的距离
    /// </summary>
    private TweenPosition tweenPoint;

    /// <summary>是否初始化
    /// </summary>
    private bool bInit = false;
    /// <summary>控件初始化
    /// </summary>
    private CityWarHurtRank[] CityWarHurtRankList = new CityWarHurtRank[11];

    /// <summary>伤害排名界面显示或隐藏标志
    /// </summary>
    private bool bRankShow = true;


    private void Start()
    {
    }

    /// <summary>每帧调用
    /// </summary>
    private void Update()
    {

    }

    /// <summary>显示dialog
    /// </summary>
    public override void Show()
    {
        base.Show();
        Init();
    }

    /// <summary>关闭dialog
    /// </summary>
    public override void Hide()
    {
        base.Hide();
    }
    private void Init()
    {
        if (bInit)
        {
            return;
        }

        bInit = true;

        tweenPoint = transform.GetComponent<TweenPosition>();

        // Rows 0 to 9 come from hurtRank00 to hurtRank09. Row 10 is looked up on its own, because
        // the same prefix would give hurtRank010.
        for (int i = 0; i < 10; ++i)
        {
            string tran = "center/hurtRank/hurtRank0" + i;
            CityWarHurtRankList[i] = transform.FindChild(tran).GetComponent<CityWarHurtRank>();
            CityWarHurtRankList[i].Init();
        }
        CityWarHurtRankList[10] = transform.FindChild("center/hurtRank/hurtRank10").GetComponent<CityWarHurtRank>();
        CityWarHurtRankList[10].Init();
    }
    public void Open(com.game.proto.ResCityWarRankListMessage msg)
    {
        // Show comes first so that Init has filled CityWarHurtRankList before the rows are used.
        Show();
        for (int i = 0; i < CityWarHurtRankList.Length; i++)
        {
            // Every row starts hidden, so rows the message does not reach stay off screen,
            // including row 0 when the player's trade is not in the list.
            CityWarHurtRankList[i].gameObject.SetActive(false);
        }
        float hurt = 0.0f;
        // Row 0 holds the player's own trade, and its texts are cleared so nothing from an earlier
        // message remains.
        CityWarHurtRankList[0].sname.text = string.Empty;
        CityWarHurtRankList[0].shurt.text = string.Empty;
        for (int i = 0; i < msg.tradehurtlist.Count; i++)
        {

            // Any entry, even one past the tenth, fills row 0 when its ID equals the main player's
            // trade ID.
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID == msg.tradehurtlist[i].ID)
            {
                CityWarHurtRankList[0].sname.text = msg.tradehurtlist[i].tname;
                CityWarHurtRankList[0].shurt.text = msg.tradehurtlist[i].hurtvalue.ToString();
                // A zero total shows 0.0% instead of dividing by zero. Otherwise, 250 out of a
                // total of 1000 gives 25.0% with the "0.0" format.
                if (msg.tradehurtlist[i].totalhurtvalue == 0)
                {
                    hurt = 0.0f;
                }
                else
                {
                    hurt = (float)msg.tradehurtlist[i].hurtvalue * 1.0f / (float)msg.tradehurtlist[i].totalhurtvalue * 100.0f;
                }
                CityWarHurtRankList[0].shurt.text = CityWarHurtRankList[0].shurt.text + "(" + hurt.ToString("0.0") + "%)";
                CityWarHurtRankList[0].gameObject.SetActive(true);
            }

            // List entry i goes to row i + 1, so entries 0 to 9 fill rows 1 to 10. Later entries
            // are only checked against the player's trade.
            if (i < 10)
            {
                CityWarHurtRankList[i + 1].sname.text = msg.tradehurtlist[i].tname;
                CityWarHurtRankList[i + 1].shurt.text = msg.tradehurtlist[i].hurtvalue.ToString();
                if (msg.tradehurtlist[i].totalhurtvalue == 0)
                {
                    hurt = 0.0f;
                }
                else
                {
                    hurt = (float)msg.tradehurtlist[i].hurtvalue * 1.0f / (float)msg.tradehurtlist[i].totalhurtvalue * 100.0f;
                }
                CityWarHurtRankList[i + 1].shurt.text = CityWarHurtRankList[i + 1].shurt.text + "(" + hurt.ToString("0.0") + "%)";
                CityWarHurtRankList[i + 1].gameObject.SetActive(true);
            }
        }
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
        if (name.Equals("btn_hiddle") == true)
        {
            // There are no buttons to swap here. The flag flips, and the panel slides out when the
            // flag becomes false and back in when it becomes true.
            bRankShow = !bRankShow;
            SetRankShowHide(bRankShow);
        }
    }


    /// <summary>让排行榜界面收起和显示
    /// </summary>
    /// <param name="bShow">ture|false</param>
    private void SetRankShowHide(bool bShow)
    {
        // The hidden position is at x -149.82 and the shown position at x 149.82, both with y 0
        // and z 600.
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

        // Rewinding first makes the tween start from the chosen from position on each click.
        tweenPoint.ResetToBeginning();
        tweenPoint.enabled = true;
    }
}
