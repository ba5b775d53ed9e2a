// Stand-in for NGUI's UIGrid (no NGUI here): lays its active children out in fixed-size cells,
// row by row (maxPerLine cells a row, 0 = one row), in child order or by name when sorted.
// It lays out at Start and on the frame after repositionNow is set, or at once on Reposition().
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;
    public bool sorted;
    public bool hideInactive = true;
    bool mReposition;

    public bool repositionNow { set { if (value) mReposition = true; } }

    /// <summary>The INDEX-th child in layout order.</summary>
    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index >= 0 && index < list.Count ? list[index] : null;
    }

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
        int x = 0, y = 0;
        foreach (Transform c in GetChildList())
        {
            float z = c.localPosition.z;
            c.localPosition = new Vector3(cellWidth * x, -cellHeight * y, z);
            if (maxPerLine > 0 && ++x >= maxPerLine) { x = 0; ++y; }
            else if (maxPerLine <= 0) ++x;
        }
    }

    protected void Start() { Reposition(); }

    protected void Update() { if (mReposition) Reposition(); }
}
