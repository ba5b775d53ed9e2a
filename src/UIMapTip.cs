/*
 * Shows a map name, replays its alpha tweens and deactivates the object about 3.1 seconds later.
 */
using UnityEngine;

public class UIMapTip : MonoBehaviour
{
    private UILabel labName;
    private bool bShow;
    private TweenAlpha[] tweenA;
    private float disTime = 3.1f;
    public void ShowName(string name)
    {
        // Calling this again while the tip is shown restarts the countdown and the tweens.
        disTime = 3.1f;
        bShow = true;
        labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        labName.text = name;
        tweenA = GetComponents<TweenAlpha>();
        for (int i = 0; i < tweenA.Length; i++)
        {
            tweenA[i].ResetToBeginning();
            tweenA[i].enabled = true;
        }
        gameObject.SetActive(true);
    }
    void FixedUpdate()
    {
        if (bShow == true)
        {
            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so the countdown advances
            // per physics step.
            disTime -= Time.deltaTime;
            if (disTime <= 0.01f)
            {
                bShow = false;
                gameObject.SetActive(false);
            }
        }
    }
}
