using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One field boss of the q_fieldboss table. (The server's boss state is com.game.proto.OutSideBossInfo.)
/// </summary>
[XmlRoot("q_fieldboss")]
public class OutSideBossInfo
{
    [XmlAttribute("q_id")]
    public int ID;

    /// <summary>
    /// Monster table index of the boss.
    /// </summary>
    [XmlAttribute("q_monsterid")]
    public int MonsterID;

    /// <summary>
    /// Texture name of the boss picture.
    /// </summary>
    [XmlAttribute("q_icon")]
    public string BossIcon = string.Empty;

    /// <summary>
    /// Map the boss lives on, flown to or walked to from the boss window.
    /// </summary>
    [XmlAttribute("q_mapid")]
    public int FindMap;

    /// <summary>
    /// Drops, "occupation,goodsid=count,...;..." (Helper.StringToIntListAtReward), into
    /// RewardGoodsNum.
    /// </summary>
    [XmlAttribute("q_goods")]
    public string Goods = string.Empty;

    /// <summary>
    /// Keyed by occupation.
    /// </summary>
    [XmlIgnore]
    public Dictionary<int, List<RewardData>> RewardGoodsNum = new Dictionary<int, List<RewardData>>();

    /// <summary>
    /// The index-th drop for the main player's occupation. An unknown occupation logs and gives a
    /// default RewardData; a bad index throws.
    /// </summary>
    public RewardData GetReardData(int index)
    {
        int occupation = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
        if (RewardGoodsNum.ContainsKey(occupation))
        {
            return RewardGoodsNum[occupation][index];
        }
        Helper.LogError("没有找到:" + occupation + ":" + index);
        return new RewardData();
    }

    /// <summary>
    /// Number of drops for the main player's occupation, 0 for an unknown one.
    /// </summary>
    public int GerAllRewardNum()
    {
        int occupation = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
        if (RewardGoodsNum.ContainsKey(occupation))
        {
            return RewardGoodsNum[occupation].Count;
        }
        Helper.LogError("数量不够:" + RewardGoodsNum.Count);
        return 0;
    }
}
