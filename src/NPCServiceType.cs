/// <summary>
/// NPC services numbered 1 to 8, Task through Statue.
/// </summary>
public enum NPCServiceType
{
    Task = 1,
    Shop,
    Trans,
    Forging,
    NpcStore,
    Mining,
    Collect,
    Statue
}
