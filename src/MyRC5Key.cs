/// <summary>
/// Holds a rounds count, 0 by default, and a 34-element uint array.
/// </summary>
public class MyRC5Key
{
    public int rounds = 0;
    public uint[] data = new uint[34];
    public MyRC5Key() { }
}
