/// <summary>
/// Push item kinds: hTrade 1, hInvate 2.
/// </summary>
internal enum PushItemType
{
    hTrade = 1,
    hInvate
}
