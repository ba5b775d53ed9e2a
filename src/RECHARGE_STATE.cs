/// <summary>
/// Recharge progress states in order, BEGIN at 0 through SUCCESS at 3.
/// </summary>
internal enum RECHARGE_STATE
{
    RECHARGE_STATE_BEGIN,
    RECHARGE_STATE_WAIT_PLATFORM_VERIFY,
    RECHARGE_STATE_WAIT_ADDTO_PLAYER,
    RECHARGE_STATE_SUCCESS
}
