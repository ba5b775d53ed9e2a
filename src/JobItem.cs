/*
 * XML row for one job entry: its integers come from like-named attributes, and each JobAttribe
 * child element becomes an entry of AttribeList in document order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRootAttribute("JobItem")]
public class JobItem
{
    [XmlAttributeAttribute("modelid")]
    public int ModelID;

    [XmlAttributeAttribute("titlenameid")]
    public int TitleNameID;


    [XmlAttributeAttribute("occtype")]
    public int OccType;

    [XmlAttributeAttribute("jobindex")]
    public int JobIndex;


    [XmlAttributeAttribute("decstrid")]
    public int DecStrID;

    [XmlAttributeAttribute("wpenid")]
    public int WpenID;

    [XmlElementAttribute("JobAttribe")]
    public List<JobAttribe> AttribeList = new List<JobAttribe>();
}
