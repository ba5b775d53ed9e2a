// Stand-in for NGUI's TweenScale (no NGUI here): tweens the object's local scale.
using UnityEngine;

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor) { transform.localScale = Lerp(from, to, factor); }
}
