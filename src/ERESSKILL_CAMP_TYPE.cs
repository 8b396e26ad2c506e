/// <summary>
/// Side a skill targets (ResSkill.bTargetCampType), numbered as conf.ResSkillTargetCampType.
/// </summary>
public enum ERESSKILL_CAMP_TYPE
{
    ERESSKILL_CAMP_SELF = conf.ResSkillTargetCampType.SKILL_TARGET_SELF,
    ERESSKILL_CAMP_ENEMY = conf.ResSkillTargetCampType.SKILL_TARGET_ENEMY,
}
