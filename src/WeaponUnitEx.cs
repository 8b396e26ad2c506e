/*
 * Three specialisations of WeaponUnit. LaserWeaponUnit spawns its beam as a child of the fire
 * point. MissileWeaponUnit fires by playing an animation and switching on a random-missile object,
 * which it hides again after randomMissileTime. MultiWeaponUnit fires from every entry in
 * firePosObjects at once, optionally after an IAniFire animation, and its burst coroutine repeats
 * that fireRepeat times.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
///// <summary>
///// 激光专用发射器
///// </summary>
public class LaserWeaponUnit : WeaponUnit
{
    protected override GameObject GetAmmo(Vector3 firePos, Vector3 dir)
    {
        if (weaponMode == null)
        {
            return null;
        }

        GameObject ammo = weaponMode.CreateAmmo(firePos, Quaternion.LookRotation(dir), null);

        ammo.name = "Ammo_Boss_" + gameObject.name + ammoIndex;
        ammoIndex++;

        // Parenting to the fire point makes the beam follow the weapon as it turns, and no
        // velocity is set.
        ammo.transform.parent = firePosObject.transform;

        Hit hit = ammo.GetComponentInChildren<Hit>();

        // Marked as enemy fire unconditionally.
        hit.isEnemy = true;
        hit.isLocalTankShoot = false;
        hit.owner = null;

        var tankInfo = BaseInfo;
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

        return ammo;
    }
}

public class MissileWeaponUnit : WeaponUnit
{
    [Tooltip("随机导弹控件")]
    public GameObject randomMissileModule;
    [Tooltip("随机导弹完成总时间")]
    public float randomMissileTime;
    private float _waitMissile;

    /// <summary>
    /// Replaces the inherited OnEnable entirely and only clears the missile timer.
    /// </summary>
    protected override void OnEnable()
    {
        _waitMissile = 0;
    }
    /// <summary>
    /// FixedUpdate stops while the component is disabled, so the module is hidden here rather than
    /// left visible with its timer halted.
    /// </summary>
    void OnDisable()
    {
        if(randomMissileModule != null){
            randomMissileModule.SetActive(false);
        }
        
    }
    /// <summary>
    /// Overrides Start without calling the base, so only the interval check runs here.
    /// </summary>
    protected override void Start()
    {
        if (weaponData.attackInteval <= 0)
        {
            Log.Error("Weapon attack interval <=0,  fixed to 10 sec.");
            weaponData.attackInteval = 5;
        }
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        if (randomMissileModule.activeSelf)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the timer advances by
            // one physics step per tick.
            _waitMissile += Time.deltaTime;
            if (_waitMissile >= randomMissileTime)
            {
                randomMissileModule.SetActive(false);
                _waitMissile = 0;
            }
        }
    }

    protected override void Attack()
    {
		if (weaponData.audioAttack)
		{
			AudioManager.instance.PlayEffectSound(weaponData.audioAttack);
		}
		// Prefers an Animator trigger named "fire". Without an Animator it rewinds and replays the
		// legacy Animation on this object, or failing that on a child.
		Animator ani = GetComponent<Animator>();
       
        if (ani == null)
        {
			if( animation != null)
			{
				animation.Rewind();
				animation.Play();
			}
			else
			{
				Animation ani2 = GetComponentInChildren<Animation>();
				if( ani2 != null )
				{
					ani2.Rewind();
					ani2.Play();
				}		
			}
		}
		else
		{
			ani.SetTrigger("fire");
		}

        // No shell is spawned here. Activating the module and restarting its timer stands for the
        // shot, and "OnFire" is sent up the hierarchy to any listener.
        randomMissileModule.SetActive(true);
        _waitMissile = 0;
        SendMessageUpwards("OnFire", this.gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
///// <summary>
///// Multi武器连发发射器下面的第一个对象必须是 firePoint
///// </summary>
public class MultiWeaponUnit : WeaponUnit
{
    public GameObject[] firePosObjects;

    protected override void Start()
    {
        base.Start();
        controlFire = false;
    }

    protected override void Attack()
    {
        if (target != null)
        {
            var ani = GetComponent(typeof(IAniFire)) as IAniFire;

            if (ani != null)
            {
                StartCoroutine(AttackCoroutine(ani));
            }
            else
            {
                foreach (GameObject firePos in firePosObjects)
                {
                    FireAtPos(firePos);
                }
            } 
        }
    }


    /// <summary>
    /// With an animation present, all points fire only after its coroutine finishes.
    /// </summary>
    protected override IEnumerator AttackCoroutine(IAniFire ani)
    {
        if (ani != null)
        {
            yield return StartCoroutine(ani.FireAni(target));
        }
        
        foreach (GameObject firePos in firePosObjects)
        {
            FireAtPos(firePos);
        }
    }
    /// <summary>
    /// With fireRepeat 3 and fireRepeatInterval 0.2, this gives three volleys, each followed by a
    /// 0.2 s wait plus any animation time, all between BeforMultiFire and AfterMultiFire.
    /// </summary>
    protected override IEnumerator MultiAttackCoroutine()
    {
        BeforMultiFire();
        var ani = GetComponent(typeof(IAniFire)) as IAniFire;

        int curRepeat = 0;
        while (curRepeat < weaponData.fireRepeat)
        {
            if (ani != null)
            {
                yield return StartCoroutine(AttackCoroutine(ani));
            }
            else
            {
                foreach (GameObject firePos in firePosObjects)
                {
                    FireAtPos(firePos);
                }
            }

            yield return  new WaitForSeconds(weaponData.fireRepeatInterval);
            curRepeat ++;
        }
        AfterMultiFire();
        yield break;
    }
}
