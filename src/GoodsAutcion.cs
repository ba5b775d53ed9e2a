using UnityEngine;

///拍卖品
public class GoodsAutcion 
{
    /// <summary>
    /// 其在拍卖行的id
    /// </summary>
    public long id;
    /// <summary>
    /// 物品数量
    /// </summary>
    public int itemCount;

    /// <summary>
    /// 价格（物品单价，点击购买按钮时计算为 数量乘以单价）
    /// </summary>
    public int itemPrice;

    /// <summary>
    /// 卖方uuid
    /// </summary>
    public long owner;

    /// <summary>
    /// 到期时间, 时间戳
    /// </summary>
    public long expireTime;


    /// <summary>
    /// Every field starts at zero.
    /// </summary>
    public GoodsAutcion()
    {
        id = 0;
        itemCount = 0;
        itemPrice = 0;
        owner = 0;
        expireTime = 0;
    }
}
