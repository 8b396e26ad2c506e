using cs;

/// <summary>
/// Player attribute ids as CPlayerSystem reads them: the role attributes of the attribute-update
/// reply (CSRoleAttr.nAttr) and the tank attributes CalcFightPower weighs in an array indexed by
/// BASE_ATTR_TYPE. Each takes the BASE_ATTR_TYPE number of the same attribute; the flame and
/// armour ones take the fire damage and resistance, armour-piercing and defence-ratio entries.
/// </summary>
public enum USER_ATTR
{
    USER_ATTR_HP = (int)BASE_ATTR_TYPE.ATTR_TANK_MAXHP,
    USER_ATTR_ATTACK = (int)BASE_ATTR_TYPE.ATTR_TANK_ATK,
    USER_ATTR_DEFEND = (int)BASE_ATTR_TYPE.ATTR_TANK_DEFEND,
    USER_ATTR_ARMOR = (int)BASE_ATTR_TYPE.ATTR_TANK_DEFEND_RATIO,
    USER_ATTR_ATTACK_FLAME = (int)BASE_ATTR_TYPE.ATTR_TANK_FIRE_DAMAGE,
    USER_ATTR_DEFEND_FLAME = (int)BASE_ATTR_TYPE.ATTR_TANK_FIRE_RESISTANT,
    USER_ATTR_BULLETARMOR = (int)BASE_ATTR_TYPE.ATTR_AMMO_ANTIDEFEND_RATIO,

    USER_ATTR_TILI = (int)BASE_ATTR_TYPE.ATTR_ROLE_CUR_TILI,
    USER_ATTR_TILI_P_TS = (int)BASE_ATTR_TYPE.ATTR_ROLE_TILI_TIMESTAMP,
    USER_ATTR_LEVEL = (int)BASE_ATTR_TYPE.ATTR_TANK_LEVEL,
    USER_ATTR_XP = (int)BASE_ATTR_TYPE.ATTR_XP,
    USER_ATTR_RANK = (int)BASE_ATTR_TYPE.ATTR_RANK,
    USER_ATTR_ACHIEVEMENT = (int)BASE_ATTR_TYPE.ATTR_ACHIEVEMENTS,
    USER_ATTR_VIP = (int)BASE_ATTR_TYPE.ATTR_VIP_LEVEL,
    USER_ATTR_IS_QQ_MEMBER = (int)BASE_ATTR_TYPE.ATTR_IS_MEMBER,
    USER_ATTR_IS_SUPER_QQ_MEMBER = (int)BASE_ATTR_TYPE.ATTR_IS_SUPER_MEMBER,
}
