// Stand-in for NGUI's SpringPanel (no NGUI here): while enabled, eases a scrolled panel's local
// position toward `target`, shifting the panel's clipOffset the other way so the clip area stays
// put; on arrival it snaps, disables itself and calls onFinished.
using System;
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        Vector3 before = transform.localPosition;
        float k = 1f - (float)Math.Exp(-strength * Time.deltaTime);
        Vector3 after = new Vector3(before.x + (target.x - before.x) * k, before.y + (target.y - before.y) * k,
            before.z + (target.z - before.z) * k);
        float dx = target.x - after.x, dy = target.y - after.y, dz = target.z - after.z;
        bool done = dx * dx + dy * dy + dz * dz < 0.01f;
        if (done) after = target;
        transform.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector2 o = panel.clipOffset;
            panel.clipOffset = new Vector2(o.x - (after.x - before.x), o.y - (after.y - before.y));
        }
        if (done)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }
}
