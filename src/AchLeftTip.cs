/*
 * Binds one achievement list entry: Init caches the label, the bg_push child and the UIToggle
 * once, SetData stores a key and name, and the setters drive highlight and toggle state.
 */
using UnityEngine;

public class AchLeftTip : MonoBehaviour {
    UILabel label_label;
    GameObject bg_push;
    UIToggle  uitoggle;
    public int Achkey;
    bool bInit = false;
	// Use this for initialization
    public void Init() {
        if (bInit)
            return;
        bInit = true;
        label_label = transform.FindChild("label").GetComponent<UILabel>();
        bg_push = transform.FindChild("bg_push").gameObject;
        uitoggle = this.GetComponent<UIToggle>();
    }

    public void SetData(string name, int key) {
        Init();
        this.Achkey = key;
        label_label.text = name;
    }

    /// <summary>
    /// Like SetIsTog and SetStarActive, this does not call Init, so Init or SetData must have run
    /// first.
    /// </summary>
    public void SetPush(bool boo) {
        bg_push.SetActive(boo);
    }

    public void SetIsTog(bool boo) {
        uitoggle.value = boo;
    }

    public void SetStarActive() {
        uitoggle.startsActive = true;
    }
}
