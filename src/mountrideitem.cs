/// <summary>
/// Entry type of DataManager.MountRideList, which no loader fills; it has no columns of its own.
/// </summary>
public class mountrideitem
{
}
