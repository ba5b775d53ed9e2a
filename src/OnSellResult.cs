/// <summary>
/// Results of putting an item up for auction: 0 success.
/// </summary>
public enum OnSellResult
{
    SellSuccess = 0,
    NoGold,
    OnSellFull,
}
