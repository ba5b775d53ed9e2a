/*
 * Shows one strengthening bonus row. setdate fills the title (a fixed string plus "+level") and a
 * description chosen by the main player's occupation. checkdate then colours the row green if the
 * given level is high enough and grey otherwise, so setdate must run first.
 */
using UnityEngine;
public class StrengthenFullItem : MonoBehaviour {
    private UILabel title;
    private UILabel desc;

    private int lv;
    private bool binit;

    int opp = 0;

	// Use this for initialization
	void Start () {
	}

    void Init()
    {
        if(binit==false)
        {
            binit = true;

            title = transform.FindChild("Label_Name").GetComponent<UILabel>();
            desc = transform.FindChild("Label_Desc").GetComponent<UILabel>();
        }
    }

	// Update is called once per frame
	void Update () {
	    
	}

    public void setdate(FullStrengthItem item)
    {
        Init();
        opp = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;

        lv = item.level;
        title.text = UnitySingleton<DataManager>.Instance.GetString(710635) + "+" + lv;
        // Uses the occupation-specific description id; a zero id falls back to the entry at index
        // 0.
        if(item.DescByopp[opp]!=0)
        {
            desc.text = UnitySingleton<DataManager>.Instance.GetString(item.DescByopp[opp]);
        }else
        desc.text = UnitySingleton<DataManager>.Instance.GetString(item.DescByopp[0]);
    }

    public void checkdate(int level)
    {
        title.color = Color.gray;
        desc.color = Color.gray;
        // For example, with lv 10, level 10 or 12 turns green and level 9 stays grey.
        if(level>=lv)
        {
            title.color = Color.green;
            desc.color = Color.green;
        }
    }

}
