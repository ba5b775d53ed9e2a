using ProtoBuf;

namespace com.game.proto
{
    /// <summary>
    /// Guild posts as the protocol numbers them, the same numbers as the client's FAMILYJOB:
    /// leader 1, adjutant 2, member 3.
    /// </summary>
    [ProtoContract(Name = "FAMILYJOB")]
    public enum FAMILYJOB
    {
        [ProtoEnum(Name = "FAMILYJOB_SHAIKH", Value = 1)]
        FAMILYJOB_SHAIKH = 1,
        [ProtoEnum(Name = "FAMILYJOB_ADJUTAN", Value = 2)]
        FAMILYJOB_ADJUTAN = 2,
        [ProtoEnum(Name = "FAMILYJOB_MASS", Value = 3)]
        FAMILYJOB_MASS = 3,
    }
}
