/// <summary>
/// Facing of a tank on the grid. The codes are the FSM "MovingDirection" ints: 0/1 and 2/3 are
/// opposite pairs (EnemyAIGetOppositeDiretion), and -1 is "no direction".
/// </summary>
public enum FaceDirection
{
    Invalid = -1,
    Left = 0,
    Right = 1,
    Up = 2,
    Down = 3,
}
