/*
 * Draws an integer using ten child sprites named n0 to n9, one per character, with each sprite
 * name built from a fixed prefix plus the character. Setting Value places the characters 31 units
 * apart, aligned by pivot, and disables the unused sprites. Changing pivot alone does not redraw.
 */
using UnityEngine;

public class UINumSprite : MonoBehaviour
{
    public bool usePlusMinus;
    private UIWidget.Pivot mPivot;
    private int numCount;
    private int mValue;
    private bool bInit;
    private bool bDrawn;
    private UISprite[] nums = new UISprite[10];
    private char[] cNums = new char[10];
    private float xOne = 31f;

    public UIWidget.Pivot pivot
    {
        get
        {
            return mPivot;
        }

        set
        {
            if (mPivot != value)
            {
                mPivot = value;
            }
        }
    }

    public int Value
    {
        get
        {
            return mValue;
        }
        set
        {
            // Setting the same value again does not redraw, once a value has been drawn.
            if (mValue != value || !bDrawn)
            {
                mValue = value;
                bDrawn = true;
                SetValue();
            }
        }
    }

    private void SetValue()
    {
        Init();
        Vector3 v = Vector3.zero;
        string tempsr = Value.ToString();
        // Zero and positive values get a leading '+', while negatives keep the '-' from ToString.
        if (usePlusMinus && Value >= 0)
        {
            tempsr = "+" + tempsr;
        }

        numCount = tempsr.Length;
        float xtemp = 0;
        switch (mPivot)
        {
            case UIWidget.Pivot.Left:
                break;
            case UIWidget.Pivot.Center:
                // Centers the run on x=0. For example, three characters sit at -31, 0 and 31.
                xtemp -= xOne * (numCount - 1) * 0.5f;
                break;
            case UIWidget.Pivot.Right:
                // The run ends at x=0, so three characters sit at -62, -31 and 0.
                xtemp -= xOne * (numCount - 1);
                break;
        }

        // Only ten sprites exist. int.MinValue, with eleven characters, loses its last one.
        for (int i = 0; i < 10; i++)
        {
            if (i < numCount)
            {
                nums[i].spriteName = "getafont_0" + tempsr[i];
                nums[i].enabled = true;
                v = new Vector3(xtemp, 0, 0);
                nums[i].transform.localPosition = v;
                xtemp += (xOne);
            }
            else
            {
                nums[i].enabled = false;
            }
        }
    }

    private void Start()
    {
        Init();
    }

    public void Init()
    {
        if (bInit)
        {
            return;
        }

        for (int i = 0; i < 10; i++)
        {
            nums[i] = transform.FindChild("n" + i).GetComponent<UISprite>();
        }

        bInit = true;
    }
}
