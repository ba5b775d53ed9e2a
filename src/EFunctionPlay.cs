/// <summary>
/// Function ids for DataManager._FunctionCanUse: the forge window checks strengthen 2, refine 3 and inlay 4
/// (UI_Forging); the forge as a whole opens with strengthen. The crystal deity id is not pinned by src.
/// </summary>
public enum EFunctionPlay
{
    EFP_EQUIP_STENGTH = 2,
    EFP_REFINE = 3,
    EFP_INLAY = 4,
    EFP_FORGE = 2,
    EFP_CRYSTAL_DEITY = 6,
}
