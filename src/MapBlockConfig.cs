/*
 * Maps map walk data from XML: a MapBlockConfig holds a map ID and one MapBlock, whose flat
 * BLOCKINFO string SetBolckInfo reshapes into a grid.
 */
using System.Xml.Serialization;

[XmlRoot("WalkSetting")]
public class MapBlock
{
    // 地图行数
    [XmlAttribute("RZLEN")]
    public int RZLEN { get { return rzlen; } set { rzlen = value; } }
    private int rzlen;//服务器定义值
    // 地图列数
    [XmlAttribute("RXLEN")]
    public int RXLEN { get { return rxlen; } set { rxlen = value; } }
    private int rxlen;//服务器定义值
    // 地图数据
    [XmlAttribute("BLOCKINFO")]
    public string BolckInfo { get { return bolckInfo; } set { bolckInfo = value; } }
    private string bolckInfo;
    //地图数据转换数据
    [XmlIgnore]
    public char[,] BlockInfos;
    /// <summary>
    /// Fills RXLEN rows of RZLEN chars from the string in order; with RZLEN 3, cell [1,2] takes
    /// char 5. The string needs at least RXLEN × RZLEN chars.
    /// </summary>
    public char[,] SetBolckInfo()
    {
        char[] tempblock = BolckInfo.ToCharArray();
        BlockInfos = new char[RXLEN, RZLEN];
        for (int i = 0; i < RXLEN; i++)
            for (int j = 0; j < RZLEN; j++)
                BlockInfos[i, j] = tempblock[i * RZLEN + j];
        return BlockInfos;
    }
}

[XmlRoot("SceneInfo_Server")]
public class MapBlockConfig
{
    [XmlAttribute("MapID")]
    public int MapID { get { return mapID; } set { mapID = value; } }
    private int mapID;

    [XmlElement("WalkSetting")]
    public MapBlock mapbolck = new MapBlock();
}
