/// <summary>
/// Map entry data: a long map ID, a model ID and X and Z floats.
/// </summary>
public struct MapInfoEnter
{
    public long MapID;
    public int MapModelID;
    public float X;
    public float Z;
}
