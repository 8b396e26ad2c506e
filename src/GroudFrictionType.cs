namespace COMMON
{
    /// <summary>
    /// What a ground tile does to a tank on it, chosen in the tile's GroundSpeed inspector.
    /// </summary>
    public enum GroudFrictionType
    {
        ChangeSpeed = 0,
        LoseHP = 1,
        Slip = 2,
        Underbrush = 3,
    }
}
