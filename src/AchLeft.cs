/*
 * Maps one q_achkfd XML element onto three integer properties: q_id to AchShowID, q_achType to
 * AchType and q_name to AchNameID. XmlSerializer fills these properties when an AchLeftConfig
 * document is read.
 */
using System.Xml.Serialization;

[XmlRoot("q_achkfd")]
public class AchLeft
{
    private int achShowID;

    private int achType;

    private int achNameID;

    [XmlAttribute("q_id")]
    public int AchShowID
    {
        get
        {
            return achShowID;
        }

        set
        {
            achShowID = value;
        }
    }

    [XmlAttribute("q_achType")]
    public int AchType
    {
        get
        {
            return achType;
        }

        set
        {
            achType = value;
        }
    }

    /// <summary>
    /// q_name holds an integer, so the name is kept as an ID and not as text.
    /// </summary>
    [XmlAttribute("q_name")]
    public int AchNameID
    {
        get
        {
            return achNameID;
        }

        set
        {
            achNameID = value;
        }
    }
}
