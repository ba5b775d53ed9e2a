/*
 * Holds a NoticeTips message, and its getter turns each literal backslash-n pair into a newline.
 */
using System;
using System.Xml.Serialization;

[XmlRoot("NoticeTips")]
public class NoticeTips
{
    private string str;

    [XmlAttribute("str")]
    public string Str
    {
        get { return this.str.Replace("\\n","\n"); }
        set { this.str = value; }
    }
}
