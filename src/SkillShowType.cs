/// <summary>
/// Skill display kinds: action 1, passive 2, buff 3.
/// </summary>
internal enum SkillShowType
{
    SKILL_TYPE_ACTION = 1,
    SKILL_TYPE_PASSIVITY,
    SKILL_TYPE_BUFF
}
