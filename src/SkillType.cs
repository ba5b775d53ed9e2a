/// <summary>
/// Skill kinds, 0 to 5, with SKILL_TYPE_SPECIALL set apart at 100.
/// </summary>
internal enum SkillType
{
    SKILL_TYPE_ATTACK,
    SKILL_TYPE_DEFENSE,
    SKILL_TYPE_SUMMON,
    SKILL_TYPE_STATE_BUFF,
    SKILL_TYPE_STATE_DEBUFF,
    SKILL_TYPE_PASSIVITY,
    SKILL_TYPE_SPECIALL = 100
}
