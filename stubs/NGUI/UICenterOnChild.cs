// Stand-in for NGUI's UICenterOnChild (no NGUI here): picks the active child of its object nearest
// the centre (the parent's origin) when enabled or on Recenter(), and reports it to onCenter.
// There is no dragging here, so nothing else changes the centred child.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public OnCenterCallback onCenter;
    GameObject mCenteredObject;

    public GameObject centeredObject { get { return mCenteredObject; } }

    void OnEnable() { Recenter(); }

    public void Recenter()
    {
        Transform t = transform;
        Vector3 o = t.localPosition;
        GameObject best = null;
        float bestDist = float.MaxValue;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (!c.gameObject.activeSelf) continue;
            Vector3 p = c.localPosition;
            float dx = o.x + p.x, dy = o.y + p.y;
            float d = dx * dx + dy * dy;
            if (d < bestDist) { bestDist = d; best = c.gameObject; }
        }
        mCenteredObject = best;
        if (onCenter != null) onCenter(best);
    }
}
