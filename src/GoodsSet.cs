/*
 * Root q_goodsManager wrapper that gathers every q_goods element into GoodsList as GoodsData.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("q_goodsManager")]
public class GoodsSet
{

    [XmlElement("q_goods")]
    public List<GoodsData> GoodsList = new List<GoodsData>();

   
}
