/// <summary>
/// Player.WarType in the camp wars; 0 means out of war.
/// </summary>
public enum WarPKCamp
{
    CampA = 1,
    CampB = 2,
}
