using System.Xml.Serialization;

/// <summary>
/// One daily activity: Number activity points for doing it Total times. CurNumber is the server's
/// count, -1 when the activity is not offered today.
/// </summary>
[XmlRoot("q_liveness")]
public class Liveness
{
    [XmlAttribute("q_id")]
    public int ID;

    /// <summary>
    /// String-table id of the activity name.
    /// </summary>
    [XmlAttribute("q_name")]
    public int Name;

    [XmlAttribute("q_number")]
    public int Number;

    [XmlAttribute("q_total")]
    public int Total;

    /// <summary>
    /// Required level (0 none); below it the tip q_language (a string-table id as text) shows instead
    /// of opening window q_interface.
    /// </summary>
    [XmlAttribute("q_limit")]
    public int q_limit;

    [XmlAttribute("q_language")]
    public string q_language = string.Empty;

    [XmlAttribute("q_interface")]
    public int q_interface;

    [XmlIgnore]
    public int CurNumber;
}
