// Stand-in for NGUI's UIRect (no NGUI here): the base of widgets and panels.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public Transform cachedTransform { get { return transform; } }

    /// <summary>The nearest widget or panel above this one (on a parent object), or null.</summary>
    public UIRect parent
    {
        get
        {
            Transform p = transform.parent;
            return p != null ? p.GetComponentInParent<UIRect>() : null;
        }
    }
}
