/// <summary>
/// Function id (DataManager.FunctionCanUseNoTip) of the guild module, as FunctionON.FID_TRADE.
/// </summary>
public enum _EFunction
{
    TradeMoudle = 8,
}
