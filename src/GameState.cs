/// <summary>
/// Bits of the server role state: GS_BATTLE marks a role in battle.
/// </summary>
public enum GameState
{
    GS_BATTLE = 1,
}
