/*
 * Fills one team-list row from either a teammate's relation record or the local main player. Child
 * widgets are looked up by name once and cached on the first call to Checked, ShowMember or
 * ShowMain. Each show method then activates the row and writes the job, level, name, camp icon,
 * leader marker, head icon and map text. The row's own UIToggle holds its selection, which IsCheck
 * reads back.
 */
using UnityEngine;
using System;
using com.game.proto;

public class ItemTeam : MonoBehaviour {
    /// <summary>
    /// Guards InitCompent so the child lookups run only once per component.
    /// </summary>
    bool bInit = false;

    UILabel labJob;
    UILabel labLv;
    UILabel labName;
    UILabel MapName;
    UISprite sprCamp;
    GameObject objLeader;
    UISprite sprSex;
    UIToggle checkBoxs;
    /// <summary>
    /// Set only by ShowMember, to the shown teammate's playerID.
    /// </summary>
    public long userID;

    /// <summary>
    /// checkBoxs is assigned only inside InitCompent, so Checked, ShowMember or ShowMain must have
    /// run before this is called.
    /// </summary>
    public bool IsCheck() {
        return checkBoxs.value;
    }
    void InitCompent() {
        if (bInit)
            return;

        bInit = true;

        labJob = transform.FindChild("Label_Job").GetComponent<UILabel>();
        labLv = transform.FindChild("Label_Lv").GetComponent<UILabel>();
        labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        sprCamp = transform.FindChild("spr_Camp").GetComponent<UISprite>();
        objLeader = transform.FindChild("spr_Leader").gameObject;
        sprSex = transform.FindChild("spr_Sex").GetComponent<UISprite>();
        MapName = transform.FindChild("Label_MapName").GetComponent<UILabel>();
        checkBoxs = this.GetComponent<UIToggle>();
    }


    public void Checked(bool bCheck) {
        InitCompent();
        checkBoxs.value = bCheck;
    }

    public void ShowMember(RelationBaseData teamData) {
        this.gameObject.SetActive(true);
        InitCompent();
        labJob.text = UnitySingleton<DataManager>.Instance.getOccName((byte)teamData.occupation);
        labLv.text = "LV." + teamData.level.ToString();
        labName.text = teamData.playerName;
        // Camp 0 hides the camp sprite; any other value shows the icon Helper picks for that camp.
        if (teamData.camp != 0)
        {
            sprCamp.gameObject.SetActive(true);
            sprCamp.spriteName = MySingleton<Helper>.Instance.GetCampIcon((byte)teamData.camp);
        }
        else
        {
            sprCamp.gameObject.SetActive(false);
        }

        // The leader marker shows only when this member's playerID equals the team leader ID held
        // by DataManager.
        objLeader.SetActive(UnitySingleton<DataManager>.Instance.teamLeaderID == teamData.playerID);
        sprSex.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc((byte)teamData.occupation);
        userID = teamData.playerID;
        string mapname;
        // Map text has three outcomes. bLine 0 shows string 700146. bLine nonzero with mapID above
        // 1 shows the looked-up map name inside a colour tag, or 700145 when the name is empty.
        // bLine nonzero with mapID 0 or 1 shows 700145.
        if (teamData.bLine != 0)
        {
            if (teamData.mapID > 1)
            {
                mapname = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<SceneManager>.Instance.GetMapName(teamData.mapID));
                if (!mapname.Equals(string.Empty))
                {
                    MapName.text = "[00ff00]" + mapname + "[-]";
                }
                else
                {
                    MapName.text = UnitySingleton<DataManager>.Instance.GetString(700145);
                }
            }
            else
            {
                MapName.text = UnitySingleton<DataManager>.Instance.GetString(700145);
            }
        }
        else
        {
            MapName.text = UnitySingleton<DataManager>.Instance.GetString(700146);
        }
    }

    public void ShowMain() {
        this.gameObject.SetActive(true);
        InitCompent();
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        labJob.text = UnitySingleton<DataManager>.Instance.getOccName((byte)player.byOccupation);
        labLv.text = "LV." + player.byLevel.ToString();
        labName.text = player.DisName;
        // The main player's row never shows a camp icon, and userID is left unchanged.
        sprCamp.gameObject.SetActive(false);

        objLeader.SetActive(UnitySingleton<DataManager>.Instance.teamLeaderID == player.ID);
        sprSex.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc(player.byOccupation);
        string mapname = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<SceneManager>.Instance.GetMapName((int)UnitySingleton<SceneManager>.Instance.CurMapID));
        if (!mapname.Equals(string.Empty))
        {
            MapName.text = "[00ff00]" + mapname + "[-]";
        }
        else
        {
            MapName.text = UnitySingleton<DataManager>.Instance.GetString(700145);
        }
    }
}
