/*
 * Keeps the Version element's Number attribute as raw text; nothing here parses or compares it.
 */
using System;
using System.Xml.Serialization;

[XmlRoot("Version")]
public class Version
{
    private string number;

    [XmlAttribute("Number")]
    public string Number
    {
        get { return this.number; }
        set { this.number = value; }
    }
}
