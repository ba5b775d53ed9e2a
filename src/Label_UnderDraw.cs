/*
 * Shows a text label with an underline built from underscore characters in a second label, sized
 * to the text's width.
 */
using UnityEngine;

public class Label_UnderDraw : MonoBehaviour
{
    private UILabel labInfo;
    private UILabel labUnder;
    private bool bInit = false;

    /// <summary>
    /// Looks up both child labels once; SetInfo calls it first, so no other setup is needed.
    /// </summary>
    private void Initcompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        labInfo = base.transform.Find("Label_Info").GetComponent<UILabel>();
        labUnder = base.transform.Find("Label_Under").GetComponent<UILabel>();
    }

    public void SetInfo(string strInfo)
    {
        this.Initcompent();
        this.labInfo.text = strInfo;
        this.labUnder.text = string.Empty;
        float sizeX = this.labInfo.GetSizeX(strInfo);
        float num2 = this.labUnder.GetSizeX("_");
        // Underscores needed are the text width divided by one underscore's width, truncated, plus
        // the line count; e.g. width 95 and underscore 10 give 9, plus 1 line gives 10.
        int num3 = ((int)(sizeX / num2)) + this.labInfo.GetLineCount();
        for (int i = 0; i < num3; i++)
        {
            UILabel label = this.labUnder;
            label.text = label.text + "_";
        }
    }
}
