/// <summary>
/// Bag sent in storage requests (bagType), in Protos_BagType numbers: the NPC warehouse is "store" (1),
/// the warehouse opened away from an NPC is "remotestore" (3).
/// </summary>
public enum BackpackType
{
    BackpackType_NPCGuard = 1,
    BackpackType_General = 3,
}
