/*
 * Spawns rows of ammo from one muzzle for a WeaponMode and plays a muzzle flash. Fire stores the
 * weapon and sets _fireState to 1. The first Fire after enabling also creates the flash and starts
 * ReadyToFireCo, which checks the state every frame, fires rows through FireOneRow, then drops the
 * state to 0. FireOneRow asks WeaponMode.CreateAmmo for each shell and sets it up in InitAmmo. The
 * tag of the parent's parent decides whether the muzzle is an enemy, which changes shell spacing,
 * the flash prefab, hit setup and the stage bullet count.
 */
using UnityEngine;
using System.Collections;
using cs;
using COMMON;

public class FirePoint : MonoBehaviour 
{
	[Tooltip("发射子弹时的火花特效")]
	public GameObject PrefabFireEffect;
	[Tooltip("所有子弹之间的间隔长度")]
	public float fOffsetDis = 0.6f;
	[Tooltip("炮管是否自动根据瞄准的目标旋转自身")]
	public bool AutoRotate = false;
	
	private WeaponMode _weapon = null;
	//_fireState的状态，-1：not init，0：ready， 1：ready to fire，2：fire done
	private int _fireState = -1;
	private GameObject _fireEffect = null;
	/// <summary>
	/// Only set for a focus weapon (a direction list holding just 9) and kept until OnEnable clears
	/// it, so later shots keep the same player.
	/// </summary>
	Transform _attackTarget = null;
	private int _xOffsetCounter = 0;//为了防止子弹之间的间隔不够，因此炮筒修改了位置，要反方向偏移相应的位置
	private float _fireTime = 0f; //每次发射子弹的时间
	private AttrData _tankAttr;

	TankBase _tankBase = null;
	bool _isEnemy = false;
	bool _enemyFlagInit = false;
	
	/// <summary>
	/// Returns the muzzle to the not-initialised state, so the next Fire builds a new flash and
	/// starts the coroutine again.
	/// </summary>
	void OnEnable()
	{
		_weapon = null;
		_fireState = -1;
		_fireEffect = null;
		_attackTarget = null;
		_xOffsetCounter = 0;
		_fireTime = 0f;
	}

	/// <summary>
	/// Stopping coroutines ends ReadyToFireCo, and state -1 makes the next Fire restart it;
	/// tracking on the last weapon is switched off.
	/// </summary>
	void OnDisable()
	{
		_fireState = -1;	
		if (null != _weapon)
		{
			_weapon.SetTrackMode(false, null);
		}
		StopAllCoroutines();
	}
	
	void Start()
	{
		// Requires the muzzle to sit two levels below the object carrying TankBase.
		Transform par = this.transform.parent.parent;
		_tankBase = par.GetComponent<TankBase>();
		
		CheckIsEnemy();
		InitSelfFireEffect();
	}

	void CheckIsEnemy()
	{
		if (_enemyFlagInit)
			return;

		if (null != _tankBase)
		{
			TankAction tankAction = _tankBase.GetComponent<TankAction>();
			_isEnemy = _tankBase.CompareTag("Enemy");
		}
		else if (null != this.transform.parent && null != this.transform.parent.parent)
		{
			GameObject en = this.transform.parent.parent.gameObject;
			_isEnemy = en.CompareTag("Enemy");
		}
		_enemyFlagInit = true;
	}

	void InitSelfFireEffect()
	{
		// Enemy muzzles keep the inspector prefab; player muzzles load the flash path from the
		// current fight tank role's config, or keep the prefab when that config is missing.
		if (_isEnemy)
		{
			return;
		}
		
		conf.ResTankRole RoleResConfig = CTankRoleSystem.instance.GetCurFightTankRoleRes();
		if (null == RoleResConfig)
			return;
		PrefabFireEffect = Resources.Load(Common.ByteToString(RoleResConfig.szFireEffect)) as GameObject;
	}
	
	public bool Fire(WeaponMode weapon, bool bigFire, AttrData tankAttr = null)
	{
		if (!this.gameObject.activeInHierarchy)
			return false;
		
		int ammoCount = weapon.ammoCountPerDir;
		if (ammoCount <= 0)
		{
			return false;
		}
		if (_fireState == 2)
		{
			//既已开火
			return false;
		}
		
		_weapon = weapon;
		_tankAttr = tankAttr;
		
		if (null != _weapon.ammoDirList && _weapon.ammoDirList.Count == 1 && (int)_weapon.ammoDirList[0] == 9 && _attackTarget == null)
		{
			_attackTarget = FindAttackTarget();	
		}

		// Shots less than 0.5 s apart count _xOffsetCounter up, driving the sideways zigzag in
		// FireOneRow; a longer pause resets it. The very first shot finds _fireTime at 0 and
		// counts up to 1.
		float tm = Time.time;
		if (_fireTime > 0f && tm - _fireTime > 0.5f)
		{
			_xOffsetCounter = 0;
		}
		else
		{
			_xOffsetCounter++;
		}
		_fireTime = tm;
		
		// Later calls only raise the flag the coroutine polls, so rows spawn on its next frame
		// rather than inside Fire.
		if (_fireState == -1) //first time inited
		{
			CheckIsEnemy();
			_fireState = 1;//draw fire effect
			CreateFireEffect();
			StartCoroutine(ReadyToFireCo());
		}
		else
		{
			_fireState = 1;
		}
		
		return true;
	}

