/// <summary>
/// Tank types (ResTank.iType) that the enemy creators treat specially; the numbers are those of
/// conf.TankType.
/// </summary>
public enum GameTankType
{
    TANK_TYPE_SELF_DESTRUCTION = conf.TankType.TANK_TYPE_SELFEXPLOSION,
    TANK_TYPE_SOLDIER = conf.TankType.TANK_TYPE_SOLDIER,
}
