/// <summary>
/// 创建家族需求
/// </summary>
public class TradeCreateNeed
{
    /// <summary>
    /// Stays zero until a real cost is assigned.
    /// </summary>
    public int gold;
    public TradeCreateNeed()
    {
        gold = 0;
    }
}
