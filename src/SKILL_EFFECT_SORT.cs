/// <summary>
/// Kind of a skill (ResSkill.bSkillType), numbered as conf.ResSkillType.
/// </summary>
public enum SKILL_EFFECT_SORT
{
    SKILL_SORT_PASSIVE = conf.ResSkillType.SKILL_TARGET_PASSIVE,
}
