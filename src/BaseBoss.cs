/*
 * Base boss behaviour that subclasses extend through SetupTarget and BrainCo. OnEnable loads tank
 * attributes, disables the collider, triggers the Born animation and starts the protection timer.
 * When Update runs that timer out, Initialize targets the player, enables the collider and starts
 * BrainCo. OnShot filters OnTankHurt broadcasts down to this boss's children and can trigger death
 * or the mad state, throttling damage display. Die plays the death sequence and schedules
 * GameOver, which deactivates or destroys the boss.
 */
using System.Collections;
using UnityEngine;
public class BaseBoss : MonoBehaviour
{
    /// <summary>
    /// Stored in _state as an int, not as this enum type.
    /// </summary>
    protected enum StateMode
    {
        IDLE,
        MOVE,
        DIE,
    }

    //出生保护期
    [Tooltip("出生保护期")]
    public float BornProtectTime = 2.0f;

    //普通态下的动画播放速度
    [Tooltip("普通态下的动画播放速度")]
    public float AnimationSpeedNormal = 1.0f;

    //狂暴后的动画播放速度
    [Tooltip("狂暴后的动画播放速度")]
    public float AnimationSpeedMad = 1.8f;

    //死亡爆炸特效
    [Tooltip("死亡爆炸特效")]
    public ParticleSystem ExplodeEffect;

    //出生时的特效
    [Tooltip("出生时的特效")]
    public ParticleSystem BornEffect;

    //动画组件的引用
    protected Animator _anim;

    //外观的显示对象 
    protected GameObject _body;

    //剩余出生保护时间
    protected float _bornTimer;

    //当前状态
    protected int _state;

    //是不是已经狂暴（一般是当血量低于 25% 的时候回触发）
    protected bool _isMad;

    //临上一次刷新的时间
    private float _lastUpdateDamage;

    protected virtual void Awake()
    {
        _anim = GetComponentInChildren<Animator>();

        if (_anim != null)
        {
            _body = _anim.gameObject;
        }
    }

    protected virtual void Start()
    {
		//玩家复活后，需要重置目标
		Messenger.AddListener<GameObject>("CreatePlayerTank", OnPlayerReBorn);
    }

    protected virtual void OnEnable()
    {
        if (_body != null)
        {
            TankBase property = _body.GetComponent<TankBase>();
            // Attributes are loaded only outside the endless tower, from the table when iTankResID
            // is non-zero and otherwise from the prefab.
            if (property != null && !PointsSystem.instance.IsInEndlessTower())
            {
                bool FromDb = false;
                if (property.iTankResID != 0)
                {
                    ResCtrlSystem res = CGameRoot.GetGameSystem<ResCtrlSystem>();
                    conf.ResTank baseRec = res.resTank.GetRecord(property.iTankResID);
                    if (baseRec == null)
                    {
                        Debug.LogError("Failed to create boss tank base id = " + property.iTankResID);
                    }
                    property.InitTankAttrFromTable(baseRec);

                    FromDb = true;
                }
                if (!FromDb)    //以防万一，还是让从Prefab里面加载
                    property.InitTankAttrFromPrefab();
            }
            if (_body.collider != null)
            {
                // The collider stays off for the whole protection period, so the boss cannot be
                // hit until Initialize turns it back on.
                _body.collider.enabled = false;
            }
            if (_anim != null)
            {
                _anim.speed = 1.0f;
                _anim.SetTrigger("Born");
            }
        }
        if (BornEffect != null)
        {
            // Simulate(0) rewinds the effect to its start, then Play(false) plays this system
            // without its children.
            BornEffect.Simulate(0);
            BornEffect.Play(false);
        }

        _state = (int)StateMode.IDLE;
        _bornTimer = BornProtectTime;
        _isMad = false;
        _lastUpdateDamage = 0f;

        // Subscribing here and unsubscribing in OnDisable keeps a single subscription across
        // repeated enable/disable cycles.
        Messenger.AddListener<GameObject>("OnTankHurt", OnShot);
    }

    protected virtual void OnDisable()
    {
        if (ExplodeEffect != null)
        {
            ExplodeEffect.Stop(true);
        }

        Messenger.RemoveListener<GameObject>("OnTankHurt", OnShot);
    }

    protected virtual void Update()
    {
        if (_bornTimer > 0)
        {
            _bornTimer -= Time.deltaTime;
            if (_bornTimer <= 0)
            {
                // Setting -1 stops the countdown for good, so Initialize runs once per enable;
                // with the default 2.0 and 60 frames per second it fires after about 120 frames.
                _bornTimer = -1;
                Initialize();
            }
        }
    }

