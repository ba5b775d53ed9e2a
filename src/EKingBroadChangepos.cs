/// <summary>
/// Seat change asked of the king broad (NetManager.SendKingBroadChangepos): take a seat or leave it.
/// </summary>
public enum EKingBroadChangepos
{
    EKINGBROAD_UP_SERVE = 1,
    EKINGBROAD_UP_UNSErVE = 2,
}
