/*
 * Window whose Show and Hide only toggle its GameObject's active state.
 */
using UnityEngine;

public class UICheckMount : UIWindow
{
    public override void Show()
    {
        gameObject.SetActive(true);
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
    }
}
