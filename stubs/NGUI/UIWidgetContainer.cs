// Stand-in for NGUI's UIWidgetContainer (no NGUI here): the base of grids, tables and controls.
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}
