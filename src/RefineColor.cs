using System.Xml.Serialization;

/// <summary>
/// One colour band: percents value1..value2 (both included) show in colors, an NGUI colour tag such
/// as "[ff0000]".
/// </summary>
[XmlRoot("Color")]
public class RefineColor
{
    [XmlAttribute("q_min")]
    public int value1;

    [XmlAttribute("q_max")]
    public int value2;

    [XmlAttribute("q_color")]
    public string colors;
}
