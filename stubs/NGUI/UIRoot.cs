// Stand-in for NGUI's UIRoot (no NGUI here): the top of a UI tree; holds its scaling settings.
// `list` holds the enabled roots, as in NGUI; UIInputDriver.Screen dumps the trees under them.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }

    public static List<UIRoot> list = new List<UIRoot>();

    public Scaling scalingStyle = Scaling.PixelPerfect;
    public int manualHeight = 720;

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }

    void OnDisable() { list.Remove(this); }
}
