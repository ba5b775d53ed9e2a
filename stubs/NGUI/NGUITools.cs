// Stand-in for NGUI's NGUITools (no NGUI here): the helper statics src calls. Sound is not played
// (no audio here). WidgetBounds is the stand-in's own helper for colliders and tables.
using UnityEngine;

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    /// <summary>A new empty child of PARENT at its origin, on its layer.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        var go = new GameObject();
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>A new child of GO carrying a new widget of type T, named after the type.</summary>
    public static T AddWidget<T>(GameObject go) where T : UIWidget
    {
        GameObject child = AddChild(go);
        child.name = typeof(T).Name;
        return child.AddComponent<T>();
    }

    /// <summary>Gives GO a BoxCollider (its own, or a new one) covering the widgets on it and under it.</summary>
    public static void AddWidgetCollider(GameObject go)
    {
        if (go == null) return;
        Vector2 min, max;
        WidgetBounds(go.transform, out min, out max);
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null) box = go.AddComponent<BoxCollider>();
        box.center = new Vector3((min.x + max.x) * 0.5f, (min.y + max.y) * 0.5f, 0f);
        box.size = new Vector3(max.x - min.x, max.y - min.y, 0f);
    }

    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch) { return null; }

    /// <summary>Stand-in helper (not NGUI API): the rectangle, in ROOT's local space, covered by the
    /// active widgets on ROOT and under it (width, height and pivot; positions and scales of the
    /// objects in between; rotation ignored). Zero when there are none.</summary>
    internal static void WidgetBounds(Transform root, out Vector2 min, out Vector2 max)
    {
        float[] b = { float.MaxValue, float.MaxValue, float.MinValue, float.MinValue };
        Collect(root, 0f, 0f, 1f, 1f, b);
        if (b[0] > b[2]) { min = Vector2.zero; max = Vector2.zero; return; }
        min = new Vector2(b[0], b[1]);
        max = new Vector2(b[2], b[3]);
    }

    static void Collect(Transform t, float ox, float oy, float sx, float sy, float[] b)
    {
        UIWidget w = t.GetComponent<UIWidget>();
        if (w != null && w.enabled)
        {
            float x0, y0;
            switch (w.pivot)
            {
                case UIWidget.Pivot.TopLeft: case UIWidget.Pivot.Left: case UIWidget.Pivot.BottomLeft: x0 = 0f; break;
                case UIWidget.Pivot.TopRight: case UIWidget.Pivot.Right: case UIWidget.Pivot.BottomRight: x0 = -w.width; break;
                default: x0 = -w.width * 0.5f; break;
            }
            switch (w.pivot)
            {
                case UIWidget.Pivot.TopLeft: case UIWidget.Pivot.Top: case UIWidget.Pivot.TopRight: y0 = -w.height; break;
                case UIWidget.Pivot.BottomLeft: case UIWidget.Pivot.Bottom: case UIWidget.Pivot.BottomRight: y0 = 0f; break;
                default: y0 = -w.height * 0.5f; break;
            }
            Extend(b, ox + x0 * sx, oy + y0 * sy);
            Extend(b, ox + (x0 + w.width) * sx, oy + (y0 + w.height) * sy);
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (!c.gameObject.activeSelf) continue;
            Vector3 p = c.localPosition, s = c.localScale;
            Collect(c, ox + p.x * sx, oy + p.y * sy, sx * s.x, sy * s.y, b);
        }
    }

    static void Extend(float[] b, float x, float y)
    {
        if (x < b[0]) b[0] = x;
        if (y < b[1]) b[1] = y;
        if (x > b[2]) b[2] = x;
        if (y > b[3]) b[3] = y;
    }
}
