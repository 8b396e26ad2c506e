/// <summary>
/// Kind of a stage's win condition, chosen in the inspector of the stage's WinLose.
/// </summary>
public enum WinConditionType
{
    AllEnemyDie = 0,
    WaveEnemyDie = 1,
    TypeCountEnemyDie = 2,
    DestroyEnemyBase = 3,
    SurviveTime = 4,
    TimeLimit = 5,
    ReachScore = 6,
    GuardNPC = 7,
    ProtectBuilding = 8,
    DestroyEnemyBuilding = 9,
    DestroyTargetBuilding = 10,
}
