/*
 * Forwards clicks on this object to the UIMiniMap on its sibling MapUI, found once at Start;
 * clicks do nothing if either is missing.
 */
using UnityEngine;

public class TouchMini : MonoBehaviour {
    UIMiniMap minimap;

	void Start () {

        Transform t = transform.parent.FindChild("MapUI");

        if (t != null)
        {
            minimap = t.GetComponent<UIMiniMap>();
        }
	}

    void Update()
    {

    }

    void OnClick()
    {
        if (minimap != null)
        {
            minimap.TouchOnClick();
        }
    }
}
