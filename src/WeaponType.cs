/// <summary>
/// Shell types (the weapon row's chWeaponType, kept as ATTR_AMMO_TYPE) that Hit treats
/// specially. 3 is the missile (FirePoint skips the fly-speed buff for it) and 6 the laser as in
/// conf.WEAPONTYPE; the piercing and bomb types follow the older table types.
/// </summary>
public enum WeaponType
{
    ATTR_WEAPON_TRACKING_MISSILE = 3,
    ATTR_WEAPON_LASER = conf.WEAPONTYPE.LASER,
    ATTR_WEAPON_ELECTRIC_CANON = 11,
    ATTR_WEAPON_LIGHTNING = 12,
    ATTR_WEAPON_CUTTING_MISSILE = 13,
    ATTR_WEAPON_PLAYER_BOMB = 14,
}
