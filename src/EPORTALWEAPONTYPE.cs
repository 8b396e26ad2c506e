/// <summary>
/// Weapon of a CommPortal tower (its WeaponType field): 1 a laser beam, 2 a spread of bullets.
/// </summary>
public enum EPORTALWEAPONTYPE
{
    LIGHT = 1,
    AMMO = 2,
}
