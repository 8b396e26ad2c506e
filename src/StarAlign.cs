/// <summary>
/// How StarGroup lays out its star sprites; None and Overlapped leave them where they are.
/// </summary>
public enum StarAlign
{
    None,
    Left,
    Center,
    Right,
    Overlapped,
}
