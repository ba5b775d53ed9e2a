/*
 * Carries an Ip string and a Port number, which XmlSerializer reads from the attributes of a
 * LocalNet root element.
 */
using System.Xml.Serialization;

[XmlRoot("LocalNet")]
public class LocalNet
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
