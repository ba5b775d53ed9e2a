/// <summary>
/// Function passed to Player.UpFountion, in FunFountion numbers: skill is 5.
/// </summary>
public enum MainFor
{
    MF_SKILL = 5,
}
