/*
 * Shows the player's auction log as a list of at most 20 rows. ShowHistory first runs Init, which
 * finds the HistoryItem template and the Historys/Grid container once. On the first call it clones
 * 20 inactive rows from the template; on later calls it only hides the rows already there. Each
 * log is then handed to a row's HistoryItem.SetData, that row is shown, and the grid is told to
 * lay itself out again.
 */
using com.game.proto;
using UnityEngine;

/// <summary>
/// 拍卖行竞拍记录
/// </summary>
public class AuctionHistorys : UIController
{
    /// <summary>
    /// Template row; Init hides it so only its clones appear in the grid.
    /// </summary>
    private Transform auctionhistoryitem;

    /// <summary>
    /// 记录容器
    /// </summary>
    private UIGrid historygrid;

    /// <summary>
    /// 是否初始化完成
    /// </summary>
    bool isInit = false;

    void Start()
    {
    }

    void Update()
    {
    }

    public void Init()
    {
        if (!isInit)
        {
            isInit = true;
            auctionhistoryitem = this.transform.FindChild("HistoryItem");
            auctionhistoryitem.gameObject.SetActive(false);
            historygrid = transform.FindChild("Historys/Grid").GetComponent<UIGrid>();
        }
    }

    public void ShowHistory(ResMyAuctionHistorysMessage msg)
    {
        Init();
        gameObject.SetActive(true);
        int len = historygrid.transform.childCount;
        if (len == 0)//初始化
        {
            // Names are padded to two digits, so row 5 becomes Item05 and row 12 becomes Item12.
            for (int i = 0; i < 20; i++)
            {
                GameObject go = GameObject.Instantiate(auctionhistoryitem.gameObject) as GameObject;
                go.transform.parent = historygrid.transform;
                go.transform.localScale = new Vector3(1, 1, 1);
                go.transform.localPosition = Vector3.zero;
                if (i < 10)
                {
                    go.name = "Item0" + i;
                }
                else {
                    go.name = "Item" + i;
                }
                go.gameObject.SetActive(false);
            }
        }
        else //重置
        {
            for (int i = 0; i < len; i++)
            {
                historygrid.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        int count = msg.logs.Count;
        int j = 0;
        // Logs are walked from the end so the last entry lands in row 0. With 25 logs, rows 0 to 19
        // get logs 24 down to 5 and the rest are skipped by j < 20.
        for (int i = count - 1; i >= 0; i--)
        {
            if (j < 20)
            {
                HistoryItem hgoods = historygrid.transform.GetChild(j).GetComponent<HistoryItem>();
                // j advances only when the row has a HistoryItem; if it lacks one, the next log is
                // tried on that same row.
                if (hgoods != null)
                {
                    hgoods.SetData(msg.logs[i]);
                    hgoods.gameObject.SetActive(true);
                    j++;
                }
            }
        }
        historygrid.repositionNow = true;
    }

    #region UI Methods
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            // Closes on this name for any event type, since the event kind is not checked.
            case "Btn_CloseHistory":
                this.gameObject.SetActive(false);
                break;
        }
    }
    #endregion
}
