/// <summary>
/// Number of GameManager's kill counters (its m_KilledTank array).
/// </summary>
public enum TargetType
{
    TARGET_TYPE_MAX = 4,
}
