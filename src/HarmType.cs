/// <summary>
/// Kind of a hit: Slight hits show no damage number, Critical shows a critical one, Miss shows
/// the "miss" status, Crushed and Tons are crushing and kill-all hits.
/// </summary>
public enum HarmType
{
    Normal = 0,
    Slight = 1,
    Critical = 2,
    Miss = 3,
    Crushed = 4,
    Tons = 5,
}
