/// <summary>
/// PK modes (Player.bAttackModel) in PkStateType numbers: team 1, guild (trade) 2, all 5.
/// </summary>
public enum PKSTATE
{
    ATTACK_TEAM = 1,
    ATTACK_TRANDE = 2,
    ATTACK_TAG = 5,
}
