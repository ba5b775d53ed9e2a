using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A language table (bundles xml_language_<file>, and xml_other_GameAppLocal asset GameAppLocal);
/// each tip element is one LanguageTip. GameAppLocal is read by list position, not by id.
/// </summary>
[XmlRoot("Language")]
public class Language
{
    [XmlElement("tip")]
    public List<LanguageTip> tiplist = new List<LanguageTip>();
}
