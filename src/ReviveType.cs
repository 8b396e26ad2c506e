/// <summary>
/// How the player's tank is (re)born, as PlayerTankCreate.ReviveTank and the revive / time-extend
/// messages number it: 0 the first birth; 1 and 2 the normal and strong time extension
/// (cs.CS_BATTLE_TIME_EXTEND_TYPE); 3 the skill revive of the endless tower
/// (cs.CS_BATTLE_REVIVE_TYPE.CS_BATTLE_REVIVE_TYPE_SKILL).
/// </summary>
public enum ReviveType
{
    OriginBorn = 0,
    REVIVE_NORMAL_TIMEOUT = cs.CS_BATTLE_TIME_EXTEND_TYPE.CS_BATTLE_TIME_EXTEND_TYPE_NORMAL,
    REVIVE_HENCEFORTH_TIMEOUT = cs.CS_BATTLE_TIME_EXTEND_TYPE.CS_BATTLE_TIME_EXTEND_TYPE_SUPER,
    REVIVE_MOVING_STRONGHOLD_TIMEOUT = cs.CS_BATTLE_REVIVE_TYPE.CS_BATTLE_REVIVE_TYPE_SKILL,
}
