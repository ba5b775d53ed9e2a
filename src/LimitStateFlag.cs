/// <summary>
/// Reads what a role may not do from its server fight state (Role.ServerFightState), a set of bits.
/// The bit numbers are not pinned by the client code; a state of 0 limits nothing.
/// </summary>
public class LimitStateFlag
{
    public const long STATE_DIZZY = 0x1;
    public const long STATE_FIXED = 0x2;
    public const long STATE_SILENT = 0x4;
    public const long STATE_DISARM = 0x8;
    public const long STATE_FORBID_ITEM = 0x10;
    public const long STATE_CRAZY = 0x20;

    /// <summary>
    /// Stunned or rooted roles can't move.
    /// </summary>
    public bool GetMoveLimit(long state)
    {
        return (state & (STATE_DIZZY | STATE_FIXED)) != 0;
    }

    public bool GetAttackLimit(long state)
    {
        return (state & (STATE_DIZZY | STATE_DISARM)) != 0;
    }

    public bool GetSkillLimit(long state)
    {
        return (state & (STATE_DIZZY | STATE_SILENT)) != 0;
    }

    public bool GetUseitemLimit(long state)
    {
        return (state & (STATE_DIZZY | STATE_FORBID_ITEM)) != 0;
    }

    public bool GetCrazyState(long state)
    {
        return (state & STATE_CRAZY) != 0;
    }
}