	public void AimToTarget()
	{
		if (_attackTarget != null && AutoRotate) 
		{
			if (null != _weapon.ammoDirList && _weapon.ammoDirList.Count == 1 && (int)_weapon.ammoDirList[0] == 9)
			{
				Transform par = this.transform.parent;
				Vector3 directionDiff = _attackTarget.position - par.position;
				directionDiff.y = 0;
				// Vector3.Angle is unsigned, so a target on the positive local x side becomes 360
				// minus the angle; the result is added to the parent's current yaw.
				float angle = Vector3.Angle(-1 * par.up, directionDiff);
				Vector3 dp = par.InverseTransformPoint(_attackTarget.position);
				if(dp.x > 0)
				{
					angle = 360 - angle;
				}
				Vector3 curAngle = this.transform.parent.localEulerAngles;
				curAngle.y += angle;
				this.transform.parent.localEulerAngles = curAngle;
			}
		}
	}

	Transform FindAttackTarget()
	{
		GameObject[] players = PlayerTankCreate.instance.Players;
		if (players == null || players.GetLength(0) == 0)
		{
			return null;
		}
		// A null slot may be picked; then no target is returned, and the next Fire tries again.
		int randomIndex = Random.Range(0, players.GetLength(0));
		if (players[randomIndex] != null)
		{
			return players[randomIndex].transform;
		}
		return null;
	}
	
	void CreateFireEffect()
	{
		if (PrefabFireEffect == null)
			return;
		if (_fireEffect != null)
			return;

		Vector3 pos = this.transform.TransformPoint(Vector3.zero);
		Vector3 dir = this.transform.TransformDirection(Vector3.forward);
		Quaternion q = Quaternion.LookRotation(dir);

		_fireEffect = Instantiate(PrefabFireEffect, pos, q) as GameObject;
		if (null != _fireEffect)
		{
			// The Destroyer is cancelled and removed, so the flash stays under the muzzle and is
			// reused for every shot.
			Destroyer des = _fireEffect.GetComponent<Destroyer>();
			if (null != des)
			{
				des.CancelInvoke();
				GameObject.Destroy(des);
			}
			_fireEffect.transform.parent = this.transform;
		}
	}
	
	void InitAmmo(GameObject ammo, WeaponMode weapon)
	{		
		Vector3 ammoDir = this.transform.TransformDirection(Vector3.forward);	
		// Without AutoRotate the shell itself is turned toward the target: first moved around the
		// muzzle by the signed ground-plane angle, then given an absolute yaw from world forward.
		if (null != weapon.ammoDirList && weapon.ammoDirList.Count == 1 && (int)weapon.ammoDirList[0] == 9 && null != _attackTarget && AutoRotate == false) 
		{
			ammoDir = _attackTarget.position - this.transform.position;
			ammoDir.y = 0;
			ammoDir.Normalize();
				
			float angleGap = Vector3.Angle (this.transform.TransformDirection(Vector3.forward), ammoDir);
			Vector3 dp = this.transform.InverseTransformPoint(_attackTarget.position);
			bool isNeg = dp.x < 0;				
			ammo.transform.RotateAround(this.transform.position, Vector3.up, (angleGap * (isNeg ? -1 : 1)));
				
			angleGap = Vector3.Angle (Vector3.forward, ammoDir);
			isNeg = ammoDir.x < 0;
				
			ammo.transform.rotation = Quaternion.AngleAxis (angleGap * (isNeg ? -1 : 1), Vector3.up);
		}

		if (_tankBase != null)
		{
			float flySpeedRatio = _tankBase.fAmmoSpeedRatio;
			// Tracking missiles skip the buff bonus; other ammo scales by 1 + percent/100, so a
			// tank ratio of 1 with a 20 percent bonus gives speed × 1.2.
			if (weapon.ammoAttr [cs.BASE_ATTR_TYPE.ATTR_AMMO_TYPE] != (int)WeaponType.ATTR_WEAPON_TRACKING_MISSILE)
			{
				// 导弹不作炮弹飞行速度判定
				BuffOnTank buff = _tankBase.GetComponent<BuffOnTank>();
				if (buff != null)
				{
					flySpeedRatio *= (1 + buff.GetFlySpeedPro () / 100f);
				}
			}
			ammo.rigidbody.velocity = ammoDir * weapon.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SPEED] * flySpeedRatio;
		}
		else
		{
			ammo.rigidbody.velocity = ammoDir * weapon.ammoAttr [cs.BASE_ATTR_TYPE.ATTR_AMMO_SPEED];
		}
		
