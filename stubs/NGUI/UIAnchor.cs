// Stand-in for NGUI's UIAnchor (no NGUI here): pins its object to a side of the screen; holds the side.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

    public Side side = Side.Center;
}
