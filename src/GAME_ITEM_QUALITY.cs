/// <summary>
/// Item quality grades (ResItem.chQuality), lowest first; automatic material choice stops at
/// purple, as SoldierStuffPanel's does at 4.
/// </summary>
public enum GAME_ITEM_QUALITY
{
    ITEM_QUALITY_PURPLE = 4,
}
