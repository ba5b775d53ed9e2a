/// <summary>
/// Count plus array; num starts at zero and info stays null until assigned.
/// </summary>
public class TradeRecommendList
{
    public int num;
    public TradeInviteInfo[] info;
    public TradeRecommendList()
    {
        num = 0;
    }
}
