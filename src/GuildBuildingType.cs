/// <summary>
/// Guild building kinds numbered 1 to 5, School through TaskBuild.
/// </summary>
internal enum GuildBuildingType
{
    School = 1,
    Moneytree,
    PreyBuild,
    ContributionBuild,
    TaskBuild
}
