/*
 * Bullet-pattern variant of BaseWeaponUnit. The inherited shot stages are emptied, so the timed
 * cycle in Update no longer spawns shells itself. Instead the UbhShotCtrl gets CreateAmmo as its
 * bullet factory and calls it for each bullet it emits, passing the position and rotation it
 * chose.
 */
using UnityEngine;

public class HellWeaponUnit : BaseWeaponUnit
{
    [Tooltip("对应的弹幕发射控制器")]
    public UbhShotCtrl BulletHellControl;

    protected override void Awake()
    {
        // Must run first, because it builds weaponMode from weaponData, and CreateAmmo needs
        // weaponMode.
        base.Awake();

        if (BulletHellControl == null)
        {
            BulletHellControl = GetComponent<UbhShotCtrl>();
        }

        BulletHellControl._bulleteCreator = CreateAmmo;
    }

    protected override void Attack()
    {

    }

    protected override void AttackToDirAtPos(Vector3 pos, Vector3 dir)
    {

    }
    protected override GameObject GetAmmo(Vector3 firePos, Vector3 dir)
    {
        return null;
    }

    /// <summary>
    /// Unlike the base GetAmmo, this sets no velocity and no Ammo tag. The shell only gets its
    /// name, its Hit settings and its attribute tables.
    /// </summary>
    protected GameObject CreateAmmo(Vector3 pos, Quaternion rotation)
    {
        if (weaponMode == null)
        {
            return null;
        }

        GameObject objAmmo = weaponMode.CreateAmmo(pos, rotation, null);

        objAmmo.name = "Ammo_Boss_" + gameObject.name + ammoIndex;
        ammoIndex++;
        ShadowCaster castShadow = objAmmo.GetComponent<ShadowCaster>();
        if (castShadow != null)
        {
            Object.Destroy(castShadow);
        }

        Hit hit = objAmmo.GetComponentInChildren<Hit>();
        hit.isEnemy = isEnemy;
        hit.isLocalTankShoot = false;
        hit.owner = null;

        TankBase tankInfo = BaseInfo;
        if (tankInfo == null)
        {
            tankInfo = gameObject.GetComponent<TankBase>();
            for (Transform curTransform = transform.parent; tankInfo == null && curTransform != null; curTransform = curTransform.parent)
            {
                tankInfo = curTransform.GetComponent<TankBase>();
            }
        }
        if (tankInfo == null)
        {
            Debug.LogError("Boss没有配置好TankBase组件！");
        }
        else
        {
            hit.tankAttrRef = tankInfo.AttrList;
        }
        hit.ammoAttrRef = weaponMode.ammoAttr;

        return objAmmo;
    }
}
