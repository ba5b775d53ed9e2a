/// <summary>
/// NPC talk kinds numbered 1 to 4, Quest through Collection.
/// </summary>
internal enum TalkType
{
    Quest = 1,
    Shop,
    SendPos,
    Collection
}