		ShadowCaster shouldDel = ammo.GetComponent<ShadowCaster>();
		if (null != shouldDel)
		{
			GameObject.Destroy(shouldDel);
		}
		
		// A pooled shell may still carry a TrackPath, so it is added or removed here to match the
		// weapon's tracking mode.
		TrackPath track = ammo.GetComponent<TrackPath>();
		if (weapon.IsTrackAmmo())
		{
			if (null == track)
				track = ammo.AddComponent<TrackPath>();
			track.SetTrackGameObject(weapon.GetTrackGameobject());
		}
		else
		{
			GameObject.Destroy(track);
		}
		
		Hit hit = ammo.GetComponent<Hit>();
		if (null != (Object)hit)
		{
			hit.isEnemy = _isEnemy;
			hit.UpdateArea();
		}

		// Escort-tagged tanks pass their fixed attack power instead of buff attributes; without a
		// TankBase the AttrData passed to Fire is used.
		if (_tankBase != null)
		{
			TankAction ta = _tankBase.GetComponent<TankAction> ();
			hit.isLocalTankShoot = (ta) ? ta.isLocalTank : false;
			hit.owner = (ta) ? ta.gameObject : (_tankBase) ? _tankBase.gameObject : null;
			hit.tankAttrRef = _tankBase.AttrList;
			if (!_tankBase.CompareTag("Escort"))
			{
				hit.m_tankBuffAttrRef = _tankBase.m_buffAttrList;
			}
			else
			{
				//僚机的攻击力
				hit.raider_attack = _tankBase.iAttackPower;
			}
			
			hit.SetBoundHurt(_tankBase.m_BoundsRange, _tankBase.m_DamageBounds);
		}
		else
		{
			hit.tankAttrRef = _tankAttr;
		}
		hit.ammoAttrRef = weapon.ammoAttr;

