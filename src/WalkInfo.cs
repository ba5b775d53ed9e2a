/// <summary>
/// Walk sample: ground height and whether the spot is walkable.
/// </summary>
public struct WalkInfo
{
    public float posY;
    public bool walkable;
}
