/*
 * XML row for one attribute of a job: a type code and two integer values.
 */
using System.Xml.Serialization;

[XmlRootAttribute("JobAttribe")]
    public class JobAttribe
    {
        [XmlAttributeAttribute("attributetype")]
        public int Attributetype;

        [XmlAttributeAttribute("value1")]
        public int value1;

        [XmlAttributeAttribute("value2")]
        public int value2;

    /// <summary>
    /// value1 and value2 go to Helper.GetAddionString as min and max; the trailing newline lets
    /// lines be concatenated.
    /// </summary>
    public string GetString()
    {
        AddonInfo ai = new AddonInfo();
        ai.type = Attributetype;
        ai.min = value1;
        ai.max = value2;
        return MySingleton<Helper>.Instance.GetAddionString(ai) + "\n";
    }
}
