/// <summary>
/// One transfer point of a map (DataManager.MapTransmitInfo), taken from a maptransmitinfo row: the
/// map it leads to, where it stands and its camp (0 is open to all and used for routing).
/// </summary>
public class TransmitItem
{
    public uint nextid { get; set; }
    public float posx { get; set; }
    public float posz { get; set; }
    public int camp { get; set; }
}
