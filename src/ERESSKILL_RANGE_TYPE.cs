/// <summary>
/// Range of a skill (ResSkill.bTargetRangeType), numbered as conf.ResSkillTargetRangeType
/// (1 is a group in the effect rectangle).
/// </summary>
public enum ERESSKILL_RANGE_TYPE
{
    ERESSKILL_RANGE_SINGLE = conf.ResSkillTargetRangeType.SKILL_TARGET_SINGLE,
}
