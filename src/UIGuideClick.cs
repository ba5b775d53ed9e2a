/*
 * Advances the guide to the stored next index on click, then removes this component.
 */
using UnityEngine;

public class UIGuideClick : MonoBehaviour
{
    int next;
    int index;

    public void SetGuide(int index, int next)
    {
        this.index = index;
        this.next = next;
    }

    void OnClick()
    {
        UnitySingleton<UIManager>.Instance.OnGuideEnd(next);
        Destroy(this);
    }
}
