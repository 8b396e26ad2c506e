/*
 * Holds three behaviours. ShootStrategy stores a named interval and gun groups with probabilities,
 * and its Update only advances a timer. SimpleWeapon fires directly: Attack picks the fire points,
 * and FireFrom spawns each shell, aims it flat, links its Hit to the owning tank's attributes and
 * plays the attack sound. SimpleHellWeapon hands firing to a UbhShotCtrl coroutine, which calls
 * back CreateAmmo for each bullet.
 */
using UnityEngine;

public class ShootStrategy : MonoBehaviour
{
	[System.Serializable]
	public struct ShootStrategyItem
	{
		BaseWeaponUnit[] Guns;
		float Probability;
	}

	[Tooltip("给该策略起一个名字以示区分")]
	public string StrategyName;

	[Tooltip("多少秒循环执行一次")]
	public float Interval;

	[Tooltip("配置一组随机发射的策略")]
	public ShootStrategyItem[] Configuration;

	private float _timer;


	void Update() 
	{
		_timer += Time.deltaTime;
	}


}

/// <summary>
/// Weapon driven from outside (behaviour-tree actions, animation events): each Attack fires one
/// shell of the weapon row weaponData.weaponId from every fire point, at the target when
/// FireToPlayer is set, else along the fire point's forward axis.
/// </summary>
public class SimpleWeapon : MonoBehaviour
{
    [Tooltip("坦克的基本属性组件，如果不选，则自动查找")]
    public TankBase BaseInfo;

    [Tooltip("敌方武器")]
    public bool isEnemy = true;

    protected WeaponMode weaponMode;
    protected int ammoIndex;

    /// <summary>
    /// Filled in Awake from the children or replaced by SetFirePoints. An empty list means the
    /// weapon's own transform fires.
    /// </summary>
    private System.Collections.Generic.List<Transform> _firePoints = new System.Collections.Generic.List<Transform>();

    public GameObject target { get; set; }

    [SerializeField]
    private WeaponData _weaponData;

    public WeaponData weaponData
    {
        get { return _weaponData; }
        set { _weaponData = value; }
    }

