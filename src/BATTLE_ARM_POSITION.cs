/// <summary>
/// Slot of a tank part in battle, numbered as conf.ResTankArmPostion.
/// </summary>
public enum BATTLE_ARM_POSITION
{
    BATTLE_ARM_POSITION_ARM1 = conf.ResTankArmPostion.RES_TANK_ARM_POSITION_MAINGUN,
    BATTLE_ARM_POSITION_ARM2 = conf.ResTankArmPostion.RES_TANK_ARM_POSITION_ARMOUR,
    BATTLE_ARM_POSITION_ARM3 = conf.ResTankArmPostion.RES_TANK_ARM_POSITION_TRACK,
    BATTLE_ARM_POSITION_ARM4 = conf.ResTankArmPostion.RES_TANK_ARM_POSITION_SECONDWEAPON,
    BATTLE_ARM_POSITION_ARM5 = conf.ResTankArmPostion.RES_TANK_ARM_POSITION_ENGINE,
    BATTLE_ARM_POSITION_ARM6 = conf.ResTankArmPostion.RES_TANK_ARM_POSITION_SHELL,
}
