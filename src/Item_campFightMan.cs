/*
 * Fills one row of a camp ranking list: rank number, name, exploit value, camp icon, and a rank
 * badge sprite for ranks 1 to 3. Clear blanks the texts and hides both sprites; setData looks up
 * the child widgets and writes the values.
 */
using UnityEngine;

public class Item_campFightMan : MonoBehaviour {

    private bool bInit=false;
    private UILabel labRank;
    private UISprite sprRank;
    private UILabel labName;
    private UISprite sprCamp;
    private UILabel labExploit;

    void InitCompent()
    {
        if (bInit) return;

        // Children are found by these exact names, so they must match the row prefab.
        labRank = transform.FindChild("Lab_Rank").GetComponent<UILabel>();
        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labExploit = transform.FindChild("Lab_Exploitl").GetComponent<UILabel>();
        sprCamp = transform.FindChild("spr_Camp").GetComponent<UISprite>();
        sprRank = transform.FindChild("spr_Rank").GetComponent<UISprite>();
    }

    public void Clear()
    {
        InitCompent();
        labRank.text = string.Empty;
        labName.text = string.Empty;
        labExploit.text = string.Empty;
        sprCamp.gameObject.SetActive(false);
        sprRank.gameObject.SetActive(false);

    }
    /// <summary>
    /// 显示个人功勋列表信息
    /// </summary>
    /// <param name="Name"></param>
    /// <param name="Rank"></param>
    /// <param name="exploit"></param>
    /// <param name="camp"></param>
    public void setData(string Name,int Rank,uint exploit,uint camp)
    {
        InitCompent();
        labRank.text = Rank.ToString();
        sprCamp .gameObject.SetActive (true );
        labName.text = Name;
        labExploit.text = exploit.ToString();
        // camp is narrowed to a byte before the icon lookup, so 257 becomes 1.
        sprCamp.spriteName = MySingleton<Helper>.Instance.GetCampIcon((byte)camp);
        // Ranks above 3 hide the badge and put the number at x -154; any other rank shows the
        // badge with the number at x -166. A rank of 0 or below also shows the badge, keeping
        // whatever sprite it last had.
        if (Rank > 3)
        {
            sprRank.gameObject.SetActive(false);
            labRank.transform.localPosition = new Vector3(-154f, 0f, -20f);
        }
        else
        {
            sprRank.gameObject.SetActive(true);
            labRank.transform.localPosition = new Vector3(-166f, 0f, -20f);
            switch (Rank)
            {
                case 1:
                    sprRank.spriteName = "Icon_0139";
                    break;
                case 2:
                    sprRank.spriteName = "Icon_0140";
                    break;
                case 3:
                    sprRank.spriteName = "Icon_0141";
                    break;
            }

        }
    }

}