    protected virtual void Awake()
    {
        ammoIndex = 0;
        // Fire points default to the direct children named "firePoint".
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform point = transform.GetChild(i);
            if (point.name == "firePoint")
            {
                _firePoints.Add(point);
            }
        }
    }

    /// <summary>
    /// Must be called before Attack can produce shells, since weaponMode is built only here. Null
    /// data leaves the weapon unchanged and returns false.
    /// </summary>
    public bool Initiate(WeaponData data)
    {
        if (data == null)
        {
            return false;
        }
        weaponData = data;
        weaponMode = new WeaponMode(data.weaponId);
        return true;
    }

    public void SetFirePoints(System.Collections.Generic.List<Transform> firePoints)
    {
        // Stores the caller's list itself, so later changes the caller makes to that list change
        // which points fire.
        _firePoints = firePoints;
    }

    public virtual void Attack()
    {
        if (weaponData == null)
        {
            Debug.LogError("Error in SimpleWeapon Atatck, weapondata is null");
            return;
        }
        if (weaponData.FireToPlayer && target == null)
        {
            return;
        }

        // Without fire points the weapon object itself fires.
        if (_firePoints.Count == 0)
        {
            FireFrom(transform);
            return;
        }
        for (int i = 0; i < _firePoints.Count; i++)
        {
            FireFrom(_firePoints[i]);
        }
    }

    private void FireFrom(Transform firePoint)
    {
        Vector3 firePos = firePoint.position;
        Vector3 dir = weaponData.FireToPlayer ? target.transform.position - firePos : firePoint.forward;
        // y is cleared before the zero test, so a target straight above or below the fire point
        // gives no shot. Speed stays full: speed 10 toward (3, 4, 0) gives a velocity of (10, 0,
        // 0).
        dir.y = 0;
        if (dir == Vector3.zero || weaponMode == null)
        {
            return;
        }
        if (weaponData.randomFireRadius > 0)
        {
            // A whole degree from 0 to 359. The spawn point moves on a circle of radius
            // randomFireRadius in the XZ plane, and the direction stays the same.
            float angle = Random.Range(0, 360) * Mathf.Deg2Rad;
            firePos += new Vector3(Mathf.Sin(angle), 0, Mathf.Cos(angle)) * weaponData.randomFireRadius;
        }

        GameObject ammo = weaponMode.CreateAmmo(firePos, Quaternion.LookRotation(dir), null);
        if (ammo == null)
        {
            return;
        }
        ammo.name = "Ammo_Boss_" + gameObject.name + ammoIndex;
        ammo.tag = "Ammo";
        ammoIndex++;
        ShadowCaster castShadow = ammo.GetComponent<ShadowCaster>();
        if (castShadow != null)
        {
            Object.Destroy(castShadow);
        }

        TankBase tankInfo = BaseInfo;
        // When BaseInfo is empty, the search starts at this object itself and climbs the parents
        // until a TankBase is found.
        for (Transform cur = transform; tankInfo == null && cur != null; cur = cur.parent)
        {
            tankInfo = cur.GetComponent<TankBase>();
        }

        float speedRatio = 1.0f;
        // The ratio applies only in the endless tower and only when it is positive; otherwise the
        // shell uses the plain ammo speed.
        if (tankInfo != null && PointsSystem.instance && PointsSystem.instance.IsInEndlessTower() && tankInfo.fAmmoSpeedRatio > 0)
        {
            speedRatio = tankInfo.fAmmoSpeedRatio;
        }
        // A missing or kinematic body gets no velocity from here.
        if (ammo.rigidbody != null && !ammo.rigidbody.isKinematic)
        {
            ammo.rigidbody.velocity = dir.normalized * (float)weaponMode.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SPEED] * speedRatio;
        }

        Hit hit = ammo.GetComponentInChildren<Hit>();
        // Without a Hit the shell still flies, but it carries no side or attribute data.
        if (hit != null)
        {
            hit.isEnemy = isEnemy;
            hit.isLocalTankShoot = false;
            hit.owner = null;
            if (tankInfo != null)
            {
                hit.tankAttrRef = tankInfo.AttrList;
            }
            hit.ammoAttrRef = weaponMode.ammoAttr;
        }
        // The sound plays once per fire point, so a weapon with three points plays it three times
        // per Attack.
        if (weaponData.audioAttack)
        {
            AudioManager.instance.PlayEffectSound(weaponData.audioAttack);
        }
    }
}

///// <summary>
///// NOTE THIS SCRIPT IS ALMOST DEPRECATED, *MUST BE* USED WITH BulletContoller
///// </summary>
public class SimpleHellWeapon : SimpleWeapon
{
    [Tooltip("对应的弹幕发射控制器")]
    public UbhShotCtrl BulletHellControl;

    /// <summary>
    /// Runs the base Awake first to collect the fire points, then wires CreateAmmo in as the
    /// controller's bullet factory.
    /// </summary>
    protected virtual void Awake()
    {
        base.Awake();

        if (BulletHellControl == null)
        {
            BulletHellControl = GetComponent<UbhShotCtrl>();
        }

        BulletHellControl._bulleteCreator = CreateAmmo;
    }

	/// <summary>
	/// Target and fire points are not read on this path. Each bullet comes from the controller
	/// calling CreateAmmo.
	/// </summary>
	public override void Attack()
    {

        if(weaponData == null)
        {
            Debug.LogError( "Error in SimpleWeapon Atatck, weapondata is null" );
            return;
        }
    
        if( BulletHellControl == null )
        {
            Debug.LogError( "Error in SimpleWeapon Atatck, hellCtrl is null" );
            return;
        }
     
        //因为我们新加的core功能，武器必须借助ShotCtrl的传递才能出现
        StartCoroutine(BulletHellControl.ShotCoroutine());
    }

    /// <summary>
    /// weaponMode comes from the inherited Initiate, so no bullet is created before that call.
    /// </summary>
    protected GameObject CreateAmmo(Vector3 pos, Quaternion rotation)
    {
        if( weaponMode == null )
        {
            return null;
        }

        // Unlike FireFrom, no velocity is set here; the controller moves the bullet.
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
            for( Transform curTransform = transform.parent; tankInfo == null && curTransform != null; curTransform = curTransform.parent )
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
	
    public void ResetWeapon()
    {
    }
}
