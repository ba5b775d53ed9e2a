/*
 * Shows a UILabel message that gains one, two, then three trailing dots before returning to plain
 * text. The text changes every 0.3 seconds once SetTips has been called, and disabling clears all
 * state.
 */
using UnityEngine;

public class HelperTips : MonoBehaviour {

    private UILabel lab;
    private string data;
    private bool bInit=false;
    private float temp=0;
    private int step=0;
    public void SetTips(string data)
    {
        lab = GetComponent<UILabel>();
        if (lab != null)
        {
            this.data = data;
            lab.text = data;
        }
        // This is set even without a UILabel; the timer then runs, but SetStep changes nothing.
        bInit = true; 
    }

	// Update is called once per frame
	void Update () {
        if (bInit)
        {
            temp += Time.deltaTime;
            if (temp > 0.3f)
            {
                SetStep();
                temp = 0;
                
            }
        }

	}

    private void SetStep()
    {
        if (lab != null)
        {
            // Because step increments first, it runs 1, 2, 3, then 4 falls to default, shows the
            // plain text and wraps to 0, a four-state cycle of 1.2 seconds.
            step++;
            switch (step)
            { 
                case 0 :
                    lab.text = data;
                    break;
                case 1:
                    lab.text = data + ".";
                    break;
                case 2:
                    lab.text = data + "..";
                    break;
                case 3:
                    lab.text = data + "...";
                    break;
                default:
                    lab.text = data;
                    step = 0;
                    break;
            }
        }
    }

    private void OnDisable()
    {
        bInit = false;
        data = string.Empty;
        temp = 0f;
        step = 0;
    }
	
}
