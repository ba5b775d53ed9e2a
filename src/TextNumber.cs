/// <summary>
/// Language string ids of the first-recharge button (UIChargeAction): go and recharge, claim,
/// claimed. Not pinned by the client code; the texts are in the rewards language bundle.
/// </summary>
public enum TextNumber
{
    VIPUpBillGet = 998100,
    VIPUpBillLingQu = 998101,
    VIPUpBillShouQu = 998102,
}
