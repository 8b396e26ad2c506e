/// <summary>
/// Speed curve of a screen-scroll step (set in the inspector).
/// </summary>
public enum ScreenScrollEaseType
{
    Linear = 0,
}
