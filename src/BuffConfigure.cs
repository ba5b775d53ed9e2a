/*
 * Root of the q_buffManager table: each q_buff element becomes one BuffData.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("q_buffManager")]
public class BuffConfigure
{
    [XmlElement("q_buff")]
    public List<BuffData> BuffListPro = new List<BuffData>();

    public BuffConfigure()
    {
    }
}
