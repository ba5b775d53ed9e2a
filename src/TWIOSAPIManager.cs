/// <summary>
/// Subclass of SDkInterface that adds no members of its own.
/// </summary>
public class TWIOSAPIManager : SDkInterface
{
}
