/// <summary>
/// Bundles a GoodsData entry with a count, a long iplayid and a name that defaults to empty.
/// </summary>
public class LuckyRewards
{
	public GoodsData igood;

	public int number;

	public long iplayid;

	public string iname = string.Empty;
}
