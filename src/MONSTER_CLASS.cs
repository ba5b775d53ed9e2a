/// <summary>
/// Monster ranks from Normal 0 up to WorldBoss 4.
/// </summary>
public enum MONSTER_CLASS
{
    Normal,
    Pro,
    Special,
    Boss,
    WorldBoss
}
