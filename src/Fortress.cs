/*
 * A stationary turret that fires while a player is inside its trigger. Awake loads tank attributes
 * from the map-object table when m_TankResID is set, otherwise from the prefab; Start builds the
 * weapon and finds the fire point. Update re-aims every 15th frame while idle and, every
 * ShootFrequence seconds, calls Shoot with probability ShootProbability. Trigger enter and exit
 * keep the list of players in sight that gates shooting.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(TankBase))]
public class Fortress : MonoBehaviour
{
	// 缺省为指定的属性
	[Tooltip("武器ID")]
	public int WeaponID = 2001;
	[Tooltip("属性ID,用于给这个对象指定一些参数[怪物坦克属性表中的物件]")]
	public int m_TankResID;
	[Tooltip("射击的频率，按秒计")]
	public float ShootFrequence = 3.0f;
	[Tooltip("触发发炮的概率，0~1")]
	public float ShootProbability = 0.8f;
	
	private FirePoint _fp;
	private WeaponMode _weaponMode;
	private float _shootCDTimer;
	private float _shootCD;
	private float _shootTimer;
	private System.Collections.ArrayList _playerInSight;
	private bool _canShoot;
	private Animation _animation;

	private void Awake()
	{
		TankBase tank = GetComponent<TankBase>();
		if (tank == null)
		{
			enabled = false;
			return;
		}
		
		if (m_TankResID > 0)
		{
			ResCtrlSystem resCtrlSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
			if (resCtrlSystem == null)
			{
				return;
			}
			conf.ResTank resTank = resCtrlSystem.resMapObject.GetRecord(m_TankResID);
			if (null != resTank)
			{
				tank.InitTankAttrFromTable(resTank);		
			}

		}
		else
		{
			tank.InitTankAttrFromPrefab();
		}
		_animation = GetComponentInChildren<Animation>();
	}
	
	private void Start()
	{
		_weaponMode = new WeaponMode(WeaponID);
		// The table's shoot CD is converted from milliseconds to seconds.
		_shootCD = _weaponMode.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_CD] / 1000.0f;
		_shootCDTimer = 0;
		_shootTimer = 0;
		_canShoot = false;
		_fp = GetComponentInChildren<FirePoint>();
	}

	void Update()
	{
		if (!_canShoot)
		{
			return;
		}
		// Aims only while the shoot animation is not playing.
		if (Time.frameCount % 15 == 0 && _animation != null && !_animation.isPlaying && _fp != null)
		{
			_fp.AimToTarget();
		}
		_shootCD += Time.deltaTime;
		_shootTimer += Time.deltaTime;
		// Example: frequency 3 and probability 0.8 roll every 3 s and shoot on about four rolls in
		// five.
		if (_shootTimer >= ShootFrequence)
		{
			_shootTimer = 0.0f;
			if (Random.value <= ShootProbability)
			{
				Shoot();
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != null && other.gameObject.tag == "Player")
		{
			_canShoot = true;
			// A player entering restarts the timers, so the first roll waits a full
			// ShootFrequence.
			_shootCD = 0.0f;
			_shootTimer = 0.0f;
			if (_playerInSight == null)
			{
				_playerInSight = new System.Collections.ArrayList(2);
			}
			_playerInSight.Add(other.gameObject);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject != null && other.gameObject.tag == "Player" && _playerInSight != null)
		{
			_playerInSight.Remove(other.gameObject);
			// Shooting stops only when the last tracked player has left.
			_canShoot = _playerInSight.Count > 0;
		}
	}

	public void Shoot()
	{
		if (_shootCDTimer > _shootCD)
		{
			return;
		}
		_shootCDTimer = 0;
		bool fired = false;
		if (_fp != null)
		{
			fired = _fp.Fire(_weaponMode, false, null);
		}
		// The clip restarts from 0 only after a successful fire and only if it is not already
		// playing.
		if (fired && _animation != null && !_animation.isPlaying)
		{
			AnimationState shootState = _animation[_animation.clip.name];
			shootState.time = 0.0f;
			_animation.Play();
		}
	}
}
