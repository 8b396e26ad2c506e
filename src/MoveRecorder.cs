/// <summary>
/// One step of a MovePlayback script, set in the inspector: what to do, for how long (or how
/// far), and how fast (0 or less takes the controller's speed).
/// </summary>
[System.Serializable]
public class MoveRecorder
{
    public EMoveMode Mode;

    public float Duration;

    public float Distance;

    public float Speed;
}
