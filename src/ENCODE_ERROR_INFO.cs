using cs;

/// <summary>
/// The BATTLE reply errors after which the server no longer runs the endless fight, so
/// EndlessFight ends it: the battle data failed the server's check (the battle-end failure) or
/// the fight ran past its checkpoint and the server dropped it (no such game).
/// </summary>
public enum ENCODE_ERROR_INFO
{
    BATTLE_ENCODE_SEQ_ERROR = (int)ERROR_CODE.CS_CODE_BATTLE_END_FAIL,
    BATTLE_ERROR_POINT_TIME_OUT = (int)ERROR_CODE.CS_CODE_BATTLE_END_NO_GAME,
}
