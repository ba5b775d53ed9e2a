using System.Xml.Serialization;

/// <summary>
/// One loading tip: the string-table id of its text.
/// </summary>
[XmlRoot("Tip")]
public class LoadingTipItem
{
    [XmlAttribute("strid")]
    public int strid;
}
