// Stand-in for NGUI's UIDragScrollView (no NGUI here): lets drags on its object scroll a scroll
// view; there is no dragging here, so it only exists to be enabled or disabled.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
}
