/*
 * Drives an escort tank that stays near a Target (the player tank), looks for enemies or a boss
 * and shoots them, using a state machine built from coroutines. OnEnable resets state to Idle and
 * calls TransitState, which runs the private method named "State_" plus the current state; each
 * state coroutine loops while _state still equals its own state, sets CurrentState, then yields on
 * TransitState again. Messenger callbacks and collision callbacks feed _attackTarget, _isBoss,
 * Target and _stuckTime, which the states read. In 8-direction mode TriggerAnimation and
 * ChangeDirection pick directional clips and Update steps a turn animation toward the new
 * direction.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;


public class TankEscortWithAI : MonoBehaviour
{
	#region FSM
	public enum StateMode
	{
		None = 0,
		Idle,
		FindEnemy,
		Shoot,
		FollowPlayer,
		PullBack,
		Die
	}

	/// <summary>
	/// Setting the state it already holds only logs a warning, and _lastState is left unchanged.
	/// Asking for FollowPlayer while Target is null stores Die instead, so the next TransitState
	/// runs State_Die and deactivates the object.
	/// </summary>
	public StateMode CurrentState {
		get { return _state; }
		set {
			if(_state == value)
			{
				Debug.LogWarning("Escort FSM: state re-entered - " + _state.ToString());
				return;
			}
            
			if(value == StateMode.FollowPlayer && Target == null)
			{
                Debug.LogWarning("Escort FSM: can not following null target.");
				_lastState = _state;
				_state = StateMode.Die;
				return;
			}
			
			_lastState = _state;
			_state = value;
		}
	}
	#endregion
	
    public bool LeftSide = false;
    public Transform Target = null;
    /// <summary>
    /// Each state loop checks this every pass and exits once it changes; OnEnable writes it
    /// directly, and every other write goes through CurrentState.
    /// </summary>
    private StateMode _state = StateMode.None;
    private StateMode _lastState = StateMode.None;

    [Tooltip("最多连续扫射多少秒")]
    public float FireTimeout = 5.0f;
    [Tooltip("最多连续跟随玩家走多少秒")]
    public float FollowTimeout = 5.0f;

    /// <summary>
    /// Found in children in Awake; State_Shoot calls Fire on it without a null check, and Start
    /// moves it forward on 8-direction models.
    /// </summary>
    private FirePoint _fp = null;
    
    public int WeaponID = 1001;
    private WeaponMode _weapon = null;
    
	private ParticleSystem _fireEffect = null;

    private Animator _anim = null;
	[Tooltip("是否有8方向行走动画")]
	public bool Is8Dir = false;
    /// <summary>
    /// Set by OnBossShown, by the boss lookup in State_Idle or by PickRandom; cleared when the
    /// target dies or becomes inactive, and after a non-boss burst.
    /// </summary>
    private Transform _attackTarget = null;
    private bool _isBoss = false;
    /// <summary>
    /// Time.timeSinceLevelLoad when wall contact began, or 0 when there is no contact; stuck means
    /// more than 2 seconds past this value.
    /// </summary>
    private float _stuckTime = 0.0f;
    /// <summary>
    /// _turning, _curDir, _changeDir and _nextStateName hold one turn in progress: the current
    /// step, the goal direction (-1 until a turn is first started) and the clip to play once the
    /// turn ends.
    /// </summary>
    private bool _turning = false;
    private int _curDir = 0;
    private int _changeDir = -1;
    private string _nextStateName = "stand";

    /// <summary>
    /// Weapon chosen in Start; UpdateWeaponFromBuff returns to it when no buff ammo applies.
    /// </summary>
    private int m_OrigWeaponID = 0;

    void Awake()
    {
        _fp = this.GetComponentInChildren<FirePoint>();
        _fireEffect = this.GetComponentInChildren<ParticleSystem>();
        _attackTarget = null;
        _isBoss = false;
        _stuckTime = 0.0f;

        // A boss message makes the boss the attack target, and a player-spawn message fills Target
        // only when it is empty.
        Messenger.AddListener<GameObject>("OnEndlessBossShown", this.OnBossShown);
        Messenger.AddListener<GameObject>("CreatePlayerTank", OnPlayerReBorn);
    }
    // Use this for initialization
    void Start()
    {
        Transform t = transform.FindChild("Model");
        if (t != null)
        {
            _anim = t.GetComponentInChildren<Animator>();
        }
        // A WeaponID of 0 counts as unset and is replaced by the default 1001 before the
        // WeaponMode is built.
        if(WeaponID == 0)
        {
            WeaponID = 1001;
        }
        _weapon = new WeaponMode(WeaponID);
        m_OrigWeaponID = WeaponID;

        // 8-direction models move the fire point to local z 1.5, swap in a different muzzle effect
        // and shift the box collider centre forward by 0.5.
        if (Is8Dir)
        {
            if(_fp != null)
            {
                Vector3 localPos = _fp.transform.localPosition;
                localPos.z = 1.5f;
                _fp.transform.localPosition = localPos;

                _fp.PrefabFireEffect = Resources.Load("Effect/Tank/fashe3") as GameObject;
            }
            BoxCollider bc = (this.collider as BoxCollider);
            if(bc != null)
            {
                bc.center = new Vector3(0, 0, 0.5f);
            }
        }
    }

    /// <summary>
    /// Deactivating the object stops its coroutines, so every field the states read is reset here
    /// and a new chain is started at State_Idle.
    /// </summary>
    void OnEnable()
    {
        // clear internal state
        _lastState = StateMode.None;
        _state = StateMode.Idle;
        _attackTarget = null;
        _isBoss = false;
        _stuckTime = 0.0f;
        _turning = false;
        _curDir = 0;
		_changeDir = -1;
        _nextStateName = "stand";
        if(_fireEffect != null && _fireEffect.isPlaying)
        {
            _fireEffect.Stop(true);
        }

        StartCoroutine(TransitState());
    }
			
	// check miss into wall
    void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "Wall")
		{
            // Records when wall contact began; OnCollisionStay and State_Idle measure the 2-second
            // stuck time from here.
            _stuckTime = Time.timeSinceLevelLoad;
		}
	}
	void OnCollisionExit(Collision other)
	{
		if(other.gameObject.tag == "Wall")
		{
			_stuckTime = 0.0f;
		}
	}
    void OnCollisionStay(Collision other)
    {
        if (other.gameObject.tag == "Wall")
		{
            // After more than 2 seconds of continuous wall contact with a Target present, PullBack
            // moves the tank to a spot beside the Target; without a Target the timer is cleared.
            if (Target != null)
            {
                if (_stuckTime > 0.0f && (Time.timeSinceLevelLoad - _stuckTime) > 2.0f)
                {
                    CurrentState = StateMode.PullBack;
                }
            }
            else
            {
                _stuckTime = 0.0f;
            }
        }
    }

    /// <summary>
    /// Buff ammo ID 0 means no buff. For example, with original weapon 1001 a buff ID of 2003
    /// switches to 2003; a later 0 switches back to 1001; a repeated 2003 changes nothing. With no
    /// BuffOnTank component the weapon also returns to the original.
    /// </summary>
    private void UpdateWeaponFromBuff()
    {
        BuffOnTank component = this.gameObject.GetComponent<BuffOnTank>();
        if(component != null)
        {
            int newID = component.GetBuffChagedAmmo();
            if(newID == 0 && WeaponID != m_OrigWeaponID)
            {
                _weapon.SetWeaponMode(m_OrigWeaponID);
                WeaponID = m_OrigWeaponID;
            }
            else if(newID == WeaponID || newID == 0)
            {
                // no change, return
				return;
            }
            else
            {
                // change weapon
                _weapon.SetWeaponMode(newID);
                WeaponID = newID;
            }
        }
		else if(WeaponID != m_OrigWeaponID)
        {
            _weapon.SetWeaponMode(m_OrigWeaponID);
            WeaponID = m_OrigWeaponID;
		}
    }

    // Update is called once per frame
    void Update()
    {
        // Advances a turn by one direction step per frame; when the goal is reached it sets the
        // animator Direction and plays the queued clip, with "stand" forcing direction 0.
        if(_turning)
        {
            if(_curDir == _changeDir)
            {
                if(_nextStateName == "stand")
                {
                    _changeDir = 0;
                }
				_anim.SetInteger("Direction", _changeDir);
                _anim.Play(_nextStateName, 0, 0.0f);
                _turning = false;
            }
            else
            {
                // Picks the shorter way around a 10-step ring. Example: _curDir 1, _changeDir 8
                // gives interval -7 and turnDir +1, but 7 > 3 flips it to -1, so the steps go 0,
                // 9, 8 instead of seven steps forward.
                int interval = (_curDir - _changeDir);
                int turnDir = (interval < 0) ? 1 : -1;
                if(Mathf.Abs(interval) > 10 - Mathf.Abs(interval))
                    turnDir *= -1;
                _curDir = (_curDir + turnDir + 10) % 10;
                _anim.Play("turn", 0, (float)_curDir);
            }
        }
    }

    /// <summary>
    /// Any earlier target is replaced, and _isBoss makes FindEnemy go straight to Shoot.
    /// </summary>
    private void OnBossShown(GameObject boss)
    {
        if (boss != null)
        {
            _attackTarget = boss.transform;
            _isBoss = true;
        }
    }

    private void OnPlayerReBorn(GameObject player)
    {
        // Only fills an empty Target, so a living Target is never replaced here.
        if (player != null && Target == null)
        {
            Target = player.transform;
        }
    }
    #region State
    /// <summary>
    /// Stops and faces +Z first. When stuck on a wall it waits up to 50 frames for another
    /// transition, then follows the player if still stuck; otherwise it shoots or searches when
    /// near the player and follows when far. If no branch changes the state, TransitState reruns
    /// Idle.
    /// </summary>
    IEnumerator State_Idle()
    {
        rigidbody.velocity = Vector3.zero;
        transform.forward = Vector3.forward;
        TriggerAnimation("stand");

        if (_stuckTime > 0.0f)
        {
            int counter = 0;
            while (_state == StateMode.Idle)
            {
                counter++;
                if (counter > 50) break; // prevent from locked with waiting another transition trigger
                yield return null;
            }
            // The stuck test is repeated after the wait because OnCollisionExit may have cleared
            // _stuckTime meanwhile.
            if (_stuckTime > 0.0f && (Time.timeSinceLevelLoad - _stuckTime) > 2.0f)
            {
                CurrentState = StateMode.FollowPlayer;
            }
        }
        else if (IsPlayerNearBy())
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.3f, 0.5f));
            // try to get endless boss from manager
            if (EndlessBossManager.instance != null)
            {
                // The first live boss becomes the target; if none is found, a target already set
                // by OnBossShown still counts as a boss.
                Transform[] bosses = EndlessBossManager.instance.FindAliveBoss(true);
				if(bosses != null && bosses.Length > 0)
				{
					_attackTarget = bosses[0];
				}
                if (_attackTarget != null)
                {
                    _isBoss = true;
                    CurrentState = StateMode.Shoot;
                }
                else
                {
                    _isBoss = false;
                    CurrentState = StateMode.FindEnemy;
                }
            }
            else
            {
                CurrentState = StateMode.FindEnemy;
            }
        }
        else
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.3f));
            CurrentState = StateMode.FollowPlayer;
        }

        // Yields on the next state's coroutine, so each state stays suspended beneath the next one
        // and the chain nests rather than returning.
        yield return StartCoroutine(TransitState());
    }

    IEnumerator State_FindEnemy()
    {
        EnemyTankCreate etc = EnemyTankCreate.instance;
        GameObject[] enemy1 = null;
        GameObject[] enemy2 = null;
        // Default range 8 is replaced by the weapon's shoot-range attribute. The search uses 0.7
        // of it: with 8, that is 5.6 around the player and 5.1 around this tank.
        int shootDist = 8;
        if (_weapon != null && _weapon.ammoAttr != null)
        {
            shootDist = _weapon.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_RANGE];
        }
        // Every path through the body ends in break, so it runs at most once, after one short
        // wait.
        while (_state == StateMode.FindEnemy)
        {
            if (_attackTarget != null && _isBoss)
            {
                CurrentState = StateMode.Shoot;
                break;
            }
            // collect the non-null value
            if (Target != null)
            {
                enemy1 = etc.FindEnemiesNearby(Target.position, shootDist * 0.7f);
            }
            else
            {
                // With no Target only enemies near this tank can be picked.
                enemy1 = new GameObject[0];
            }
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.2f));
            enemy2 = etc.FindEnemiesNearby(transform.position, shootDist * 0.7f - 0.5f);
            // randoom pick one
            if (PickRandom(enemy1, enemy2))
            {
                _isBoss = false;
                CurrentState = StateMode.Shoot;
                break;
            }
            else
            {
                // Nothing found: follow the player, which the setter turns into Die when Target is
                // null.
                CurrentState = StateMode.FollowPlayer;
                break;
            }
        }

        yield return StartCoroutine(TransitState());
    }

    /// <summary>
    /// Fires at _attackTarget until it is gone or dead or FireTimeout passes. The wait between
    /// shots is the weapon cooldown in milliseconds, shortened by the player's attack-speed buff
    /// percent: a cooldown of 500 with a 20 percent buff waits 0.5 × 0.8 = 0.4 seconds.
    /// </summary>
    IEnumerator State_Shoot()
    {
        BuffOnTank buffComp = null;
        if(Target != null)
        {
            buffComp = Target.GetComponent<BuffOnTank>();
        }
        Health h = null;
        float time = Time.time;
        while (_state == StateMode.Shoot)
        {
            if(_attackTarget == null || !_attackTarget.gameObject.activeInHierarchy)
            {
                _attackTarget = null;
                break;
            }
            // Health is fetched once per burst and then reused on each shot.
            if(h == null)
            {
                h = _attackTarget.GetComponent<Health>();
            }
			if(h != null && h.Died)
			{
				_attackTarget = null;
				break;
			}
            if (Target != null)
            {
                // Moves at 1.2 times the player's velocity so it keeps up while turned toward the
                // target.
                rigidbody.velocity = Target.rigidbody.velocity * 1.2f;
            }
            else
            {
                rigidbody.velocity = Vector3.zero;
            }
            transform.LookAt(_attackTarget.position);
            
            this.UpdateWeaponFromBuff();
            // The muzzle effect and attack clip play only when Fire reports that a shot went out.
            if (_fp.Fire(_weapon, false))
            {
				if(_fireEffect != null && !_fireEffect.isPlaying)
				{
					// force replay
					_fireEffect.Play(true);
				}
                TriggerAnimation("attack");
            }
            float ShootCD = _weapon.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_CD] / 1000.0f;
            // The burst is timed from entry with Time.time; with the default 5 seconds the loop
            // ends after the first shot at or past 5 seconds.
            if((Time.time - time) >= FireTimeout)
            {
                break;
            }
            if(buffComp != null)
            {
			    yield return new WaitForSeconds(ShootCD * (1.0f - buffComp.GetAttackSpeedPro() / 100.0f));
            }
            else
            {
                yield return new WaitForSeconds(ShootCD);
            }
        }
        // next state
        if(!_isBoss)
        {
            // A boss target is kept so the next Idle or FindEnemy goes back to Shoot; other
            // targets are dropped so a new enemy is picked.
            _attackTarget = null;
        }
        CurrentState = StateMode.Idle;

		if(_fireEffect != null && _fireEffect.isPlaying)
		{
			_fireEffect.Stop(true);
		}
        yield return StartCoroutine(TransitState());
    }

    /// <summary>
    /// Follows for a random time between half and all of FollowTimeout (2.5–5 seconds by default).
    /// Near the player it copies the player's velocity and goes Idle once the player stops; farther
    /// away it is pushed toward a point beside and ahead of the player.
    /// </summary>
    IEnumerator State_FollowPlayer()
    {
        float startTime = Time.time;
        float duration = UnityEngine.Random.Range(FollowTimeout * 0.5f, FollowTimeout);
        Vector3 dir = Vector3.zero;
        while (_state == StateMode.FollowPlayer)
        {
            if (IsPlayerNearBy())
            {
                // Target is non-null here because IsPlayerNearBy returned true.
                rigidbody.velocity = Target.rigidbody.velocity;
                if(Mathf.Approximately(rigidbody.velocity.x, 0.0f) && Mathf.Approximately(rigidbody.velocity.z, 0.0f))
                {
                    transform.forward = Vector3.forward;
                    TriggerAnimation("stand");
                    CurrentState = StateMode.Idle;
                    break; // go to next sate
                }
                transform.forward = Target.forward;
                TriggerAnimation("walk");
            }
            else if (Target != null)
            {
                // The goal is 3 units to the side and 3 ahead in the player's local space; with
                // the player at the origin facing +Z and LeftSide false, that is (3, 0, 3).
                dir = Target.TransformPoint(new Vector3(LeftSide ? -3.0f : 3.0f, 0.0f, 3.0f)) - transform.position;
                dir.y = 0.0f;
                dir.Normalize();
                if(UnityEngine.Random.value < 0.4f)
                {
                    Ray test = new Ray(transform.position, dir);
                    RaycastHit fwdhit = new RaycastHit();
                    if(this.collider != null && this.collider.Raycast(test, out fwdhit, 2.0f))
                    if (fwdhit.transform.tag == "Wall")
                    {
                        // need to avoid wall
                        CurrentState = StateMode.PullBack;
                        break;
                    }
                }
                // Scaling by mass gives the same acceleration of 50 along dir whatever the body's
                // mass.
                rigidbody.AddForce(dir * 50.0f * rigidbody.mass);
                transform.forward = dir;
                TriggerAnimation("walk");
            }
            yield return new WaitForSeconds(0.1f); // for smooth turning
			
			if((Time.time - startTime) > duration)
            {
                CurrentState = StateMode.Idle;
                break;
            }
        }
        yield return StartCoroutine(TransitState());
    }

    /// <summary>
    /// Stops for 0.3 seconds, then moves instantly to a spot near the Target from FindPosNearby,
    /// with x pulled back to ±12 when beyond ±12.5 (13.1 becomes 12).
    /// </summary>
    IEnumerator State_PullBack()
    {
        if (Target != null)
        {
            Vector3 local = this.FindPosNearby();
            Vector3 pos = Target.TransformPoint(local);

            rigidbody.velocity = Vector3.zero;
            yield return new WaitForSeconds(0.3f);

            if (pos.x < -12.5f)
            {
                pos.x = -12f;
            }
            else if (pos.x > 12.5f)
            {
                pos.x = 12f;
            }
            transform.position = pos;
            transform.forward = Vector3.forward;
            TriggerAnimation("stand");

            yield return new WaitForSeconds(0.3f);
        }
        // Goes to Idle whether or not a move took place.
        CurrentState = StateMode.Idle;
        yield return StartCoroutine(TransitState());
    }

    IEnumerator State_Die()
    {
        // Stops the whole nested chain, this coroutine included, so no further TransitState runs
        // until OnEnable.
        this.StopAllCoroutines();
        Target = null;
        NGUITools.SetActive(this.gameObject, false);
        yield break;
    }

    /// <summary>
    /// True when this tank lies in a box around the living player, in player-local space x from -4
    /// to 4 and z from -4.5 to 3, but outside the inner square |x|, |z| &lt; 1.5. Example: (3, 0,
    /// 2) is true, (1, 0, 1) is too close and (0, 0, 4) is too far ahead.
    /// </summary>
    bool IsPlayerNearBy()
    {
        if (Target == null)
        {
            return false;
        }

        Health playerHealth = Target.GetComponent<Health>();
        if (playerHealth != null && playerHealth.Died)
        {
            return false;
        }

        Vector3 p = Target.InverseTransformPoint(transform.position);
        if (p.x >= -4.0f && p.x <= 4.0f)
        {
            if (p.z >= -4.5f && p.z <= 3.0f)
            {
                if (p.x > -1.5f && p.x < 1.5f && p.z > -1.5f && p.z < 1.5f)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns a player-local offset for PullBack, or zero when there is no living Target. Integer
    /// Random.Range excludes its maximum, so 60 percent of calls use index 8–10, 20 percent 4–6 and
    /// 20 percent 0–2. Example: index 9 gives (3.5, 0, -1.5), or (-3.5, 0, -1.5) with LeftSide.
    /// </summary>
    Vector3 FindPosNearby()
    {
        Vector3 pos = Vector3.zero;
        if (Target == null)
        {
            return pos;
        }

        Health playerHealth = Target.GetComponent<Health>();
        if (playerHealth != null && playerHealth.Died)
        {
            return pos;
        }

        float[,] nearByPos = {{2.5f, 1.5f}, {3.5f, 1.5f}, {2.5f, 2.5f}, {3.5f, 2.5f}, {1.0f, -1.5f}, 
                {1.0f, -2.5f}, {1.0f, -3.5f}, {1.0f, -4.5f}, {2.5f, -1.5f}, {3.5f, -1.5f}, {2.5f, -2.5f}, {3.5f, -2.5f}};
        int idx = 0;
        float val = UnityEngine.Random.value;
        if (val <= 0.6f)
        {
            idx = UnityEngine.Random.Range(8, 11);
        }
        else if (val <= 0.8f)
        {
            idx = UnityEngine.Random.Range(4, 7);
        }
        else
        {
            idx = UnityEngine.Random.Range(0, 3);
        }

        pos.x = nearByPos[idx, 0];
        pos.z = nearByPos[idx, 1];
        if (LeftSide)
        {
            pos.x *= -1;
        }
        return pos;
    }

    /// <summary>
    /// Builds a pool of up to 10 enemies from those near the player, then those near this tank,
    /// skipping nulls and objects more than 9 units behind the camera in z. An enemy found in both
    /// lists is chosen at once; otherwise one is drawn at random from the pool. Sets _attackTarget
    /// and returns true when something was chosen.
    /// </summary>
    bool PickRandom(GameObject[] arr1, GameObject[] arr2)
    {
        // prepare the pool
        GameObject[] pool = new GameObject[10];
        int idx = 0;
        GameObject chosen = null;
        float camz = Camera.main.transform.position.z;
        foreach (GameObject go in arr1)
        {
            if (go == null)
                continue;
            if (go.transform.position.z - camz < -9.0f)
                continue;
            pool[idx++] = go;
            if (idx >= 10)
                break;
        }
        foreach (GameObject go in arr2)
        {
            if (go == null)
                continue;
            if (go.transform.position.z - camz < -9.0f)
                continue;
            // check if pool has this gameobject
            foreach (GameObject go2 in pool)
            {
                if (go2 == go)
                {
                    chosen = go;
                    _attackTarget = chosen.transform;
                    return true;
                }
            }
            if(idx >= 10)
                break;
            pool[idx++] = go;
            if(idx >= 10)
                break;
        }
        // random get one
        if(idx > 0)
        {
            int rand = UnityEngine.Random.Range(0, idx - 1);
            chosen = pool[rand];
            if (chosen != null)
            {
                _attackTarget = chosen.transform;
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// Without 8 directions it plays the named state unless already playing it. With 8 directions
    /// the name gets a direction suffix, so "walk" facing direction 2 becomes "walk_2". "attack"
    /// becomes attack_N when stopped or walkattack_N when moving, and "stand" is unchanged. During
    /// a turn the name is queued for Update.
    /// </summary>
    void TriggerAnimation(string trigger)
    {
        if(Is8Dir)
        {
            this.ChangeDirection();
            // Stays -1 from OnEnable until ChangeDirection first starts a turn, so no clip plays
            // before that.
            if(_changeDir == -1)
            {
                // no direction, return
                return;
            }
            string dirTrigger = trigger;
            if(trigger == "stand")
            {
                ; // no changed for stand
            }
            else if(trigger == "attack")
            {
                if(rigidbody.velocity == Vector3.zero)
                {
                    dirTrigger = "attack_" + _changeDir;
                }
                else
                {
                    dirTrigger = "walkattack_" + _changeDir;
                }
            }
            else
            {
                dirTrigger = trigger + "_" + _changeDir;
            }
            if(_turning)
            {
                _nextStateName = dirTrigger;
            }
            else if(_anim != null)
            {
                if(!_anim.GetCurrentAnimatorStateInfo(0).IsName(dirTrigger))
                {
                    _anim.Play(dirTrigger, 0, 0.0f);
                }
            }
        }
        else
        {
            _turning = false;
			if(_anim != null)
            {
                if(!_anim.GetCurrentAnimatorStateInfo(0).IsName(trigger))
				{
					_anim.Play(trigger, 0, 0.0f);
				}
            }
        }
    }
    /// <summary>
    /// Cancels the tank's own yaw on the model so it keeps world orientation, then maps the flat
    /// facing to one of 12 sectors of 30 degrees: 0 at +Z, 3 at +X, 6 at -Z, 9 at -X. The remap
    /// packs these into 0–9 for the ring in Update, so 4 and 5 both give 4 and 7 and 8 both give 6.
    /// Example: facing -X gives 9, then 7.
    /// </summary>
    void ChangeDirection()
    {
        // 8 direction changing
        if(Is8Dir)
        {
            if(_anim != null)
            {
                _anim.transform.localEulerAngles = new Vector3(0.0f, 360.0f - transform.localEulerAngles.y, 0.0f);
            }

            Vector3 direc = transform.forward;
            direc.y = 0.0f;
            direc.Normalize();
            float angle = Vector3.Angle(Vector3.right, direc);
            int newDir = 0;
            if(angle >= 0.0f && angle <= 15.0f)
            {
                newDir = 3;
            }
            else if(angle <= 45.0f)
            {
                newDir = (direc.z >= 0.0f) ? 2 : 4;
            }
            else if(angle <= 75.0f)
            {
                newDir = (direc.z >= 0.0f) ? 1 : 5;
            }
            else if(angle <= 105.0f)
            {
                newDir = (direc.z >= 0.0f) ? 0 : 6;
            }
            else if(angle <= 135.0f)
            {
                newDir = (direc.z >= 0.0f) ? 11 : 7;
            }
            else if(angle <= 165.0f)
            {
                newDir = (direc.z >= 0.0f) ? 10 : 8;
            }
            else
            {
                newDir = 9;
            }

            if(newDir >= 5 && newDir <= 7)
            {
                newDir--;
            }
            else if(newDir > 7)
            {
                newDir -= 2;
            }
            // During a turn only the goal changes; otherwise a turn starts from the animator's
            // current Direction value.
            if(_turning)
            {
                if(_changeDir != newDir)
                {
                    _changeDir = newDir;
                }
            }
            else if(_anim.GetInteger("Direction") != newDir)
            {
                _curDir = _anim.GetInteger("Direction");
                _changeDir = newDir;
                _turning = true;
            }
        }
    }

    /// <summary>
    /// Finds the state method by name through reflection, so each StateMode value needs a matching
    /// private instance method "State_&lt;name&gt;"; a missing one only logs and ends the chain, as
    /// does None.
    /// </summary>
    IEnumerator TransitState()
    {
        if(_state == StateMode.None)
        {
            print("None state to transit, quit card FSM.");
            yield break;
        }
        
        string methodName = "State_" + _state.ToString();
        MethodInfo info = this.GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance);
        if(info == null)
        {
            print("State coroutine not found - " + methodName);
            yield break;
        }
        IEnumerator ret = info.Invoke(this, null) as IEnumerator;
		
		yield return StartCoroutine(ret);
    }
    #endregion
}
