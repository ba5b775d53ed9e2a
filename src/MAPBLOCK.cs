/// <summary>
/// Map cell kinds: walkable, blocked or safe, each held as a character code.
/// </summary>
public enum MAPBLOCK
{
    WALK = 0x30, // '0',
    UNWALK = 0x31, // '1',
    SAFE = 0x32 // '2',
}
