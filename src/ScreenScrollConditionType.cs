/// <summary>
/// What starts a screen-scroll step of the endless tower (set in the inspector).
/// </summary>
public enum ScreenScrollConditionType
{
    TimerTick = 0,
}
