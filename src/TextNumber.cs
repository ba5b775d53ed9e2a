/// <summary>
/// Language string ids of the VIP bill button. Not pinned by the client code.
/// </summary>
public enum TextNumber
{
    VIPUpBillGet = 0,
    VIPUpBillLingQu = 0,
    VIPUpBillShouQu = 0,
}
