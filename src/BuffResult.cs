/// <summary>
/// Pairs an integer result type with a float value; BuffData.GetValue returns the value of the
/// first pair whose type matches.
/// </summary>
public class BuffResult
{
    private int resultType;
    private float resultValue;
    public int ResultType
    {
        get
        {
            return this.resultType;
        }
        set
        {
            this.resultType = value;
        }
    }

    public float ResultValue
    {
        get
        {
            return this.resultValue;
        }
        set
        {
            this.resultValue = value;
        }
    }


}
