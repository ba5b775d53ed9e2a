/*
 * Fills one zone entry in a list with the zone's name and ID, and lets its toggle be set from
 * outside.
 */
using UnityEngine;

public class ZoneInfoItem : MonoBehaviour
{
    UILabel label_name;
    UITexture uiTexture;
    GameObject[] stars;
    UIToggle uitoggle;
    bool bInit = false;
    public int index;

    void Init()
    {
        if (bInit)
            return;
        bInit = false;
        label_name = transform.FindChild("label_zoneName").GetComponent<UILabel>();
        uitoggle = GetComponent<UIToggle>();
    }

    /// <summary>
    /// index receives the zone ID, not the i argument.
    /// </summary>
    public void SetData(ZoneInfo zoneInfo, int i)
    {
        Init();
        label_name.text = UnitySingleton<DataManager>.Instance.GetString(zoneInfo.ZoneName);
        index = zoneInfo.ZoneID;
    }

    public void SetToggle(bool boo)
    {
        uitoggle.value = boo;
    }

    /// <summary>
    /// A missing star table, or no entry for this zone, counts as 0 stars.
    /// </summary>
    void SetStars(ZoneInfo zoneInfo)
    {
        if (UnitySingleton<DataManager>.Instance.zoneStar == null || !UnitySingleton<DataManager>.Instance.zoneStar.ContainsKey(zoneInfo.ZoneID))
        {
            SetZoneStars(0);
        }
        else if (UnitySingleton<DataManager>.Instance.zoneStar.ContainsKey(zoneInfo.ZoneID))
        {
            SetZoneStars((int)UnitySingleton<DataManager>.Instance.zoneStar[zoneInfo.ZoneID]);
        }
    }

    /// <summary>
    /// Shows star i only when star is greater than i.
    /// </summary>
    void SetZoneStars(int star)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(star > i);
        }
    }
}
