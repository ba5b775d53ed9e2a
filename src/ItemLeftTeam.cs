/*
 * Fills one pooled team-member row with a teammate's name, level, class head icon, leader marker
 * and health bar. InitCompnent looks up the child widgets by name, and both InitData and
 * UpdateData call it first, so either can be the first call. InitData shows the plain name, while
 * UpdateData appends an offline, dead or away suffix. DestroyMe hands the object back to the pool
 * under the ItemTeam key instead of destroying it.
 */
using UnityEngine;
using System;
using com.game.proto;

public class ItemLeftTeam : MonoBehaviour
{
    private UILabel labLv;
    private UILabel labName;
    private UISprite sprHead;
    private GameObject objLeader;
    private UISlider sliHp;

    private string playerName = string.Empty;
    private bool bInit = false;

    #region 初始化
    private void InitCompnent()
    {
        // Pooled rows are reused, so later InitData or UpdateData calls skip the child lookups.
        if (bInit)
            return;
        bInit = true;

        labLv = transform.FindChild("Label_Lv").GetComponent<UILabel>();
        labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        sprHead = transform.FindChild("spr_Job").GetComponent<UISprite>();
        objLeader = transform.FindChild("spr_leader").gameObject;
        sliHp = transform.FindChild("Progress Bar").GetComponent<UISlider>();


    }
    #endregion //初始化

    #region 接口

    public string getName()
    {
        if (!string.IsNullOrEmpty(playerName))
        {
            return playerName;
        }

        return string.Empty;
    }

    #region 初始化数据 UpdateData(teamdata data)
    public void DestroyMe()
    {
        // Cleared before pooling so a parked row reports an empty name through getName.
        playerName = string.Empty;
        PoolManager.Instance.BackPool("ItemTeam", gameObject);
    }


    public void InitData(RelationBaseData teamdata)
    {

        InitCompnent();

        labName.text = teamdata.playerName;
        playerName = teamdata.playerName;
        labLv.text = teamdata.level.ToString();

        

        if (UnitySingleton<DataManager>.Instance.teamLeaderID == teamdata.playerID)
        {
            objLeader.SetActive(true);
        }
        else
        {
            objLeader.SetActive(false);
        }

        sprHead.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc(teamdata.occupation);
        // Multiplying by 1f forces float division: hp 30 and maxHp 120 give 0.25 rather than
        // integer 0.
        sliHp.value = 1f*teamdata.hp / teamdata.maxHp;


    }
    #endregion

    #region 刷新
    public void UpdateData(RelationBaseData teamdata)
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null, so
        // refreshes aimed at a destroyed row return early.
        if (this == null)
            return;

        InitCompnent();

        labLv.text = teamdata.level.ToString();

        string pareSt = string.Empty;

        pareSt = teamdata.playerName;

        playerName = teamdata.playerName;


        // Only one suffix is added, checked in the order offline, dead, away; an offline player
        // who is also dead shows as offline.
        if (teamdata.bLine == 0)
        {
            pareSt = pareSt + UnitySingleton<DataManager>.Instance.GetString(700214); //不在线
        }
        else if (teamdata.isdie==1)
        {
            pareSt = pareSt + UnitySingleton<DataManager>.Instance.GetString(700216); //死亡
        }
        else if (teamdata.isAway==1)
        {
            pareSt = pareSt + UnitySingleton<DataManager>.Instance.GetString(700215); //暂时离开
        }


        labName.text = pareSt;
        if (UnitySingleton<DataManager>.Instance.teamLeaderID == teamdata.playerID)
        {
            objLeader.SetActive(true);
        }
        else
        {
            objLeader.SetActive(false);
        }

        sprHead.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc(teamdata.occupation);
        sliHp.value = 1f*teamdata.hp/ teamdata.maxHp;
    }
    #endregion //刷新 UpdateData(teamdata data)
    #endregion //接口
}
