/*
 * Boss behaviour built on BaseBoss as a small state machine over the StateMode values kept in the
 * inherited _state. BrainCo chooses between moving, standing, a flame attack and a gas attack. The
 * flame attack is only tried while the trigger volume holds players, and the gas attack only when
 * the timer advanced by Update reaches GasAttackFreq. Attack animations call OnSkillAnimation with
 * steps 1 to 3 to show and hide the weapon objects and hand control back to IDLE. ShowDamage swaps
 * leg, head and tail damage visuals at health thresholds, and OnEnable resets all of them so the
 * object can be enabled again from a clean state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Boss6-312.
/// </summary>
public class Boss2010308 : BaseBoss
{

    /// <summary>
    /// Values are cast to int and stored in the inherited _state field, which BrainCo, Update and
    /// OnSkillAnimation compare against; BrainCo ends once it reads DIE.
    /// </summary>
    protected enum StateMode
    {
        IDLE,
        MOVE,
        DIE,
        FIRE,
        GAS,
    }

    [Tooltip("毒气弹对象")]
    public GameObject BoomGas;

    [Tooltip("毒气弹发射时的喷发粒子")]
    public ParticleSystem GasMissleLaunch;

    [Tooltip("喷火枪对象")]
    public GameObject BoomFire;

    [Tooltip("毒气弹的攻击频率")]
    public float GasAttackFreq = 10f;

    [Tooltip("随机掉落的毒气弹")]
    public GameObject RandomGasBomb;

    [Tooltip("脚部随机破损1")]
    public GameObject Damage1;

    [Tooltip("脚部随机破损2")]
    public GameObject Damage2;

    [Tooltip("头部破损")]
    public GameObject Damage3;

    [Tooltip("尾部躯干破损")]
    public SpriteRenderer DamageTail;

    [Tooltip("尾部破损的特效")]
    public GameObject DamageTailEffect;

    [Tooltip("尾部1级破损的图片")]
    public Sprite DamageImage1;

    [Tooltip("尾部2级破损的图片")]
    public Sprite DamageImage2;

    /// <summary>
    /// Follows the transform given in SetupTarget, while _move1 moves randomly; BrainCo enables at
    /// most one of them at a time, and StopMoving, Die and every attack disable both.
    /// </summary>
    private MoveToTargetSide _move0;

    private RandomMoveOnLine _move1;

    /// <summary>
    /// Reset to zero in OnEnable and each time a gas attack starts; it keeps growing while players
    /// are in range, so a gas attack can follow as soon as the list empties.
    /// </summary>
    private float _gasAttackTimer;

    /// <summary>
    /// 在区域内的玩家列表.
    /// </summary>
    private ArrayList _playerList;

    /// <summary>
    /// Tail sprite captured in Awake and put back in OnEnable, so a re-enabled boss drops the
    /// damage images ShowDamage applied.
    /// </summary>
    private Sprite _tailPicture;

    private AnimationMessager _amReference;

    /// <summary>
    /// 初始化.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // BrainCo, StopMoving and Die use both movers without null checks, so the object needs
        // both components.
        _move0 = GetComponent<MoveToTargetSide>();
        _move1 = GetComponent<RandomMoveOnLine>();
        if (DamageTail != null)
        {
            _tailPicture = DamageTail.sprite;
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // 设置一些部件的状态,开始状态下为false
        if (BoomGas != null)
        {
            NGUITools.SetActive(BoomGas, false);
        }

        if (GasMissleLaunch != null)
        {
            NGUITools.SetActive(GasMissleLaunch.gameObject, false);
        }

        // 设置爆炸特效不激活
        if (ExplodeEffect != null)
        {
            NGUITools.SetActive(ExplodeEffect.gameObject, false);
        }

        if (BoomFire != null)
        {
            NGUITools.SetActive(BoomFire, false);
        }

        if (Damage1 != null)
        {
            NGUITools.SetActive(Damage1, false);
        }

        if (Damage2 != null)
        {
            NGUITools.SetActive(Damage2, false);
        }

        if (Damage3 != null)
        {
            NGUITools.SetActive(Damage3, false);
        }

        // 单独为boss6设置
        if (DamageTail != null)
        {
            DamageTail.sprite = _tailPicture;
        }

        if (DamageTailEffect != null)
        {
            NGUITools.SetActive(DamageTailEffect, false);
        }

        if (RandomGasBomb != null)
        {
            NGUITools.SetActive(RandomGasBomb, false);
        }

        // Starting at zero means the first gas attack waits a full GasAttackFreq of MOVE or IDLE
        // time.
        _gasAttackTimer = 0f;
    }

    protected override void OnDisable()
    {
        // Cleared so players recorded before disabling do not count as in range when the boss is
        // enabled again.
        if (_playerList != null)
        {
            _playerList.Clear();
        }

        if (GasMissleLaunch != null)
        {
            // Stop(true) also stops the child particle systems of the launch effect.
            GasMissleLaunch.Stop(true);
        }

        // 调用父类OnDisable函数
        base.OnDisable();
    }

    protected override void Update()
    {
        base.Update();

        // _bornTimer comes from the base class; the gas timer only runs once it is no longer
        // positive, and never during FIRE, GAS or DIE.
        if (_bornTimer <= 0)
        {
            if (_state == (int)StateMode.MOVE ||
                _state == (int)StateMode.IDLE)
            {
                _gasAttackTimer += Time.deltaTime;
            }
        }
    }

    protected override bool Initialize()
    {
        if (BoomFire != null)
        {
            // Sets up the flame object's Hit as enemy damage with no owner, using the body tank's
            // attributes and the ammo attributes of weapon mode 3004; the Hit lookup is not
            // checked, so BoomFire needs that component.
            var hitComponent = BoomFire.GetComponent<Hit>();
            hitComponent.isEnemy = true;
            hitComponent.isLocalTankShoot = false;
            hitComponent.owner = null;
            hitComponent.tankAttrRef = _body.GetComponent<TankBase>().AttrList;

            // 给boss分配武器
            var weaponMode = new WeaponMode(3004);
            hitComponent.ammoAttrRef = weaponMode.ammoAttr;
        }

        return base.Initialize();
    }

    /// <summary>
    /// Both timeouts end movement through the StopMoving override below, which disables both movers
    /// before the base version runs.
    /// </summary>
    private void OnFollowingTimeout()
    {
        StopMoving();
    }

    private void OnRandomMovingTimeout()
    {
        StopMoving();
    }

    /// <summary>
    /// dir -1 plays WalkLeft, 1 plays WalkRight and any other value plays Stand; a clip that is
    /// already current is not replayed, so repeated calls with the same dir do not restart it from
    /// the first frame.
    /// </summary>
    private void OnMoving(int dir)
    {
        AnimatorStateInfo info = _anim.GetCurrentAnimatorStateInfo(0);

        if (dir == -1)
        {
            if (!info.IsName("WalkLeft"))
            {
                SetAnimationSpeed();
                _anim.Play("WalkLeft", 0, 0.0f);
            }
        }
        else if (dir == 1)
        {
            if (!info.IsName("WalkRight"))
            {
                SetAnimationSpeed();
                _anim.Play("WalkRight", 0, 0.0f);
            }
        }
        else
        {
            if (!info.IsName("Stand"))
            {
                SetAnimationSpeed();
                _anim.Play("Stand", 0, 0.0f);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only Player-tagged colliders are recorded and the list is created on first entry;
        // ArrayList keeps duplicates, so a collider entering twice is listed twice and each exit
        // removes one entry.
        if (other.CompareTag("Player"))
        {
            if (_playerList == null)
            {
                _playerList = new ArrayList();
            }

            _playerList.Add(other);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (_playerList != null)
            {
                _playerList.Remove(other);
            }
        }
    }

    /// <summary>
    /// onSkillAnimation.
    /// </summary>
    /// <param name="obj">AnimationMessager.SkillAnimationParams</param>
    private void OnSkillAnimation(object obj)
    {
        // step from 1 to 3
        var param = (AnimationMessager.SkillAnimationParams)obj;
        // Steps come from the attack animation in order 1 to 3: step 1 shows the weapon effects,
        // step 2 hides the main one, and step 3 returns to IDLE; a step received outside FIRE or
        // GAS does nothing.
        int step = param.step;
        
        ParticleSystem paticle = null;

        if (_state == (int)StateMode.FIRE)
        {
            if (step == 1)
            {
                if (BoomFire != null)
                {
                    NGUITools.SetActive(BoomFire, true);
                    paticle = BoomFire.GetComponentInChildren<ParticleSystem>();
                    if (paticle != null)
                    {
                        if (!paticle.isPlaying)
                        {
                            // Simulate(0, true, true) resets the system to time zero before Play,
                            // so a stopped flame starts over rather than resuming.
                            paticle.Simulate(0.0f, true, true);
                            paticle.Play(true);
                        }
                    }

                    if (BoomFire.animation != null)
                    {
                        // Rewind puts the legacy animation back to its start so each flame attack
                        // plays it from the beginning.
                        BoomFire.animation.Rewind();
                        BoomFire.animation.Play();
                    }
                }
            }
            else if (step == 2)
            {
                if (BoomFire != null)
                {
                    if (paticle != null)
                    {
                        paticle.Stop(true);
                        paticle.Clear(true);
                    }

                    NGUITools.SetActive(BoomFire, false);
                }
            }
            else if (step == 3)
            {
                _state = (int)StateMode.IDLE;
            }
        }
        else if (_state == (int)StateMode.GAS)
        {
            if (step == 1)
            {
                if (GasMissleLaunch != null)
                {
                    NGUITools.SetActive(GasMissleLaunch.gameObject, true);
                    GasMissleLaunch.Play(true);
                }

                if (BoomGas != null)
                {
                    NGUITools.SetActive(BoomGas.gameObject, true);
                }

                if (RandomGasBomb != null)
                {
                    // The random gas bombs and the launch effect stay active after the attack;
                    // only OnEnable hides them again.
                    RandomGasBomb.SetActive(true);
                }
            }
            else if (step == 2)
            {
                if (BoomGas != null)
                {
                    NGUITools.SetActive(BoomGas.gameObject, false);
                }
            }
            else if (step == 3)
            {
                _state = (int)StateMode.IDLE;
            }
        }
    }

    /// <summary>
    /// AIs this instance.
    /// </summary>
    protected override IEnumerator BrainCo()
    {
        // Begins with random movement, not target following, and waits two seconds before the
        // first decision.
        _state = (int)StateMode.MOVE;
        _move0.enabled = false;
        _move1.enabled = true;

        yield return new WaitForSeconds(2f);

        while (true)
        {
            // 当前是移动状态, 或者静止状态下
            if (_state == (int)StateMode.MOVE || _state == (int)StateMode.IDLE)
            {
                // Gas is the else branch here, so no gas attack starts while any player is inside
                // the trigger; the 2% roll is made once per pass, and a failed pass in MOVE yields
                // one frame further down.
                if (_playerList != null && _playerList.Count > 0)
                {
                    // 设置了移动目标，且目标处于攻击覆盖范围内，以2%的概率触发火焰攻击
                    if (UnityEngine.Random.value < 0.02f)
                    {
                        _move0.enabled = false;
                        _move1.enabled = false;

                        _state = (int)StateMode.FIRE;

                        SetAnimationSpeed();
                        _anim.Play("Attack1", 0, 0.0f);

                        // The short wait lets the animator switch to the attack clip before the
                        // loop tests for the Stand tag, so the previous standing state is not
                        // taken as the attack's end.
                        yield return new WaitForSeconds(0.3f);
                    }
                }
                // 毒气弹的攻击是隔一段时间触发的
                else if (_gasAttackTimer >= GasAttackFreq)
                {
                    // Resetting here, before the animation, makes the next gas attack wait another
                    // full GasAttackFreq of MOVE or IDLE time.
                    _gasAttackTimer = 0;

                    _move0.enabled = false;
                    _move1.enabled = false;

                    _state = (int)StateMode.GAS;

                    SetAnimationSpeed();
                    _anim.Play("Attack2", 0, 0.0f);

                    yield return new WaitForSeconds(0.3f);
                }
            }

            // 死亡状态,不再执行
            if (_state == (int)StateMode.DIE)
            {
                yield break;
            }

            // 攻击状态持续到动作播放完
            if (_state == (int)StateMode.FIRE || _state == (int)StateMode.GAS)
            {
                // An attack ends on whichever comes first: step 3 of OnSkillAnimation, or the
                // animator reaching a state tagged Stand; either way the boss stays still until a
                // later IDLE roll sets it moving.
                var info = _anim.GetCurrentAnimatorStateInfo(0);
                if (info.IsTag("Stand"))
                {
                    _state = (int)StateMode.IDLE;
                }
                yield return null;
            }
            // 静止状态下,随机生成下一个动作
            else if (_state == (int)StateMode.IDLE)
            {
                // About 30% stop and wait 0.5 to 1 s, 40% move toward the target if _move0 has one
                // and randomly otherwise, and 30% move randomly; r = 0.5 with a target set enables
                // only _move0. The move branches set MOVE without yielding, and the next pass
                // yields a frame.
                float r = UnityEngine.Random.value;
                if (r < 0.3f)
                {
                    StopMoving();
                    yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 1f));
                }
                else if (r < 0.7f)
                {
                    _state = (int)StateMode.MOVE;
                    if (_move0.target != null)
                    {
                        _move0.enabled = true;
                        _move1.enabled = false;
                    }
                    else
                    {
                        _move0.enabled = false;
                        _move1.enabled = true;
                    }
                }
                else
                {
                    _state = (int)StateMode.MOVE;
                    _move0.enabled = false;
                    _move1.enabled = true;
                }
            }
            else
            {
                // Plain MOVE lands here and waits one frame before the next pass.
                yield return null;
            }
        }
    }

    protected override void GoMad()
    {
        base.GoMad();

        // Both movers get speedRatio 1.8, and attackInteval 8 is set only on the weapon units of
        // direct children, since iterating a Transform visits its immediate children.
        _move0.speedRatio = 1.8f;
        _move1.speedRatio = 1.8f;

        foreach (Transform child in transform)
        {
            var bwu = child.GetComponent<BaseWeaponUnit>();
            if (bwu != null)
            {
                bwu.weaponData.attackInteval = 8f;
            }
        }
    }

    protected override void Die()
    {
        // Movers are disabled before the base Die runs so the dying boss no longer moves.
        _move0.enabled = false;
        _move1.enabled = false;
        base.Die();
    }

    protected override void StopMoving()
    {
        _move0.enabled = false;
        _move1.enabled = false;
        base.StopMoving();
    }

    protected override void SetupTarget(GameObject player)
    {
        if (_move0 != null)
        {
            // A null player clears the follow target, yet each weapon unit among the direct
            // children is still enabled and given the same player.
            _move0.target = player != null ? player.transform : null;
        }

        foreach (Transform child in transform)
        {
            BaseWeaponUnit bwu = child.GetComponent<BaseWeaponUnit>();
            if (bwu != null)
            {
                bwu.target = player;
                bwu.enabled = true;
            }
        }
    }

    protected override void ShowDamage(int hp, int maxHp)
    {
        // 当前血量大于总血量时不做显示
        if (maxHp < hp)
        {
            return;
        }

        // Only one band is checked per call: below 0.3 the second tail image, below 0.5 the first
        // tail image plus its effect, below 0.6 the head, below 0.7 the second leg, below 0.9 the
        // first leg. A hit from 95% to 40% shows only the tail stage and leaves the leg and head
        // parts off. With hp and maxHp both 0 the ratio is NaN and no band matches.
        float percent = (float)hp / (float)maxHp;
        bool effective = false;
        
        if (percent < 0.3f)
        {
            // 检查当前显示状态
            if ((DamageTail != null) && (DamageTail.sprite.name != "posun_2"))
            {
                DamageTail.sprite = DamageImage2;
                effective = true;
            }
        }
        else if (percent < 0.5f)
        {
            // 检查当前显示状态
            if ((DamageTail != null) && (DamageTail.sprite.name != "posun_1"))
            {
                DamageTail.sprite = DamageImage1;
                if (DamageTailEffect != null)
                {
                    NGUITools.SetActive(DamageTailEffect, true);
                }

                effective = true;
            }
        }
        else if (percent < 0.6f)
        {
            // 检查当前显示状态
            if (Damage3 != null && !Damage3.activeInHierarchy)
            {
                NGUITools.SetActive(Damage3, true);
                effective = true;
            }
        }
        else if (percent < 0.7f)
        {
            if ((Damage2 != null) && !Damage2.activeInHierarchy)
            {
                NGUITools.SetActive(Damage2, true);
                effective = true;
            }
        }
        else if (percent < 0.9f)
        {
            if ((Damage1 != null) && !Damage1.activeInHierarchy)
            {
                NGUITools.SetActive(Damage1, true);
                effective = true;
            }
        }
        
        // The base reaction runs only when this call changed a visual, not on every hit.
        if (effective)
        {
            // 调用父类
            base.ShowDamage(hp, maxHp);
        }
    }
}
