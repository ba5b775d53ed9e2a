/*
 * Displays one reputation row. Awake caches its labels and slider, and GetPreInformation fills
 * them from a ReputationItem and keeps that item in mitem, which PresgiteManager reads when the
 * row is clicked.
 */
using UnityEngine;
//声望

public class Presgtte_obj : MonoBehaviour
{
    bool bInit = false;

    /// <summary>
    /// Read by PresgiteManager on a click to get the name, intro, map id and NPC list.
    /// </summary>
    public ReputationItem mitem;

    UILabel Pre_name;
    UILabel Grede;
    UILabel Percent;
    public int precount;
    public string Pre_Grede;

    UISlider PreSlidervalue;

    void Awake()
    {
        InitCompent();
    }

    private void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        Pre_name = this.transform.FindChild("Label").GetComponent<UILabel>();
        Grede = this.transform.FindChild("Grede").GetComponent<UILabel>();
        Percent = this.transform.FindChild("Percent").GetComponent<UILabel>();
        PreSlidervalue = this.transform.FindChild("Slider").GetComponent<UISlider>();
    }

    public void GetPreInformation(ReputationItem item)
    {
        mitem = item;
        Pre_name.text = UnitySingleton<DataManager>.Instance.GetString(item.re_name);
        // For example, 250 current out of 1000 maximum shows "250/1000".
        Percent.text = item.re_nowReputation.ToString() + "/" + item.re_q_reputationmax;

        string des = UnitySingleton<DataManager>.Instance.GetString(item.reputDesc);

        Grede.text = des;

        // The slider value is current divided by maximum, so 250/1000 gives 0.25.
        float Mulnum = ((float)(item.re_nowReputation * 1.0f) / (float)(item.re_q_reputationmax * 1.0f));

        PreSlidervalue.value = Mulnum;

        // The colour is chosen by matching the looked-up grade text against the five labels; any
        // other text leaves the previous colours in place.
        switch(des)// 1:中立2:友善  3:尊敬4：崇敬5：崇拜
        {
            case "中立":

                Grede.color = Color.white;
                Percent.color = Color.white;
                break;
            case "友善":

                Grede.color = Color.yellow;
                Percent.color = Color.yellow;
                break;
            case "尊敬":

                Grede.color = Color.green;
                Percent.color = Color.green;
                break;
            case "崇敬":

                Grede.color = Color.blue;
                Percent.color = Color.blue;
                break;
            case "崇拜":

                Grede.color = Color.magenta;
                Percent.color = Color.magenta;
                break;

        }
    }
}
