/// <summary>
/// Shell type (ATTR_AMMO_TYPE) that TankAction treats specially: laser shells fire from fixed points.
/// </summary>
public enum AmmoAttrType
{
    Laser = WeaponType.ATTR_WEAPON_LASER,
}
