/// <summary>
/// Push-tip systems, in PushTipUIType numbers: the guild is 1.
/// </summary>
public enum ePushType
{
    typeGuild = 1,
}
