// Stand-in for NGUI's TweenPosition (no NGUI here): tweens the object's local position.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor) { transform.localPosition = Lerp(from, to, factor); }
}
