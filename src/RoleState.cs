/// <summary>
/// States start at 1; State_Mount is 8.
/// </summary>
public enum RoleState
{
    STATE_PEACE = 1,
    STATE_FIGHT,
    STATE_GUAGE,
    STATE_HIDE,
    STATE_SITDOWN,
    STATE_OUTBREAKEP,
    STATE_SITBENCH,
    State_Mount,
    STATE_DEATH,
    /// <summary>
    /// Other names: combat is the fight state, standing and idle the peace state.
    /// </summary>
    STATE_COMBAT = STATE_FIGHT,
    State_Stand = STATE_PEACE,
    State_Idle = STATE_PEACE
}
