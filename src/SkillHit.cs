/// <summary>
/// Hit effect kinds of a skill (SkillModel.Hit_ETYPE). Kind 1 plays at a point on the ground, as the
/// skill effect TYPE 1 does in Role.
/// </summary>
public static class SkillHit
{
    public static class SKILL_EFFECT_ENUM
    {
        public const int ON_SE_SELF_GROUND = 1;
    }
}