		if (!_isEnemy)
		{
			// A box trigger gives the mean of its x and z size, so 1 and 0.6 give 0.8, which the
			// int cast turns into 0; a sphere trigger gives its radius.
			float rds = 0f;
			BoxCollider box = hit.GetComponent<BoxCollider>();
			if (null != box && box.isTrigger)
			{
				rds = (box.size.x + box.size.z) * 0.5f;
			}
			else
			{
				SphereCollider sphere = hit.GetComponent<SphereCollider>();
				if (null != sphere && sphere.isTrigger)
				{
					rds = sphere.radius;
				}
			}
			CGameSafe.instance.GetTank().RecordRadius((int)rds);

		}
	}
	
	void FireOneRow(int count,bool randomOffset)
	{
		// Player rows drift in a triangle wave of period 8: counters 0 to 7 give 0, -0.2, -0.4,
		// -0.2, 0, 0.2, 0.4, 0.2.
		float xOffset = 0f;
		bool noneEnemy = !_isEnemy;
		if(noneEnemy)
		{
			float range = -0.4f;
			float roundValue = 8f;
			
			float remainRound = _xOffsetCounter-Mathf.FloorToInt(_xOffsetCounter / roundValue)*roundValue;
			
			if(remainRound > roundValue * 0.75f)
			{
				xOffset = (remainRound - roundValue) * range/(0.25f * roundValue);
			}
			else if(remainRound > roundValue * 0.25f)
			{
				xOffset = (roundValue * 0.5f - remainRound) * range/(0.25f * roundValue);
			}
			else
			{
				xOffset = remainRound * range/(0.25f * roundValue);
			}
		}

		Vector3 relativePos = Vector3.zero;
		Vector3 relativeDir = this.transform.TransformDirection(Vector3.forward);	
		Quaternion q = Quaternion.LookRotation(relativeDir);
		
		GameObject ammo = null;
		
		for (int i = 0; i < count; i++)
		{
			relativePos = Vector3.zero;
			if (count > 1)
			{
				// Shells are spread across fOffsetDis centred on the muzzle: count 3 with 0.6
				// gives x of -0.3, 0 and 0.3; one shell stays at 0.
				relativePos.x = -fOffsetDis * 0.5f + i * fOffsetDis / (count - 1);
			}

			if (noneEnemy)
			{
				relativePos.x = relativePos.x + xOffset;
				if (randomOffset)
				{
					relativePos.x += Random.Range (-0.2f, 0.2f);	
					relativePos.z += Random.Range (-0.1f, 0.1f);

				}
				
				relativePos = this.transform.TransformPoint(relativePos);
				relativePos.y = 0.1f; //防止子弹打到地面，发射时高度上加一点
				ammo = _weapon.CreateAmmo(relativePos, q);
				InitAmmo(ammo, _weapon);
			}
			else if (_tankBase != null && _tankBase.iTankType == (int)conf.TankType.TANK_TYPE_SOLDIER)
			{
				// Each living model child (it has children and its first is not named dead) fires;
				// vc's row comes from the last digit of this muzzle's name and its column from the
				// model index.
				float[,,] vc = {{{-0.5f,0.0f},{0.5f,0.0f},{-0.5f,-1.0f},{-0.5f,-1.0f}},
					            {{-0.5f,-1.0f},{-0.5f,0.0f},{0.5f,-1.0f},{0.5f,0.0f}},
					            {{0.5f,1.0f},{-0.5f,1.0f},{-0.5f,0f},{0.5f,0f}},
					            {{0.5f,0.0f},{0.5f,-1.0f},{-0.5f,0.0f},{-0.5f,-1.0f}}};

				string name = this.gameObject.name;
				int pn = int.Parse(name.Substring(name.Length - 1));
				Vector3 pTemp = Vector3.zero;
				Transform t = null;
				for (int i2 = 0; i2 < 4; ++i2)
				{
					t = _tankBase.transform.FindChild ("model " + i2);
					if (t == null || t.childCount == 0 || t.GetChild(0).name == "dead")
						continue;

					if (pn >= 0 && pn < 4)
					{
						pTemp.x = relativePos.x + vc[pn, i2, 0];
						pTemp.z = relativePos.z + vc[pn, i2, 1];
					}
					
					pTemp = this.transform.TransformPoint (pTemp);
					pTemp.x += Random.Range (-0.25f, 0.25f);
					pTemp.y = 0.1f; //防止子弹打到地面，发射时高度上加一点
					pTemp.z += Random.Range (-0.1f, 0.1f);
					ammo = _weapon.CreateAmmo(pTemp, q);
					InitAmmo(ammo, _weapon);
				}
			}
			else
			{
				relativePos = this.transform.TransformPoint(relativePos);
				relativePos.y = 0.1f; //防止子弹打到地面，发射时高度上加一点
				ammo = _weapon.CreateAmmo(relativePos, q);
				InitAmmo(ammo, _weapon);
			}
		}
	}

	IEnumerator ReadyToFireCo()
	{
		// fire one row
		GameObject eff = null;
		ParticleSystem ps = null;
		float duration = 0.5f;
		float psTimer = 0f;
		float gap = 0f;
		int count = 0;
		int row = 0;
		
		while(true)
		{
			if (1 == _fireState && _weapon != null)
			{
				// A count above 10 is split into rows: 23 gives 2 rows of 3 with a random 0.15–0.2
				// s wait between rows and jitter on each shell; 10 or less is a single row.
				count = _weapon.ammoCountPerDir;
				row = 1;
				if (count > 10)
				{
					row = count / 10;
					count = count % 10;
				}
			
				eff = _fireEffect;
				if (eff != null)
				{
					ps = eff.GetComponentInChildren<ParticleSystem>();
					if (ps != null)
					{
						duration = ps.duration;
					}
				}
				// Particles restart only if stopped, and stop once psTimer, which adds frame times
				// and row waits, reaches the system's duration.
				if (ps != null && !ps.isPlaying)
				{
					ps.Simulate(0f, true, true);
					ps.Play(true);
					psTimer = 0f;
				}
				
				for (int i = 0; i < row; ++i)
				{
					// State 2 during the volley makes Fire reject new shots until the state
					// returns to 0.
					_fireState = 2;

					FireOneRow(count, row > 1);

					CollectStageStaticsData(count);
					
					if(row > 1)
					{
						gap = Random.Range(0.15f, 0.2f);
						yield return new WaitForSeconds(gap);
						psTimer += gap;
					}
				}
			}
			
			if ( (ps != null) && ps.isPlaying )
			{
				psTimer += Time.deltaTime;
				if (psTimer >= duration)
				{
					ps.Stop(true);
				}
			}
			
			// A Fire call between frames sets 1 again and is served on the next pass.
			_fireState = 0;
			yield return null;
		}
	}
	
	
	/// <summary>
	/// Only enemy shots add to the stage bullet total, one row's count per call.
	/// </summary>
	void CollectStageStaticsData(int iAmmoCount)
	{		
		//统计子弹数
		if(_isEnemy)
		{
			Stage stage = CGameRoot.GetGameSystem<CGameSafe>().GetStage();
			stage.iBulletCount += iAmmoCount;
		}
	}
}
