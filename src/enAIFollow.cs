/// <summary>
/// How a boss_ai record chains to the record named in iFollowAI (ResBossAI.iFollowAIType).
/// </summary>
public enum enAIFollow
{
    AI_Follow_Single = 0,
    AI_Follow_Sequence = 1,
    AI_Follow_Parallel = 2,
    AI_Follow_RandomSequence = 3,
    AI_Follow_RandomSelector = 4,
    AI_Follow_EndGroup = 5,
}
