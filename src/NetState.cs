/// <summary>
/// Connection states; Null is 0, the value of an unset field.
/// </summary>
public enum NetState
{
    Null,
    UnConnected,
    Connected,
    TimeOut,
    Error
}
