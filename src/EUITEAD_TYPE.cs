/// <summary>
/// Page of the guild window (UIManager.CurType); joining a guild is the first page.
/// </summary>
public enum EUITEAD_TYPE
{
    EUITEAD_JOINTRADE = 0,
}
