using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One daily activity reward box: claimable from Cost activity points; isget is set from the server.
/// </summary>
[XmlRoot("q_livenessaward")]
public class Livenessaward
{
    [XmlAttribute("q_id")]
    public int ID;

    [XmlAttribute("q_cost")]
    public int Cost;

    /// <summary>
    /// "occupation,goodsid=count,...;..." (Helper.StringToIntListAtReward), into RewardList by SetList.
    /// </summary>
    [XmlAttribute("q_reward")]
    public string Reward = string.Empty;

    /// <summary>
    /// Keyed by occupation.
    /// </summary>
    [XmlIgnore]
    public Dictionary<int, List<RewardData>> RewardList = new Dictionary<int, List<RewardData>>();

    [XmlIgnore]
    public bool isget;

    public void SetList(string reward)
    {
        RewardList = MySingleton<Helper>.Instance.StringToIntListAtReward(reward);
    }
}
