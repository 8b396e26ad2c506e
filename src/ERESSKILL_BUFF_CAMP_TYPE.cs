/// <summary>
/// Who receives a skill's buff (ResSkill.bBuffCampType): the user only or the user's whole side,
/// numbered like the skill's target sides.
/// </summary>
public enum ERESSKILL_BUFF_CAMP_TYPE
{
    ERESSKILL_BUFF_CAMP_SELF = 1,
    ERESSKILL_BUFF_CAMP_TEAM = 2,
}
