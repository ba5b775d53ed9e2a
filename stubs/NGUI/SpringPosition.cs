// Stand-in for NGUI's SpringPosition (no NGUI here): while enabled, eases the object's local
// position toward `target` each frame (engine's virtual time); on arrival it snaps, disables
// itself and calls onFinished.
using System;
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        Vector3 p = transform.localPosition;
        float k = 1f - (float)Math.Exp(-strength * Time.deltaTime);
        p = new Vector3(p.x + (target.x - p.x) * k, p.y + (target.y - p.y) * k, p.z + (target.z - p.z) * k);
        float dx = target.x - p.x, dy = target.y - p.y, dz = target.z - p.z;
        if (dx * dx + dy * dy + dz * dz < 0.01f)
        {
            transform.localPosition = target;
            enabled = false;
            if (onFinished != null) onFinished();
            return;
        }
        transform.localPosition = p;
    }
}
