/// <summary>
/// State of one win condition: still open, met (win) or failed (lose).
/// </summary>
public enum WinConditionStat
{
    None = 0,
    WinCompleted = 1,
    LoseCompleted = 2,
}
