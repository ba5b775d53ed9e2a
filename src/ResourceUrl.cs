/*
 * Holds string attributes of a Resource root element, each exposed through a property whose XML
 * name can differ from its own.
 */
using System.Xml.Serialization;

[XmlRoot("Resource")]
public class ResourceUrl
{
    private string url;
    private string debugurl;
    // DownLoadAPP
    private string durl;
    // DownLoadApp500
    private string durl500;
    private string durl503;
    
    // Lottery
    private string lotteryUrl;

    private string internetid;
    private string outsidepay;

    /// <summary>
    /// Every attribute here is optional to the serializer, and an absent one leaves its property
    /// null, not empty.
    /// </summary>
    [XmlAttribute("Url")]
    public string Url
    {
        get { return this.url; }
        set { this.url = value; }
    }
    [XmlAttribute("DebugUrl")]
    public string DebugUrl
    {
        get { return this.debugurl; }
        set { this.debugurl = value; }
    }
    /// <summary>
    /// The XML names DownApp, DownApp500 and DownApp503 fill DUrl, DUrl500 and DUrl503, so renaming
    /// these properties does not change their source attribute.
    /// </summary>
    [XmlAttribute("DownApp")]
    public string DUrl
    {
        get { return this.durl; }
        set { this.durl = value; }
    }
    [XmlAttribute("DownApp500")]
    public string DUrl500
    {
        get { return this.durl500; }
        set { this.durl500 = value; }
    }
    [XmlAttribute("DownApp503")]
    public string DUrl503
    {
        get { return this.durl503; }
        set { this.durl503 = value; }
    }
    /// <summary>
    /// Filled from the LotteryCard attribute, not from one named LotteryUrl.
    /// </summary>
    [XmlAttribute("LotteryCard")]
    public string LotteryUrl
    {
        get { return this.lotteryUrl; }
        set { this.lotteryUrl = value; }
    }
    [XmlAttribute("Internetid")]
    public string Internetid
    {
        get { return this.internetid; }
        set { this.internetid = value; }
    }
   /// <summary>
   /// Kept as raw text, and nothing in this class checks its format.
   /// </summary>
   [XmlAttribute("Outsidepay")]
    public string Outsidepay
    {
        get { return this.outsidepay; }
        set { this.outsidepay = value; }
    }
}
