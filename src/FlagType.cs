/// <summary>
/// Item flag kinds: Base 1, Refine 2, Stone 3, Suit 4, Strengthen 11.
/// </summary>
internal enum FlagType
{
    Base = 1,
    Refine,
    Stone,
    Suit,
    Strengthen = 11
}
