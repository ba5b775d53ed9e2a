/*
 * Root of the ChangeJob table: each JobItem child element becomes one list entry.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("ChangeJob")]
public class ChangeJob
{
    [XmlElementAttribute("JobItem")]
    public List<JobItem> ItemList = new List<JobItem>();

    public ChangeJob()
    {
    }
}
