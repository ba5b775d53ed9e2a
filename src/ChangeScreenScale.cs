/*
 * Switches the UIRoot to a fixed height, 640 or 768, and enlarges the child camera's orthographic
 * size on screens wider than 1200, narrower than 1024 or shorter than 768.
 */
using UnityEngine;

public class ChangeScreenScale : MonoBehaviour {


	void Awake () {
        ChangeUIScale();
	}

    void ChangeUIScale() {
        if (Screen.width > 1200 || Screen.width < 1024 || Screen.height < 768) {
            UIRoot root = gameObject.GetComponent<UIRoot>();
            if (root != null) {
                root.scalingStyle = UIRoot.Scaling.FixedSize;
                // Example: 1280×720 gets 640; 1024×600 and 2048×1536 get 768, the latter because
                // 2048 divides by 1024.
                if ((Screen.height < 768 && Screen.width > 1024) || (Screen.width > 1024 && Screen.height > 768 && Screen.width%1024 != 0) ) {
                    root.manualHeight = 640;
                }
                else {
                    root.manualHeight = 768;
                }
            }
            Camera cam = transform.FindChild("Camera").GetComponent<Camera>();
            if (cam != null && Screen.width > 1200) {
                cam.orthographicSize = 1.06f;
            }
        }
    }
}
