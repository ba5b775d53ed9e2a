/*
 * Root of q_activityManager XML; each q_activity child becomes one ActivityData in activityDatas.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("q_activityManager")]
public class ActivityConfig
{
    [XmlElement("q_activity")]
    public List<ActivityData> activityDatas = new List<ActivityData>();
}
