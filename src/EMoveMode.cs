/// <summary>
/// One step of a MovePlayback script.
/// </summary>
public enum EMoveMode
{
    Idle = 0,
    MoveLeft = 1,
    MoveRight = 2,
    MoveUp = 3,
    MoveDown = 4,
    ReturnBack = 5,
    MoveRandomHorizonal = 6,
    MoveRandomVertical = 7,
    MoveRandom4Dirs = 8,
}
