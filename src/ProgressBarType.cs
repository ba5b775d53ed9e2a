/// <summary>
/// Progress bar uses: pick through backcity are 1 to 4, and TradeWarArea is 11.
/// </summary>
public enum ProgressBarType
{
    pick = 1,
    usemount,
    usegood,
    backcity,
    TradeWarArea = 11
}
