// Stand-in for NGUI's TweenRotation (no NGUI here): tweens the object's local rotation, given as
// Euler angles in degrees.
using UnityEngine;

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor) { transform.localRotation = Quaternion.Euler(Lerp(from, to, factor)); }
}
