/// <summary>
/// Shell directions of a weapon row (szAmmoDirList digits) relative to the tank's facing:
/// 0 forward, the others clockwise offsets; ENUM_COUNT is the number of fire points.
/// </summary>
public enum FireType
{
    Forward = 0,
    ENUM_COUNT = 4,
}
