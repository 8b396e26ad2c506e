/// <summary>
/// Object a boss_ai record checks its conditions on (ResBossAI.iConditionObj). 0 is no valid
/// target; 3 is read as "events" by BTSerialization.
/// </summary>
public enum CheckObjType
{
    valid = 0,
    objSelf = 1,
}