    protected virtual bool Initialize()
    {
        GameObject player = PlayerTankCreate.instance.SelfTank;
        if (player == null)
        {
            Debug.LogError("Boss没有找到目标玩家！");
            // On failure the timer is already spent, so the collider stays disabled and BrainCo
            // never starts for this enable.
            return false;
        }

        SetupTarget(player);

        if (_body != null && _body.collider != null)
        {
            _body.collider.enabled = true;
        }

        StartCoroutine(BrainCo());

        return true;
    }

    protected virtual IEnumerator BrainCo()
    {
        yield return null;
    }

    protected void OnShot(GameObject go)
    {
        // OnTankHurt is broadcast for every tank, so only hurt objects that are direct children of
        // this boss are handled.
        if (go.transform.parent != transform)
        {
            return;
        }

        Health health = go.GetComponent<Health>();
        if (health == null)
        {
            return;
        }

        if (health.Died)
        {
            Die();
        }
        else if (health.HP <= health.MaxHP * 0.25f && !_isMad)
        {
            GoMad();
        }

        float now = Time.timeSinceLevelLoad;
        // The first hit always shows, because _lastUpdateDamage starts at 0. After that the
        // display refreshes at most once every 0.5 seconds, and hits in between are not shown.
        if (Mathf.Approximately(_lastUpdateDamage, 0.0f) || now - _lastUpdateDamage > 0.5f)
        {
            _lastUpdateDamage = now;
            ShowDamage(health.HP, health.MaxHP);
        }
    }

    protected virtual void GoMad()
    {
        _isMad = true;

        HurtFlashing flashing = GetComponentInChildren<HurtFlashing>();
        if (flashing != null)
        {
            flashing.OriginColor = Color.red;
            flashing.RefreshColor();
        }
    }

    protected virtual void Die()
    {
        // The state must be DIE before SetAnimationSpeed, so the death animation plays at normal
        // speed even if the boss was mad.
        _state = (int)StateMode.DIE;
        SetAnimationSpeed();
        _anim.SetTrigger("Die");

        SetupTarget(null);

        StopAllCoroutines();

        if (_body.collider != null)
        {
            _body.collider.enabled = false;
        }

        if (ExplodeEffect != null)
        {
            NGUITools.SetActive(ExplodeEffect.gameObject, true);
            ExplodeEffect.Play(true);
        }

        if (Camera.main.animation != null)
        {
            Camera.main.animation.Play();
        }

        // The 3.5-second delay leaves time for the death animation and explosion before GameOver.
        Invoke("GameOver", 3.5f);
    }

    protected virtual void GameOver()
    {
        // The boss is moved away to z = -100 before it is deactivated or destroyed.
        transform.position = new Vector3(0, 0, -100);

        if (PointsSystem.instance.IsInEndlessTower())
        {
            NGUITools.SetActive(gameObject, false);
            return;
        }

        if (GameManager.instance != null)
        {
            GameManager.instance.GameOver(true);
        }

        Destroy(this.gameObject);
    }

    //站立不动
    protected virtual void StopMoving()
    {
        // The trigger is set only when the current state on layer 0 is not tagged Stand, so a
        // standing boss is not re-triggered.
        if (!_anim.GetCurrentAnimatorStateInfo(0).IsTag("Stand"))
        {
            _anim.SetTrigger("Stand");
            _state = (int)StateMode.IDLE;
        }
    }

	//重置攻击目标
	protected virtual void OnPlayerReBorn(GameObject player)
	{
		SetupTarget(player);
	}

    //  设置攻击的目标
    protected virtual void SetupTarget(GameObject player) { }

    protected virtual void ShowDamage(int hp, int maxHp)
    {
        HurtFlashing flashing = GetComponentInChildren<HurtFlashing>();
        if (flashing != null)
        {
            flashing.RefreshImages();
        }
    }

    protected virtual void SetAnimationSpeed()
    {
        if (_anim == null)
        {
            return;
        }

        if (_state == (int)StateMode.DIE)
        {
            _anim.speed = AnimationSpeedNormal; //死亡后立刻播放动作，速度要恢复，否则动画会卡
        }
        else
        {
            // With the defaults, a mad boss animates at 1.8 times speed and a normal one at 1.0.
            _anim.speed = _isMad ? AnimationSpeedMad : AnimationSpeedNormal;
        }
    }
}
