using UnityEngine;
using System.Collections;

/// <summary>
/// Weapon part of a scripted boss. Once the boss enables it, it fires on its own every
/// weaponData.attackInteval seconds (a burst of fireRepeat shots, fireRepeatInterval apart) at
/// its target; with controlFire set the boss script fires it instead through MultiAttack.
/// Subclasses change how a shot is made (Attack, GetAmmo) or how a burst runs.
/// </summary>
public class WeaponUnit : MonoBehaviour, IWeaponUnit
{
    [Tooltip("坦克的基本属性组件，如果不选，则自动查找")]
    public TankBase BaseInfo;
    [Tooltip("武器子弹发炮位置")]
    public GameObject firePosObject;
    [Tooltip("敌方武器")]
    public bool isEnemy = true;

    /// <summary>True when the owner's script fires the weapon, so its own timer stays idle.</summary>
    [HideInInspector]
    public bool controlFire;

    protected WeaponMode weaponMode;
    protected int ammoIndex;

    private float _wait;
    private float _attackInterval;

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
        if (weaponData.attackInteval <= 0)
        {
            Log.Error("Weapon attack interval <= 0,  fixed to 5 sec.");
            weaponData.attackInteval = 5;
        }
        // Kept so OnEnable can undo changes made while the weapon was active.
        _attackInterval = weaponData.attackInteval;
        ammoIndex = 0;
        // Starts disabled; the boss enables it once it has a target.
        enabled = false;
        weaponMode = new WeaponMode(weaponData.weaponId);
    }

    protected virtual void Start()
    {
        if (firePosObject == null)
        {
            Transform fp = transform.FindChild("firePoint");
            firePosObject = (fp != null) ? fp.gameObject : gameObject;
        }
    }

    protected virtual void OnEnable()
    {
        weaponData.attackInteval = _attackInterval;
        _wait = 0;
    }

    protected virtual void FixedUpdate()
    {
        if (controlFire)
        {
            return;
        }
        _wait += Time.deltaTime;
        if (_wait >= weaponData.attackInteval)
        {
            _wait = 0;
            MultiAttack();
        }
    }

    /// <summary>
    /// Fires one burst now.
    /// </summary>
    public void MultiAttack()
    {
        StartCoroutine(MultiAttackCoroutine());
    }

    protected virtual IEnumerator MultiAttackCoroutine()
    {
        BeforMultiFire();
        for (int curRepeat = 0; curRepeat < weaponData.fireRepeat; curRepeat++)
        {
            Attack();
            if (curRepeat + 1 < weaponData.fireRepeat)
            {
                yield return new WaitForSeconds(weaponData.fireRepeatInterval);
            }
        }
        AfterMultiFire();
    }

    /// <summary>
    /// One shot from the fire point; with an aiming animation (IAniFire) the shot waits for it.
    /// </summary>
    protected virtual void Attack()
    {
        if (target == null)
        {
            return;
        }
        IAniFire ani = GetComponent(typeof(IAniFire)) as IAniFire;
        if (ani != null)
        {
            StartCoroutine(AttackCoroutine(ani));
        }
        else
        {
            FireAtPos(firePosObject);
        }
    }

    protected virtual IEnumerator AttackCoroutine(IAniFire ani)
    {
        if (ani != null)
        {
            yield return StartCoroutine(ani.FireAni(target));
        }
        FireAtPos(firePosObject);
    }

    /// <summary>
    /// Shoots from firePos at the target: sound, "fire" trigger, spread, shell.
    /// </summary>
    protected void FireAtPos(GameObject firePos)
    {
        if (target == null || firePos == null)
        {
            return;
        }
        Vector3 pos = firePos.transform.position;
        Vector3 dir = target.transform.position - pos;
        dir.y = 0;
        if (dir == Vector3.zero)
        {
            return;
        }

        if (weaponData.audioAttack)
        {
            AudioManager.instance.PlayEffectSound(weaponData.audioAttack);
        }
        Animator[] anims = GetComponentsInChildren<Animator>();
        foreach (Animator anim in anims)
        {
            anim.SetTrigger("fire");
        }

        if (weaponData.randomFireRadius > 0)
        {
            float angle = Random.Range(0, 360) * Mathf.Deg2Rad;
            pos += new Vector3(Mathf.Sin(angle), 0, Mathf.Cos(angle)) * weaponData.randomFireRadius;
        }
        GetAmmo(pos, dir);
    }

    /// <summary>
    /// Before a burst the weapon's animator enters its firing state ("Fire" on).
    /// </summary>
    protected void BeforMultiFire()
    {
        Animator ani = GetComponent<Animator>();
        if (ani != null)
        {
            ani.SetBool("Fire", true);
        }
    }

    protected void AfterMultiFire()
    {
        Animator ani = GetComponent<Animator>();
        if (ani != null)
        {
            ani.SetBool("Fire", false);
        }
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
        for (Transform cur = transform; tankInfo == null && cur != null; cur = cur.parent)
        {
            tankInfo = cur.GetComponent<TankBase>();
        }

        float speedRatio = 1.0f;
        if (tankInfo != null && PointsSystem.instance && PointsSystem.instance.IsInEndlessTower() && tankInfo.fAmmoSpeedRatio > 0)
        {
            speedRatio = tankInfo.fAmmoSpeedRatio;
        }
        if (!ammo.rigidbody.isKinematic)
        {
            ammo.rigidbody.velocity = dir.normalized * (float)weaponMode.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SPEED] * speedRatio;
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
}
