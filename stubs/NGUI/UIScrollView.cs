// Stand-in for NGUI's UIScrollView (no NGUI here): a draggable panel; holds its settings. There
// is no dragging here, so the content never moves from where ResetPosition leaves it.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;

    /// <summary>Back to the start: the panel's clip offset and position are unchanged since no drag
    /// ever moved them.</summary>
    public void ResetPosition() { }
}
