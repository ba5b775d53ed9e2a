/// <summary>
/// PK modes numbered 0 to 7, peace first.
/// </summary>
public enum PkStateType
{
    PKMODEL_PEACEMODE,
    PKMODEL_TEAMMODE,
    PKMODEL_GUILDMODE,
    PKMODEL_GUILDWARMODE,
    PKMODEL_GOODANDEVILMODE,
    PKMODEL_ALLTHEMODE,
    PKMODEL_WAR_A,
    PKMODEL_WAR_B
}
