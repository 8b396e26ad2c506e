/// <summary>
/// How the movable joystick keeps its centre inside the clip area. The order is the index into
/// MovableSimulateJoy's clip handlers and the "joy-clipType" setting (0 to 3).
/// </summary>
public enum MovableSimulateJoyClipType
{
    CIRCLE = 0,
    Friction_CIRCLE = 1,
    RECT = 2,
    Friction_RECT = 3,
}
