/// <summary>
/// Effect ids of the special attack effects (EffectManager.PlayerEffect). The id is not pinned by
/// the client code; it sits with the skill effects 113+ and 114+ that Role plays.
/// </summary>
public static class FormulaHelper
{
    public static class SpecialEffect
    {
        public const int EffAttackType1 = 114;
    }
}
