/// <summary>
/// Confirm boxes of the guild window. Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum TradeMessageBoxType
{
    TradeLeave = 1,
    TradeDies,
    TradeKickSureTip,
    TradeChangejobTip,
}
