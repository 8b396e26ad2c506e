/// <summary>
/// Guide task ids (GuideSystem.GuideConfig) that other panels test for. TASKPANEL is the step that
/// asks the player to open the story task panel from the task buttons.
/// </summary>
public enum TaskId : uint
{
    TASKPANEL = 5041,
}
