/// <summary>
/// Guild ranks from Leader 1 down to Member 4.
/// </summary>
internal enum GuildJob
{
    Leader = 1,
    Vice_Leader,
    Elite,
    Member
}
