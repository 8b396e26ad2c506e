/*
 * Timed automatic weapon: Update counts time up to the attack interval, then fires a burst of
 * fireRepeat shots spaced by fireRepeatInterval, each aimed from firePosObject at target. Awake
 * disables the component, so the cycle runs only once something enables it, and OnEnable restores
 * the interval and clears the counters. A shot passes through Attack, AttackToDirAtPos and
 * GetAmmo. Each of these is virtual, so a subclass can replace one stage. GetAmmo spawns the
 * shell, links its Hit to the owner's attribute tables and sets a flat velocity.
 */
using UnityEngine;

public interface IWeaponUnit
{
    GameObject target { get; set; }
    WeaponData weaponData { get; set; }
}
public class BaseWeaponUnit : MonoBehaviour, IWeaponUnit
{
    [Tooltip("坦克的基本属性组件，如果不选，则自动查找")]
    public TankBase BaseInfo;
    [Tooltip("武器子弹发炮位置")]
    public GameObject firePosObject;
    [Tooltip("敌方武器")]
    public bool isEnemy = true;
	public Animator _anim;

	/// <summary>
	/// Time counted toward attackInteval; ImmediateAttack sets it straight to the interval.
	/// </summary>
	protected float wait;
    protected float waitFireRepeat;
    protected int curRepeat;
    protected WeaponMode weaponMode;
    protected int ammoIndex;
    /// <summary>
    /// Copy of the configured interval, taken in Awake. OnEnable writes it back into weaponData, so
    /// a changed interval lasts only until the next enable.
    /// </summary>
    private float _attackInterval;
	
    public GameObject target { get; set; }
    [SerializeField]
    private WeaponData _weaponData;

    public WeaponData weaponData
    {
        get { return _weaponData; }
        set { _weaponData = value; }
    }
    /// <summary>
    /// weaponData must be assigned before Awake, because its interval and weaponId are read here.
    /// </summary>
    protected virtual void Awake()
    {
        if (weaponData.attackInteval <= 0)
        {
            Log.Error("Weapon attack interval <= 0,  fixed to 10 sec.");
            weaponData.attackInteval = 5;
        }
        _attackInterval = weaponData.attackInteval;
		ammoIndex = 0;
        enabled = false;
        weaponMode = new WeaponMode(weaponData.weaponId);
    }
	
    protected virtual void Start()
    {
        if (firePosObject == null)
        {
            // FindChild with a plain name looks only at direct children, matching the exact name.
            Transform fp = transform.FindChild("firePoint");
            if (fp != null)
            {
                firePosObject = fp.gameObject;
            }
		}
	}
	
    protected virtual void OnEnable()
    {
        weaponData.attackInteval = _attackInterval;

        ResetWeapon();
    }

    protected virtual void Update()
    {
        wait += Time.deltaTime;
        // Once the interval has passed, the fire animation is requested every frame until the
        // burst ends. For example, with fireRepeat 2 and fireRepeatInterval 0.5, the first burst
        // after enabling shoots about 0.5 s and 1.0 s after the interval. The reset then leaves
        // waitFireRepeat at 0.5, so later bursts fire their first shot on the first frame past the
        // interval.
        if (wait >= weaponData.attackInteval)
        {
			PlayFireAnim();

            waitFireRepeat += Time.deltaTime;
            if (curRepeat < weaponData.fireRepeat && waitFireRepeat > weaponData.fireRepeatInterval)
            {
                Attack();

                curRepeat++;
                waitFireRepeat = 0;
            }
            else if (curRepeat == weaponData.fireRepeat)
            {
                wait = 0;
                waitFireRepeat = weaponData.fireRepeatInterval;
                curRepeat = 0;
            }
        }
    }

    protected virtual void Attack()
    {
        if (target == null)
        {
            return;
        }

        Vector3 firePos = firePosObject.transform.position;
		Vector3 dir = target.transform.position - firePos;
		AttackToDirAtPos(firePos, dir);
    }

    protected virtual void AttackToDirAtPos(Vector3 pos, Vector3 dir)
    {
        if(dir == Vector3.zero)
        {
            return ;
        }
		if (weaponData.audioAttack)
		{
			AudioManager.instance.PlayEffectSound(weaponData.audioAttack);
		}

        var anims = GetComponentsInChildren<Animator>();
        foreach (var anim in anims)
        {
            anim.SetTrigger("fire");
        }

        if (weaponData.randomFireRadius > 0)
        {
            // Integer Random.Range excludes its upper bound, so the angle is a whole degree from 0
            // to 359. The offset lies on a circle of radius randomFireRadius in the XZ plane: 90°
            // moves the shot by (r, 0, 0). dir is unchanged, so the shot stays parallel to its
            // aim.
            float random = (Random.Range(0, 360) * Mathf.Deg2Rad);
            pos += new Vector3(Mathf.Sin(random), 0, Mathf.Cos(random)) * weaponData.randomFireRadius;
        }

		GameObject ammo = GetAmmo(pos, dir);
    }

    protected virtual GameObject GetAmmo(Vector3 firePos, Vector3 dir)
    {
        if (weaponMode == null)
        {
            return null;
        }

        GameObject ammo = weaponMode.CreateAmmo(firePos, Quaternion.LookRotation(dir), null);
        
        ammo.name = "Ammo_Boss_" + gameObject.name + ammoIndex;
        ammo.tag = "Ammo";
        ammoIndex++;
        ShadowCaster castShadow = ammo.GetComponent<ShadowCaster>();
        if (castShadow != null)
        {
            Object.Destroy(castShadow);
        }
        
        Hit hit = ammo.GetComponentInChildren<Hit>();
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

        float speedRatio = 1.0f;

        if (tankInfo != null && PointsSystem.instance && PointsSystem.instance.IsInEndlessTower())
        {
            speedRatio = (tankInfo.fAmmoSpeedRatio > 0) ? tankInfo.fAmmoSpeedRatio : 1;
        }

        // dir is normalized before y is cleared, so any vertical part of dir lowers the horizontal
        // speed.
        Vector3 v = dir.normalized * (float)weaponMode.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SPEED] * speedRatio;
        v.y = 0;
        // Kinematic bodies keep their own motion, and no velocity is written to them.
        if (!ammo.rigidbody.isKinematic)
        {
            ammo.rigidbody.velocity = v;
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

        return ammo;
    }

    public void ImmediateAttack()
    {
        // Takes effect only while the component is enabled, since Update does the firing.
        wait = weaponData.attackInteval;
    }
	
    public void ResetWeapon()
    {
        wait = 0;
        waitFireRepeat = 0;
        curRepeat = 0;
    }

	private void PlayFireAnim()
	{
		if (_anim == null)
		{
            return;
        }
        string state = "fire";
        // Restarting only when not already in "fire" keeps the every-frame call from rewinding the
        // clip on each frame.
        if (!_anim.GetCurrentAnimatorStateInfo(0).IsName(state))
        {
            _anim.Play(state, 0, 0f);
        }
    }
}
