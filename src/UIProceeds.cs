/*
 * Shows up to three short notices in a table of fading labels. SetInfo finds the labels on first
 * use, writes the text into a slot, restarts that slot's TweenAlpha and asks the table to
 * reposition. Count tracks the taken slots, and ShowEnd lowers it but never below zero.
 */
using UnityEngine;

/// <summary>
/// title:收益提示
/// </summary>
public class UIProceeds : UIWindow
{
    UILabel[] label = new UILabel[3];
    TweenAlpha[] Ta = new TweenAlpha[3];
    private UITable Table;
    private bool bInit = false;
    private int Count = 0;

    #region built-in

    void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;
            Table = transform.FindChild("Table").GetComponent<UITable>();
            for (int i = 0; i < 3; i++)
            {
                label[i] = transform.FindChild("Table/Label" + (i + 1).ToString()).GetComponent<UILabel>();
                Ta[i] = (label[i].transform).GetComponent<TweenAlpha>();
            }
        }
    }

    /// <summary>
    /// Until three notices exist each new one takes the first slot whose fade has ended; after
    /// that older texts move down and the oldest is lost.
    /// </summary>
    public void SetInfo(string str)
    {
        InitCompent();
        if (Count < 3)
        {
            // Example: with Count 1 and only Ta[0] still fading, the loop picks slot 1. If every
            // tween is still enabled, the slot stays at Count.
            int slot = Count;
            for (int i = 0; i < 3; i++)
            {
                if (!Ta[i].enabled)
                {
                    slot = i;
                    break;
                }
            }
            label[slot].text = str;
            Ta[slot].ResetToBeginning();
            Ta[slot].enabled = true;
            Count++;
        }
        else
        {
            label[2].text = label[1].text;
            label[1].text = label[0].text;
            label[0].text = str;
            Ta[0].ResetToBeginning();
            Ta[0].enabled = true;
        }
        Table.repositionNow = true;
    }

    private void ShowEnd()
    {
        Count--;
        if (Count < 0)
        {
            Count = 0;
        }
    }

    #endregion
}
