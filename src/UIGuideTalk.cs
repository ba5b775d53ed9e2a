/*
 * Talk panel window that leaves showing and hiding to UIWindow and reports type UIGuideTalk.
 */
using UnityEngine;

public class UIGuideTalk : UIWindow
{
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
       base.Hide();
       
    }

    public override EUIType GetUIType()
    {
        return EUIType.UIGuideTalk;
    }
}
