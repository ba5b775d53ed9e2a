using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Meditation settings: ID is the lowest level that may meditate, Intervaltime the seconds per
/// meditation tick.
/// </summary>
[XmlRoot("q_meditation")]
public class MeditationInfo
{
    [XmlAttribute("q_id")]
    public int ID;

    [XmlAttribute("q_intervaltime")]
    public int Intervaltime;

    /// <summary>
    /// Paid speed-ups, "multiple,goodsid=cost;..." (goods 34053 diamonds, 34050 gold).
    /// </summary>
    [XmlAttribute("q_moneyreward")]
    public string MoneyReward = string.Empty;

    /// <summary>
    /// Item rewards, "occupation,goodsid=count,...;..." (Helper.StringToIntListAtReward), into
    /// RewardGoodsNum.
    /// </summary>
    [XmlAttribute("q_reward")]
    public string Reward = string.Empty;

    /// <summary>
    /// Keyed by occupation.
    /// </summary>
    [XmlIgnore]
    public Dictionary<int, List<RewardData>> RewardGoodsNum = new Dictionary<int, List<RewardData>>();
}
