using System.Xml.Serialization;

/// <summary>
/// One text of a language table: the string-table id and its text.
/// </summary>
[XmlRoot("tip")]
public class LanguageTip
{
    [XmlAttribute("id")]
    public int id;

    [XmlAttribute("str")]
    public string str = string.Empty;
}
