/// <summary>
/// Parameter pair of a win condition; what it means depends on the condition type (wave index,
/// tank type and kill count, seconds, score, map tile id).
/// </summary>
[System.Serializable]
public class WinConditionParam
{
    public float param1;

    public float param2;
}
