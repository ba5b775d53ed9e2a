using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Fashion inherit cost and success rate of one upgrade level, by payment kind (1 diamonds, 2 gold).
/// </summary>
[XmlRoot("q_inherit")]
public class InheritItem
{
    [XmlAttribute("q_level")]
    public int Level;

    /// <summary>
    /// "kind,goodsid=count;..." (Helper.StringToIntListAtReward), into CostList by SetCostList.
    /// </summary>
    [XmlAttribute("q_cost")]
    public string Cost = string.Empty;

    /// <summary>
    /// "kind_rate;..." in hundredths of a percent, into SucessRateList by SetSucessRate.
    /// </summary>
    [XmlAttribute("q_rate")]
    public string SucessRate = string.Empty;

    [XmlIgnore]
    public Dictionary<int, List<RewardData>> CostList = new Dictionary<int, List<RewardData>>();

    [XmlIgnore]
    public Dictionary<int, int> SucessRateList = new Dictionary<int, int>();

    public void SetCostList(string cost)
    {
        CostList = MySingleton<Helper>.Instance.StringToIntListAtReward(cost);
    }

    public void SetSucessRate(string rate)
    {
        MySingleton<Helper>.Instance.SetIDValue(rate, SucessRateList);
    }
}
