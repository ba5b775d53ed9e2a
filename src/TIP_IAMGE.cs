/// <summary>
/// Push-tip systems with a red dot, in PushTipUIType numbers; the skill system follows the guild.
/// </summary>
public static class TIP_IAMGE
{
    public const int TIPID_SKILL = 2;
}
