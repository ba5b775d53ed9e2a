/*
 * Displays a log window with seven fixed rows, each with a text label, a time label and a
 * background line, plus a description label. Show finds these widgets once. On every opening it
 * then puts the scroll panel back to its recorded start position and clip region before the base
 * window shows and InitLog runs.
 */
using UnityEngine;

public class UILog : UIWindow
{
    private UIPanel LogPanel;
    private GameObject Table;
    private UILabel[] LogLable = new UILabel[7];
    private UILabel[] TimeLable = new UILabel[7];
    private GameObject[] BgLine = new GameObject[7];
    private UILabel DescLabel;
    private Vector3 stratpos;
    private Vector4 stratclip;
    private int LogDay = 0;
    private bool bInit;

    private void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;
            LogPanel = transform.FindChild("LogPanel").GetComponent<UIPanel>();
            Table = LogPanel.transform.FindChild("Table").gameObject;

            // Children are numbered 1 to 7, so index i-1 in each array holds row i. A missing
            // child makes the chained GetComponent call throw.
            for (int i = 1; i <= 7; i++)
            {
                LogLable[i - 1] = Table.transform.FindChild("label" + i).GetComponent<UILabel>();
                TimeLable[i - 1] = Table.transform.FindChild("timelabel" + i).GetComponent<UILabel>();
                BgLine[i - 1] = Table.transform.FindChild("bg" + i).gameObject;
            }

            DescLabel = transform.FindChild("Desclabel").GetComponent<UILabel>();
            stratpos = LogPanel.transform.localPosition;
            stratclip = LogPanel.baseClipRegion;
        }

        LogPanel.transform.localPosition = stratpos;
        LogPanel.baseClipRegion = stratclip;
    }

    public override void Show()
    {
        InitCompent();
        base.Show();
        InitLog();
    }

    public override void Hide()
    {
        base.Hide();
    }

    private void InitLog()
    {
    }
}
