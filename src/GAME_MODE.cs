/// <summary>
/// Play modes (PointsSystem.PlayMode, conf.ResPlayMode) that change pick-up rules: in the
/// two-player PvP mode enemies pick up buffs too.
/// </summary>
public enum GAME_MODE
{
    TWO_PLAYERS = conf.ResPlayMode.PVP_MODE,
}
