/// <summary>
/// Tasks expose a read-write integer ID and a read-write name.
/// </summary>
internal interface ITask
{
    int TaskID
    {
        get;
        set;
    }

    string TaskName
    {
        get;
        set;
    }
}
