// Stand-in for NGUI's UIPanel (no NGUI here): holds its alpha and clipping; draws nothing.
// `list` holds the enabled panels, as in NGUI; UIInputDriver.Screen also dumps the trees of
// panels that sit under no UIRoot.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public static List<UIPanel> list = new List<UIPanel>();

    public float alpha = 1f;
    public Vector4 baseClipRegion;
    public Vector2 clipOffset;

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }

    void OnDisable() { list.Remove(this); }
}
