/// <summary>
/// Where ShowStageStars is placed: the main city, the fight pause panel or the fight result.
/// </summary>
public enum StarEnvironment
{
    Main,
    FightPause,
    FightFinish,
}
