// Stand-in for NGUI's UITable (no NGUI here): lays its active children out in rows of `columns`
// cells (0 = one row), each cell as big as the child's widgets plus padding. Stand-in default:
// one column (a vertical list). Lays out at Start, on the frame after repositionNow, or on
// Reposition().
using System.Collections.Generic;
using UnityEngine;

public class UITable : UIWidgetContainer
{
    public int columns = 1;
    public Vector2 padding;
    public bool sorted;
    public bool hideInactive = true;
    bool mReposition;

    public bool repositionNow { set { if (value) mReposition = true; } }

    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (!hideInactive || c.gameObject.activeSelf) list.Add(c);
        }
        if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        return list;
    }

    public void Reposition()
    {
        mReposition = false;
        List<Transform> list = GetChildList();
        float x = 0f, y = 0f, rowHeight = 0f;
        int col = 0;
        foreach (Transform c in list)
        {
            Vector2 min, max;
            NGUITools.WidgetBounds(c, out min, out max);
            float w = max.x - min.x, h = max.y - min.y;
            c.localPosition = new Vector3(x - min.x + padding.x, y - max.y - padding.y, c.localPosition.z);
            x += w + padding.x * 2f;
            if (h + padding.y * 2f > rowHeight) rowHeight = h + padding.y * 2f;
            if (columns > 0 && ++col >= columns) { col = 0; x = 0f; y -= rowHeight; rowHeight = 0f; }
        }
    }

    protected void Start() { Reposition(); }

    protected void Update() { if (mReposition) Reposition(); }
}
