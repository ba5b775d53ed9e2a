/*
 * Fills one row of a team list from a TeamZoneInfo record and can select that row through the
 * UIToggle on the same object. SetData runs Init first, so the labels are looked up by child path
 * once and reused on later calls.
 */
using UnityEngine;

public class FindTeamItem : MonoBehaviour
{
    UILabel labelZone;
    UILabel labelRoll;
    UILabel labelPersion;
    UILabel labelLevel;
    UILabel labelPower;
    UILabel labelLeader;
    UILabel labelDesc;
    UIToggle uitoggle;

    bool binit = false;

    void Init()
    {
        if (binit)
        {
            return;
        }
        binit = true;

        labelZone = transform.FindChild("label_zoneName").GetComponent<UILabel>();
        labelRoll = transform.FindChild("label_roll").GetComponent<UILabel>();
        labelPersion = transform.FindChild("label_persion").GetComponent<UILabel>();
        labelLevel = transform.FindChild("label_level").GetComponent<UILabel>();
        labelPower = transform.FindChild("label_power").GetComponent<UILabel>();
        labelLeader = transform.FindChild("label_leader").GetComponent<UILabel>();
        labelDesc = transform.FindChild("label_desc").GetComponent<UILabel>();
        uitoggle = transform.GetComponent<UIToggle>();
    }
    /// <summary>
    /// Zone name, leader and tips are copied as they are. The member label reads count over
    /// maximum, so 3 and 5 give "3/5", and the roll label always gets the fixed text "ROLL".
    /// </summary>
    public void SetData(com.game.proto.TeamZoneInfo zoneInfo)
    {
        Init();
        labelZone.text = zoneInfo.activeName;
        labelRoll.text = "ROLL";
        labelPersion.text = zoneInfo.memberCount + "/" + zoneInfo.memberMaxCount.ToString();
        labelLevel.text = zoneInfo.levelMin.ToString();
        labelPower.text = zoneInfo.fightMin.ToString();
        labelLeader.text = zoneInfo.playerName;
        labelDesc.text = zoneInfo.tips;
    }
    public void CheckMe()
    {
        uitoggle.value =true;
    }
}
