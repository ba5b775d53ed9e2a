using ProtoBuf;

/// <summary>
/// Result of a name check, carried as ResCheckNameMessage.err_code. Zero means the name is free.
/// </summary>
[ProtoContract(Name="NAMECHECK")]
public enum NAMECHECK
{
    [ProtoEnum(Name="NAMECHECK_NOT_ERR", Value=0)]
    NAMECHECK_NOT_ERR = 0,
    [ProtoEnum(Name="NAMECHECK_ERR_LEN", Value=1)]
    NAMECHECK_ERR_LEN = 1,
    [ProtoEnum(Name="NAMECHECK_ERR_REPEAT", Value=2)]
    NAMECHECK_ERR_REPEAT = 2,
    [ProtoEnum(Name="NAMECHECK_ERR_SENSITIVE", Value=3)]
    NAMECHECK_ERR_SENSITIVE = 3,
    [ProtoEnum(Name="NAMECHECK_ERR_ILLEGAL", Value=4)]
    NAMECHECK_ERR_ILLEGAL = 4
}
