/// <summary>
/// Reward currency IDs that run on from Money: 34050, 34051 and 34052.
/// </summary>
public enum RewardMoneyType
{
    Money = 34050,
    Train,
    Exp
}
