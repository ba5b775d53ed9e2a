/// <summary>
/// Update stages numbered from 0. Num is 8, the count of the stages before it.
/// </summary>
public enum UpdateState
{
    None,
    WaitCheck,
    UpProgram,
    UpAsset,
    DownProgram,
    DownAsset,
    UpOverProgram,
    UpOverAsset,
    Num
}
