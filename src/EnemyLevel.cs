/// <summary>
/// Slots of GameManager's four kill counters; the last one counts every kill.
/// </summary>
public enum EnemyLevel
{
    ET_TOTAL = 3,
}
