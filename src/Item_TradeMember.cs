/*
 * Fills one row of a trade member list from a TradeMemberInfo and keeps the member's id, job, name
 * and online flag in public fields for other code to read. SetData finds the child widgets on
 * first use. It then writes name, job text, level, either fight power or capped contribution, a
 * location or offline-time text, and a head sprite. Finally SetIsOnline tints the labels by online
 * state.
 */
using UnityEngine;

public class Item_TradeMember : MonoBehaviour
{
    private bool bInit = false;
    void InitCompent()
    {
        if (bInit) return;
        bInit = true;
        labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        labLv = transform.FindChild("Label_LV").GetComponent<UILabel>();
        labJob = transform.FindChild("Label_Job").GetComponent<UILabel>();
        labDevote = transform.FindChild("Label_TradeDevote").GetComponent<UILabel>();
        Label_place = transform.FindChild("Label_place").GetComponent<UILabel>();
        Spr_Head = transform.FindChild("Spr_Head").GetComponent<UISprite>();
    }


    private UILabel labName;
    private UILabel labLv;
    private UILabel labJob;
    private UILabel Label_place;
    private UILabel labDevote;
    private UISprite Spr_Head;

    /// <summary>
    /// These are public copies of the last SetData input, and DesName and name both hold
    /// szCharName.
    /// </summary>
    public long playerID;
    public byte guildjob;
    public string name;
    public string DesName;

    public bool isOnline;

    /// <summary>
    /// Jobs 1 to 4 map to localized strings. Any other job gives an empty string, which leaves the
    /// job label blank.
    /// </summary>
    string GetJobName(byte job)
    {
        string retStr = string.Empty;
        switch (job)
        {
            case 1:
                retStr = UnitySingleton<DataManager>.Instance.GetString(710206);
                break;
            case 2:
                retStr = UnitySingleton<DataManager>.Instance.GetString(710207);
                break;
            case 3:
                retStr = UnitySingleton<DataManager>.Instance.GetString(710209);
                break;
            case 4:
                retStr = UnitySingleton<DataManager>.Instance.GetString(710211);
                break;
        }
        return retStr;
    }

    public void SetData(TradeMemberInfo Info, bool iswarbroad)
    {
        InitCompent();
        labName.text = Info.szCharName;
        DesName = Info.szCharName;
        name = Info.szCharName;
        isOnline = Info.byOnline;
        guildjob = Info.byJob;
        labJob.text = GetJobName(Info.byJob);
        playerID = Info.playerid;
        labLv.text = Info.level.ToString();
        // iswarbroad switches the number column between fight power and contribution.
        if (iswarbroad)
        {
            labDevote.text = Info.nFightPower.ToString();
        }
        else
        {
            // Contribution is capped at 999999999 for display, and the capped value is written
            // back into the passed Info object.
            if (Info.contributemax > 999999999)
            {
                Info.contributemax = 999999999;
            }
            labDevote.text = Info.contributemax.ToString();
        }
        if (Info.placeid > 0)
        {
            // If the map id has no map info, the place label is not written and keeps its previous
            // text.
            if (UnitySingleton<SceneManager>.Instance.GetMapInfoByID(Info.placeid) != null)
            {
                // MapName is itself used as the id of a localized string.
                Label_place.text = UnitySingleton<DataManager>.Instance.GetString((UnitySingleton<SceneManager>.Instance.GetMapInfoByID(Info.placeid).MapName));
            }
        }
        else
        {
            Label_place.text = UnitySingleton<DataManager>.Instance.GetString(710381);
            // A nonzero LaseOutTime adds the elapsed time. Server time minus LaseOutTime is split
            // by Helper into days and hours, which are formatted after the offline text.
            if (Info.LaseOutTime != 0)
            {
                long oTime = UnitySingleton<GameApp>.Instance.ServerTime - Info.LaseOutTime;
                int day = MySingleton<Helper>.Instance.ReturnDays(oTime);
                int hour = MySingleton<Helper>.Instance.ReturnHours(oTime);
                Label_place.text = string.Format("{0} {1} day for {2} hour", UnitySingleton<DataManager>.Instance.GetString(710381), day.ToString(),hour.ToString());
            }
        }
        // Occupation picks the head sprite, and values outside 1 to 5 keep the old sprite.
        switch (Info.Occupation)
        {
            case 1:
                Spr_Head.spriteName = "FR_chara3";
                break;
            case 2:
                Spr_Head.spriteName = "FR_chara4";
                break;
            case 3:
                Spr_Head.spriteName = "FR_chara2";
                break;
            case 5:
                Spr_Head.spriteName = "FR_chara1";
                break;
            case 4:
                Spr_Head.spriteName = "FR_chara5";
                break;
        }

        SetIsOnline(Info);
    }
    /// <summary>
    /// Offline members are gray and online ones white, and the place label's colour is not changed.
    /// </summary>
    void SetIsOnline(TradeMemberInfo tradeinfo)
    {
        if (!tradeinfo.byOnline)
        {
            labName.color = Color.gray;
            labJob.color = Color.gray;
            labLv.color = Color.gray;
            labDevote.color = Color.gray;
        }
        else
        {
            labName.color = Color.white;
            labJob.color = Color.white;
            labLv.color = Color.white;
            labDevote.color = Color.white;
        }

    }
}
