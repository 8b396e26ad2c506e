/*
 * Fires shells for a weapon set up through Initiate, which stores WeaponData and builds the
 * WeaponMode that creates ammo. Each Attack call sends one shell from every fire point. A shell
 * goes toward target when FireToPlayer is set, and along the point's forward axis otherwise.
 * GetAmmo spawns the shell, marks its Hit with side and attribute tables from the owning TankBase,
 * and sets its horizontal velocity.
 */
using UnityEngine;
using System.Collections.Generic;

public class AniCtlRangWeapon : MonoBehaviour 
{
	[Tooltip("坦克的基本属性组件，如果不选，则自动查找")]
	public TankBase BaseInfo;
	
	protected WeaponMode weaponMode;
	protected int ammoIndex;
	
	[Tooltip("武器子弹发炮位置")]
	public List<Transform> firePoints = new List<Transform>();
			
	public GameObject target { get; set; }
	[SerializeField]
	private WeaponData _weaponData;
	
	[Tooltip("敌方武器")]
	public bool isEnemy = true;

	public WeaponData weaponData
	{
		get { return _weaponData; }
		set { _weaponData = value; }
	}
	
	protected virtual void Awake()
	{
		ammoIndex = 0;
	}

	public bool Initiate(WeaponData data)
	{
		weaponData = data;
		weaponMode = new WeaponMode(data.weaponId);
		
		return !(weaponMode == null);
	}

	protected virtual void Start()
	{
		// When no fire points were assigned in the inspector, only direct children named exactly
		// "firePoint" are collected, and deeper descendants are not searched.
		if( firePoints.Count == 0 )
		{
			for( int i = 0; i < transform.childCount; i++ )
			{
				Transform point = transform.GetChild( i );
				if( point != null && point.name == "firePoint" )
				{
					firePoints.Add( point );
				}
			}
		}
	}
	
	protected virtual void OnEnable()
	{
		ResetWeapon();
	}
	
	public virtual void Attack()
	{
		if (firePoints.Count == 0 )
		{
			return;
		}
		
		if( weaponData == null  )
		{
			Debug.LogError( "Error in SimpleWeapon Atatck, weapondata is null" );
			return;
		}
		
		// With FireToPlayer set, every direction needs target, so the whole volley is skipped
		// while there is none.
		if( weaponData.FireToPlayer && target == null)
		{
			return;
		}
		
		for( int i = 0; i < firePoints.Count; i++ )
		{
			Vector3 firePos = Vector3.zero;
			firePos = firePoints[ i ].transform.position;
			
			Vector3 dir;
			if ( weaponData.FireToPlayer )
				dir = target.transform.position - firePos;
			else
				dir = firePoints[ i ].transform.forward;

			AttackToDirAtPos(firePos, dir);
		}
	}

	protected virtual void AttackToDirAtPos(Vector3 pos, Vector3 dir)
	{
		// A zero direction gives LookRotation no facing, so no shell is made, for example when the
		// target stands exactly on the fire point.
		if(dir == Vector3.zero)
		{
			return ;
		}
		
		GameObject ammoObj = GetAmmo(pos, dir);
	}

	protected virtual GameObject GetAmmo(Vector3 firePos, Vector3 dir)
	{
		// weaponMode is only built by Initiate, so no shell is created before that call.
		if( weaponMode == null )
		{
			return null;
		}

		GameObject ammoObj = weaponMode.CreateAmmo(firePos, Quaternion.LookRotation(dir), null);
		
		ammoObj.name = "Ammo_Boss_" + this.gameObject.name + ammoIndex;
		ammoIndex++;
		ShadowCaster castShadow = ammoObj.GetComponent<ShadowCaster>();
		if (castShadow != null)
		{
			Object.Destroy(castShadow);
		}
		
		Hit hit = ammoObj.GetComponentInChildren<Hit>();
		hit.isEnemy = isEnemy;
		hit.isLocalTankShoot = false;
		hit.owner = null;
		
		TankBase tankInfo = BaseInfo;
		if (tankInfo == null)
		{
			tankInfo = gameObject.GetComponent<TankBase>();
			// Falls back from BaseInfo to a TankBase on this object, then walks up the parents
			// until one is found or the root is passed.
			for( Transform curTransform = transform.parent; tankInfo == null && curTransform != null; curTransform = curTransform.parent )
			{
				tankInfo = curTransform.GetComponent<TankBase>();
			}
		}
		
		float speedRatio = 1.0f;
		
		if (tankInfo != null && PointsSystem.instance && PointsSystem.instance.IsInEndlessTower ())
		{
			// The tank's ammo speed ratio applies only inside the endless tower, and a ratio of
			// zero or below falls back to 1.
			speedRatio = (tankInfo.fAmmoSpeedRatio > 0) ? tankInfo.fAmmoSpeedRatio : 1;
		}
		
		// The direction is normalized before y is cleared, so a tilted direction loses speed:
		// speed 10 along (0.6, 0.8, 0) gives (6, 0, 0), a horizontal speed of 6.
		Vector3 v = dir.normalized * (float)weaponMode.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SPEED] * speedRatio;
		v.y = 0;
		ammoObj.rigidbody.velocity = v;

		if (tankInfo == null)
		{
			Debug.LogError("Boss没有配置好TankBase组件！");
		}
		else
		{
			hit.tankAttrRef = tankInfo.AttrList;
		}
		
		hit.ammoAttrRef = weaponMode.ammoAttr;
		
		return ammoObj;
	}
	
	public void ResetWeapon()
	{

	}
}
