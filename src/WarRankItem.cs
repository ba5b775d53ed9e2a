/*
 * Holds one row of the battle ranking. Init binds seven labels and a background by child name.
 * SetInfo fills rank, occupation, name and counts and records PlayerID. SetEndInfo appends the
 * battle result and exploitNum, and UIWarRankInfo uses PlayerID to match end results to rows.
 */
using UnityEngine;
using com.game.proto;

public class WarRankItem
{
    UILabel RankLabel;
    UILabel OccLabel;
    UILabel NameLabel;
    UILabel KillNumLabel;
    UILabel DeathNumLabel;
    UILabel TragetNumLabel;
    UILabel EndInfoLabel;
    UISprite Bg;

    GameObject _Obj;
    public long PlayerID;
    /// <summary>
    /// Has no init guard; UIWarRankInfo calls it once for each clone.
    /// </summary>
    public void Init(GameObject Obj)
    {
        _Obj = Obj;
        RankLabel = Obj.transform.FindChild("Label1").GetComponent<UILabel>();
        OccLabel = Obj.transform.FindChild("Label2").GetComponent<UILabel>();
        NameLabel = Obj.transform.FindChild("Label3").GetComponent<UILabel>();
        KillNumLabel = Obj.transform.FindChild("Label4").GetComponent<UILabel>();
        DeathNumLabel = Obj.transform.FindChild("Label5").GetComponent<UILabel>();
        TragetNumLabel = Obj.transform.FindChild("Label6").GetComponent<UILabel>();
        EndInfoLabel = Obj.transform.FindChild("Label7").GetComponent<UILabel>();
        Bg = Obj.transform.FindChild("bg").GetComponent<UISprite>();

    }

    public void SetInfo(BattleRankInfo Info,int rank)
    {
        RankLabel.text = rank.ToString();
        OccLabel.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)Info.job);

        NameLabel.text = Info.name;
        KillNumLabel.text = Info.killNum.ToString();
        DeathNumLabel.text = Info.deathNum.ToString();
        TragetNumLabel.text = Info.tagNum.ToString();

        // Clears earlier results so a reused row shows no old end info until SetEndInfo runs
        // again.
        EndInfoLabel.text = string.Empty;
        PlayerID = Info.playerID;
        // The background sprite marks side A apart from the other side.
        if (Info.isA)
        {
            Bg.spriteName = "FB_bed";
        }
        else
        {
            Bg.spriteName = "FB_bed3";
        }
    }

    public void SetEndInfo(BattleEndInfo msg)
    {
        // win values 1, 2 and 3 choose different prefix strings; any other value leaves the label
        // empty, as SetInfo left it.
        if (msg.win == 1)
        {
            EndInfoLabel.text = UnitySingleton<DataManager>.Instance.GetString(700378) + msg.exploitNum;
        }
        else if(msg.win ==2)
        {
            EndInfoLabel.text = UnitySingleton<DataManager>.Instance.GetString(700379) + msg.exploitNum;
        }
        else if (msg.win == 3)
        {
            EndInfoLabel.text = UnitySingleton<DataManager>.Instance.GetString(700380) + msg.exploitNum;
        }
    }

    public void SetbShow(bool bshow)
    {
        _Obj.SetActive(bshow);
    }
}
