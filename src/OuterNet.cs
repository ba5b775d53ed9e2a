/*
 * Carries an Ip string and a Port number, which XmlSerializer reads from the attributes of an
 * OuterNet root element.
 */
using System.Xml.Serialization;

[XmlRoot("OuterNet")]
public class OuterNet
{
    private string ip;
    private int port;

    [XmlAttribute("Ip")]
    public string Ip
    {
        get { return this.ip; }
        set { this.ip = value; }
    }
    [XmlAttribute("Port")]
    public int Port
    {
        get { return this.port; }
        set { this.port = value; }
    }
    
}
