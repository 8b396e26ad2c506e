/*
 * Gives the buff function types from confMacros an enum, so a ResBuffFunc.bFuncType value can be
 * cast and compared by name. The numbers themselves are defined only in confMacros.
 */
namespace conf
{
    /// <summary>
    /// Function type of a buff (ResBuffFunc.bFuncType), numbered as the BUFF_TYPE_ constants of
    /// confMacros.
    /// </summary>
    public enum BuffType
    {
        /// <summary>
        /// Each member takes its value from the confMacros constant of the same name, so the order
        /// of members here does not matter. A new buff type needs its constant in confMacros before
        /// a member can be added here.
        /// </summary>
        BUFF_TYPE_NONE = confMacros.BUFF_TYPE_NONE,
        BUFF_TYPE_HUOLI = confMacros.BUFF_TYPE_HUOLI,
        BUFF_TYPE_MOVE_SPEED = confMacros.BUFF_TYPE_MOVE_SPEED,
        BUFF_TYPE_FREEZE = confMacros.BUFF_TYPE_FREEZE,
        BUFF_TYPE_GOD = confMacros.BUFF_TYPE_GOD,
        BUFF_TYPE_REINFORCE = confMacros.BUFF_TYPE_REINFORCE,
        BUFF_TYPE_KILLALL = confMacros.BUFF_TYPE_KILLALL,
        BUFF_TYPE_ATTACK_SPEED = confMacros.BUFF_TYPE_ATTACK_SPEED,
        BUFF_TYPE_AMMO_SPEED = confMacros.BUFF_TYPE_AMMO_SPEED,
        BUFF_TYPE_ADDHP = confMacros.BUFF_TYPE_ADDHP,
        BUFF_TYPE_ADDGOLD = confMacros.BUFF_TYPE_ADDGOLD,
        BUFF_TYPE_PLAYER_ICE_FREEZE = confMacros.BUFF_TYPE_PLAYER_ICE_FREEZE,
        BUFF_TYPE_PLAYER_ALL_ATTR_MUL = confMacros.BUFF_TYPE_PLAYER_ALL_ATTR_MUL,
        BUFF_TYPE_AWARD_SCORE_MUL = confMacros.BUFF_TYPE_AWARD_SCORE_MUL,
        BUFF_TYPE_AWARD_COIN_MUL = confMacros.BUFF_TYPE_AWARD_COIN_MUL,
        BUFF_TYPE_ADD_VICEWEAPON = confMacros.BUFF_TYPE_ADD_VICEWEAPON,
        BUFF_TYPE_CHG_WEAPON = confMacros.BUFF_TYPE_CHG_WEAPON,
        BUFF_TYPE_ADD_ATTR = confMacros.BUFF_TYPE_ADD_ATTR,
        BUFF_TYPE_NEAR_ADDTION = confMacros.BUFF_TYPE_NEAR_ADDTION,
        BUFF_TYPE_TANK_HP = confMacros.BUFF_TYPE_TANK_HP,
        BUFF_TYPE_HOME_ADDHP = confMacros.BUFF_TYPE_HOME_ADDHP,
    }
}
