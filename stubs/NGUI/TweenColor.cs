// Stand-in for NGUI's TweenColor (no NGUI here): tweens the color of the widget on its object.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void OnUpdate(float factor)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w == null) return;
        w.color = new Color(Lerp(from.r, to.r, factor), Lerp(from.g, to.g, factor),
            Lerp(from.b, to.b, factor), Lerp(from.a, to.a, factor));
    }
}
