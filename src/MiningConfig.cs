using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Mining (fairyland) table (bundle xml_other_q_fairyland, asset q_fairyland); one q_fairyland row per
/// mine map.
/// </summary>
[XmlRoot("q_fairylandManager")]
public class MiningConfig
{
    /// <summary>
    /// Mining entries left today; set from the server's fairyland message, not from the table.
    /// </summary>
    public static int Num;

    [XmlElement("q_fairyland")]
    public List<MiningData> miningDatas = new List<MiningData>();
}
