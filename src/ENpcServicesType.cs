/// <summary>
/// NPC service types in the NPC talk list, in NPCServiceType numbers where they share a service
/// (task 1, warehouse = NpcStore 5); robbing the cart and the world boss follow Statue (8).
/// </summary>
public enum ENpcServicesType
{
    SERVICE_TYPE_TASK = 1,
    SERVICE_TYPE_REPOSITORY = 5,
    SERVICE_TYPE_ROB_CAR = 9,
    SERVICE_TYPE_WORLD_BOSS = 10,
}
