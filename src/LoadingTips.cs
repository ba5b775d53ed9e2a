using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Loading screen tips (bundle xml_other_loadingTips, asset loadingTips); one is picked at random.
/// </summary>
[XmlRoot("LoadingTips")]
public class LoadingTips
{
    [XmlElement("Tip")]
    public List<LoadingTipItem> TipsList = new List<LoadingTipItem>();
}
