/*
 * Root of q_achManager XML; each q_ach child becomes one AchievementInfo in the list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("q_achManager")]
public class AchievementConfig
{
    [XmlElement("q_ach")]
    public List<AchievementInfo> achievementInfoList = new List<AchievementInfo>();
}
