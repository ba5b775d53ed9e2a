using ProtoBuf;

/// <summary>
/// Why character creation failed, carried as ResCreateCharacterFailedMessage.reason. The order
/// follows the client's tip texts 720128..720137.
/// </summary>
[ProtoContract(Name="ServerRespone")]
public enum ServerRespone
{
    /// <summary>
    /// Value is the number on the wire, and by the order above it also picks the tip: value v pairs
    /// with 720128 + v, so 9 gives 720137. Inserting or renumbering an entry shifts both.
    /// </summary>
    [ProtoEnum(Name="FAILED_NICKNAME_EMPTY", Value=0)]
    FAILED_NICKNAME_EMPTY = 0,
    [ProtoEnum(Name="FAILED_NICKNAME_TOOLONG", Value=1)]
    FAILED_NICKNAME_TOOLONG = 1,
    [ProtoEnum(Name="FAILED_NICKNAME_TOOSHORT", Value=2)]
    FAILED_NICKNAME_TOOSHORT = 2,
    [ProtoEnum(Name="FAILED_NICKNAME_HAVESENSITIVEWORD", Value=3)]
    FAILED_NICKNAME_HAVESENSITIVEWORD = 3,
    [ProtoEnum(Name="FAILED_CONFIRM_SENSITIVEWORD", Value=4)]
    FAILED_CONFIRM_SENSITIVEWORD = 4,
    [ProtoEnum(Name="FAILED_NICKNAME_HAVEILLEGAL", Value=5)]
    FAILED_NICKNAME_HAVEILLEGAL = 5,
    [ProtoEnum(Name="FAILED_NICKNAME_REPEAT", Value=6)]
    FAILED_NICKNAME_REPEAT = 6,
    [ProtoEnum(Name="FAILED_NICKNAME_TOOLONGCHAR", Value=7)]
    FAILED_NICKNAME_TOOLONGCHAR = 7,
    [ProtoEnum(Name="FAILED_NICKNAME_TOOSHORTCHAR", Value=8)]
    FAILED_NICKNAME_TOOSHORTCHAR = 8,
    [ProtoEnum(Name="FAILED_CHARACTER_COUNTFULL", Value=9)]
    FAILED_CHARACTER_COUNTFULL = 9
}
