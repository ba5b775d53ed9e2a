using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Meditation settings (bundle xml_other_q_meditation, asset q_meditation): a single q_meditation
/// element.
/// </summary>
[XmlRoot("q_meditationManager")]
public class MeditationConfig
{
    [XmlElement("q_meditation")]
    public MeditationInfo meditationInfo = new MeditationInfo();
}
