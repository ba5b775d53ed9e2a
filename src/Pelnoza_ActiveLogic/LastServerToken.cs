using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pelnoza_ActiveLogic
{
    /// <summary>
    /// The servers one account entered on this device, oldest first (the server list shows the
    /// last one selected).
    /// </summary>
    [XmlRoot("LastServerToken")]
    public class LastServerToken
    {
        [XmlElement("Server")]
        public List<LastSmallServer> latSmallServerList = new List<LastSmallServer>();
    }
}
