/*
 * Holds one achievement read from a q_ach element: integer IDs for its name, description and
 * reward text, plus a raw reward string. RewardGoodsNum is not filled by the serializer and must
 * be filled elsewhere, keyed by occupation. The three reward helpers each read the main player's
 * byOccupation from PlayerManager on every call and work on the matching list. A missing key
 * yields an empty RewardData, zero or false.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("q_ach")]
public class AchievementInfo
{
    private int achID;

    private string icon;

    private int name;

    private int descid;

    private int achType;

    private int achNum;

    private int occ;

    private int achRewardStrID;

    private string achReward;

    /// <summary>
    /// XmlSerializer skips this field, so it is empty after loading; its keys are compared with the
    /// main player's byOccupation.
    /// </summary>
    [XmlIgnore]
    public Dictionary<int, List<RewardData>> RewardGoodsNum = new Dictionary<int, List<RewardData>>();

    [XmlAttribute("q_id")]
    public int AchID
    {
        get
        {
            return achID;
        }

        set
        {
            achID = value;
        }
    }

    [XmlAttribute("q_icon")]
    public string Icon
    {
        get
        {
            return icon;
        }

        set
        {
            icon = value;
        }
    }

    [XmlAttribute("q_name")]
    public int Name
    {
        get
        {
            return name;
        }

        set
        {
            name = value;
        }
    }

    [XmlAttribute("q_describe")]
    public int DescID
    {
        get
        {
            return descid;
        }

        set
        {
            descid = value;
        }
    }

    [XmlAttribute("q_achType")]
    public int AchType
    {
        get
        {
            return achType;
        }

        set
        {
            achType = value;
        }
    }

    [XmlAttribute("q_achNum")]
    public int AchMaxNum
    {
        get
        {
            return achNum;
        }

        set
        {
            achNum = value;
        }
    }

    /// <summary>
    /// The q_achLimit attribute is exposed as Occ.
    /// </summary>
    [XmlAttribute("q_achLimit")]
    public int Occ
    {
        get
        {
            return occ;
        }

        set
        {
            occ = value;
        }
    }

    [XmlAttribute("q_achAwardms")]
    public int AchRewardStrID
    {
        get
        {
            return achRewardStrID;
        }

        set
        {
            achRewardStrID = value;
        }
    }

    /// <summary>
    /// Raw reward text as written in XML; nothing in this class parses it into RewardGoodsNum.
    /// </summary>
    [XmlAttribute("q_achAward")]
    public string AchReward
    {
        get
        {
            return achReward;
        }

        set
        {
            achReward = value;
        }
    }

    /// <summary>
    /// Returns the item at index in the current occupation's list; index is not range-checked, so
    /// index 2 on a two-item list makes the List indexer throw.
    /// </summary>
    public RewardData GetReardData(int index)
    {
        if (RewardGoodsNum.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation))
        {
            return RewardGoodsNum[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation][index];
        }
        else
        {
            Helper.LogError.Invoke("没有找到:" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation + ":" + index);
            return new RewardData { };
        }
    }

    /// <summary>
    /// Gives the size of the current occupation's list, or 0 after logging when that occupation has
    /// no key.
    /// </summary>
    public int GerAllRewardNum()
    {
        if (RewardGoodsNum.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation))
        {
            return RewardGoodsNum[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation].Count;
        }
        else
        {
            Helper.LogError.Invoke("数量不够:" + RewardGoodsNum.Count);
            return 0;
        }
    }

    public bool HasTitleReward()
    {
        if (!RewardGoodsNum.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation))
        {
            return false;
        }
        // Returns true at the first item whose rewardModelId is 34072; an empty list or a missing
        // key gives false.
        for (int i = 0; i < RewardGoodsNum[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation].Count; i++)
        {
            if (RewardGoodsNum[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation][i].rewardModelId == 34072)
            {
                return true;
            }
        }
        return false;
    }
}
