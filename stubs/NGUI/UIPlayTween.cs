// Stand-in for NGUI's UIPlayTween (no NGUI here), reduced to what src uses: a click (OnClick, or
// CGOnClick from code) folds or unfolds `tweenTarget` - hides it when shown, shows it when hidden -
// and has the UITable above re-lay its rows. No tweenTarget: nothing happens.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;

    /// <summary>A click sent from code (this game's addition to NGUI).</summary>
    public void CGOnClick() { Toggle(); }

    void OnClick() { if (enabled) Toggle(); }

    void Toggle()
    {
        if (tweenTarget == null) return;
        tweenTarget.SetActive(!tweenTarget.activeSelf);
        UITable table = GetComponentInParent<UITable>();
        if (table != null) table.repositionNow = true;
    }
}
