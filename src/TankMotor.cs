/*
 * Turns movement requests into rigidbody velocity for a grid-based tank or soldier. Move and Stop
 * set a facing and an input scalar. FixedUpdate multiplies these by the hit, ground and special
 * speed factors and adds a composed conveyor push. Update records motion, ends skids and hit
 * slowdowns on timers, releases the turn-around pause and advances the half-slide. Facing changes
 * go through TurnAround, which snaps to the grid on 90-degree turns and re-locks the rigidbody so
 * only the facing axis and any conveyor axes stay free. The Player tag switches on turn pauses,
 * wall half-slides and its own audio.
 */
using UnityEngine;
using COMMON;

public class TankMotor : MonoBehaviour
{
    /// <summary>
    /// Looked up lazily by TryGetTankAction. It is used only to resume motion after a turn pause if
    /// a drag is still in progress.
    /// </summary>
    protected TankAction m_TankAction;
    public float maxSpeed = 5;
    [Tooltip("半身位滑行的按下时长")]
    public float halfSlideHoldTimeLength = 0.2f;
    [Tooltip("半身位滑行的速度")]
    public float halfSlideSpeed = 2;
    public float turnAroundStopTime;//坦克转弯后停止运动的时间，0代表转弯后直接运动
    protected float _fTurnAroundStopTimeBegin;//转弯开始时间
    protected bool _bTurnAroundStopping;//是否正在转弯后停止（无法移动）


    [HideInInspector]
    public Vector3 bornPosition;
    [HideInInspector]
    public sbyte patrolRadius;
    [HideInInspector]
    public float mfInput;
    [HideInInspector]
    public Vector3 cantMoveDirection;
    [HideInInspector]
    public bool bIsSoldier;

    protected Vector3 _faceDirection;
    protected Animator _anim;
    private sbyte fireInPatrol;
    /// <summary>
    /// With patrolRadius 0 this returns 1 whatever value was stored.
    /// </summary>
    public sbyte FireInPatrol
    {
        get
        {
            if( patrolRadius == 0 )
            {
                return (sbyte)1;
            }
            return fireInPatrol;
        }
        set
        {
            fireInPatrol = value;
        }
    }
    /// <summary>
    /// Rows come from OnConveyorEnter: 0 holds pushes toward -x, 1 toward +z, 2 toward +x and 3
    /// toward -z. The two columns let two overlapping conveyors push the same way.
    /// </summary>
    private Vector3[,] _conveyorSpeeds;
    /// <summary>
    /// Sum built by UpdateSpeed. FixedUpdate adds it, scaled by maxSpeed.
    /// </summary>
    private Vector3 _conveyorSpeedComposed;

    public Vector3 faceDirection
    {
        get
        {
            return _faceDirection;
        }
    }

    private void TryGetTankAction()
    {
        if (m_TankAction == null)
        {
            m_TankAction = GetComponent<TankAction>();
        }
    }

    /// <summary>
    /// Skid and hit timers use realtimeSinceStartup, while the turn pause uses timeSinceLevelLoad,
    /// so they must not be mixed.
    /// </summary>
    void Update()
    {
        float fTimer = Time.realtimeSinceStartup;
        Tank _stuffTank = CGameSafe.instance.GetTank();
        // Displacement estimated from the current velocity for this frame.
        Vector3 vMove = rigidbody.velocity * Time.smoothDeltaTime;
        _stuffTank.RecordMove(vMove);
        // A Stop issued on skid ground leaves the tank moving. After m_Skidtime seconds the input
        // is zeroed here. Example: Skidtime 0.5 and Stop at t=10 gives a halt at the first Update
        // with t>=10.5.
        if (m_GroundSkidNum > 0 && m_NeedSkid)
        {
            if (fTimer - m_BeginStopTime >= m_Skidtime)
            {
                m_NeedSkid = false;
                Move(_faceDirection, 0);
            }
        }

        // A zero duration means no timer is running, so a ratio set with duration 0 stays until
        // changed. Example: SetHitSpeedRatio(0.5, 2) halves speed for 2 seconds, then the ratio
        // returns to 1.
        if (fHitSpeedDuration > 0)
        {
            if (fTimer - fHitSpeedStartTime >= fHitSpeedDuration)
            {
                fHitSpeedRatio = 1;
                fHitSpeedDuration = 0;
            }
        }

        //转弯后停止移动
        if (_bTurnAroundStopping && Time.timeSinceLevelLoad - _fTurnAroundStopTimeBegin >= turnAroundStopTime)
        {
            // Cleared before calling Move, because CheckCanMove refuses every move while this flag
            // is set. If the player is still dragging, full input resumes along the new forward
            // without waiting for a fresh Move.
            _bTurnAroundStopping = false;
            TryGetTankAction();
            if (m_TankAction != null && m_TankAction.IsDragging())
            {
                Move(gameObject.transform.forward, 1);
            }
        }

        HalfSlideUpdate();
    }

    void FixedUpdate()
    {
        //当勇士朝着不可移动方向移动时，不执行移动操作
        if (0.1 < Vector3.Distance(cantMoveDirection, _faceDirection) && false == _bInSlide)
        {
            // Skipped while sliding or while facing within 0.1 of the blocked direction. Both
            // vectors are zero after OnEnable, so nothing is assigned until a facing exists.
            // Example: maxSpeed 5, input 1 and hit ratio 0.5 give 2.5 units per second.
            rigidbody.velocity = _faceDirection * maxSpeed * mfInput * fHitSpeedRatio * fGroundFactor * m_SpecSpeedFactor;
            if (_conveyorSpeedComposed != Vector3.zero)
            {
                // The push does not depend on input, so a stopped tank still drifts. Example:
                // conveyor (0.2,0,0) with maxSpeed 5 adds 1 unit per second on x.
                rigidbody.velocity += _conveyorSpeedComposed * maxSpeed;
            }
        }
    }

    /// <summary>
    /// Resets every motion state on each enable.
    /// </summary>
    void OnEnable()
    {
        cantMoveDirection = Vector3.zero;
        _faceDirection = Vector3.zero;
        _conveyorSpeeds = new Vector3[4, 2];
        for (int i = 0; i < _conveyorSpeeds.GetLength(0); i++)
        {
            for (int j = 0; j < _conveyorSpeeds.GetLength(1); j++)
            {
                _conveyorSpeeds[i, j] = Vector3.zero;
            }
        }
        _conveyorSpeedComposed = Vector3.zero;

        fHitSpeedRatio = 1;
        fHitSpeedDuration = 0;
        fHitSpeedStartTime = 0;
        fGroundFactor = 1;
        m_GroundSkidNum = 0;
        m_NeedSkid = false;
        m_BeginStopTime = 0;
        m_Skidtime = 0;
        _halfSlideHoldBeginTime = 0;
        _halfSlideDestPos = Vector3.zero;
        _bInSlide = false;
        _halfSliveVelocityCache = Vector3.zero;
        m_SpecSpeedFactor = 1;

        // Must follow the _conveyorSpeeds allocation, which it reads. With a zero facing it
        // freezes every position axis.
        LockVerticalDirection();
        _anim = null;
    }

    /// <summary>
    /// FreezeAll holds the body until OnEnable unfreezes the allowed axes.
    /// </summary>
    void OnDisable()
    {
        mfInput = 0;
        _conveyorSpeedComposed = Vector3.zero;
        rigidbody.velocity = Vector3.zero;
        rigidbody.constraints = RigidbodyConstraints.FreezeAll;
    }

    /// <summary>
    /// Extra speed multiplier, reset to 1 on enable.
    /// </summary>
    public void SetSpecSpeedFactor(float factor)
    {
        m_SpecSpeedFactor = factor;
    }
    private float fHitSpeedRatio;
    private float fHitSpeedDuration;
    private float fHitSpeedStartTime;

    //地面速度影响系数
    private float fGroundFactor;

    /// <summary>
    /// Counts overlapping skid surfaces, so leaving one of two does not end the skid.
    /// </summary>
    private int m_GroundSkidNum;
    /// <summary>
    /// True while a Stop is deferred by skid ground.
    /// </summary>
    private bool m_NeedSkid;
    private float m_BeginStopTime;
    private float m_Skidtime;
    private float m_SpecSpeedFactor;

    /// <summary>
    /// Hides this tank's model renderers and shadow when it is in underbrush and the player tank is
    /// either outside underbrush or farther than rang. Example: player in underbrush at distance 3
    /// with rang 2 gives hidden.
    /// </summary>
    public void OnCheckTankInUB(float rang)
    {
        bool bTankUBEnable = true;
        // 根据草丛资料库判断是否需要隐藏坦克
        if (UnderBrashArea.TankIsInUB(gameObject))
        {
            if (!UnderBrashArea.PlayerTankIsInUB())
            {
                bTankUBEnable = false;
            }

            else
            {
                float fDis = UnderBrashArea.DistanceWithPlayer(gameObject);

                if (fDis > rang)
                {
                    bTankUBEnable = false;
                }
            }
        }

        for (int i = 0; i < gameObject.transform.childCount; ++i)
        {
            GameObject child = gameObject.transform.GetChild(i).gameObject;
            if (child.name == "model")
            {
                // Expects the model object to have a child. Only that child's direct children are
                // toggled, and those without a renderer are skipped.
                Transform model = child.transform.GetChild(0);
                for (var j = 0; j < model.childCount; j++)
                {
                    Transform childItem = model.GetChild(j);
                    if (childItem.renderer == null)
                    {
                        continue;
                    }
                    childItem.renderer.enabled = bTankUBEnable;
                }
                break;
            }
        }

        // 隐藏后面的阴影
        ShadowCaster caster = gameObject.GetComponent<ShadowCaster>();
        if (caster)
        {
            caster.SetShadowVisible(bTankUBEnable);
        }
    }

    public void SetGroundSpeedRation(float value)
    {
        fGroundFactor = value;
    }

    public void SetSkidTime(float time)
    {
        m_Skidtime = time;
    }

    /// <summary>
    /// When the last skid surface is left and a Stop is pending, the Stop runs now and the counter
    /// is forced back to 0.
    /// </summary>
    public void SetGroundSkid(bool skid)
    {
        if(skid)
        {
            m_GroundSkidNum++;
        }
        else
        {
            m_GroundSkidNum--;
        }

        if(m_NeedSkid && m_GroundSkidNum <= 0)
        {
            Stop();
            m_GroundSkidNum = 0;
            m_NeedSkid = false;
        }
    }

    /// <summary>
    /// Ignored while disabled. The start time is taken only for a ratio other than 1.
    /// </summary>
    public void SetHitSpeedRatio(float fRatio,float fDuration)
    {
        if (!enabled)
        {
            return;
        }

        fHitSpeedRatio = fRatio;
        fHitSpeedDuration = fDuration;
        if (fRatio != 1)
        {
            fHitSpeedStartTime = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// The pending flag and timestamp are set first so Update can finish the stop later. Any
    /// half-slide hold is cancelled before the skid check.
    /// </summary>
    public void Stop()
    {
        m_NeedSkid = true;
        m_BeginStopTime = Time.realtimeSinceStartup;
        HalfSlideRetreat();
        if (m_GroundSkidNum > 0 && m_NeedSkid)
        {
            return;
        }

        m_NeedSkid = false;
        Move(_faceDirection, 0);
    }

    /// <summary>
    /// bIsTurnAround is computed before PlayWalkAnimation, which may already update _faceDirection.
    /// PlayMoveAudio runs before SetMoveInput, so it hears the previous input. For a player turn,
    /// TurnAroundStop zeroes input through Stop. The new input is then applied only if no pause was
    /// started, for example when turnAroundStopTime is 0.
    /// </summary>
    public void Move(Vector3 direction, float input)
    {
        if (!CheckCanMove(direction)) return;

        bool bIsTurnAround = CompareTag("Player") && direction != _faceDirection;
        PlayWalkAnimation(direction);
        PlayMoveAudio();
        if (bIsTurnAround)
        {
            TurnAroundStop();
        }
        if (!bIsTurnAround || !_bTurnAroundStopping)
        {
            SetMoveInput(input);
        }
    }

    private bool CheckCanMove(Vector3 direction)
    {
        if (_bTurnAroundStopping) return false;
        //当勇士朝着不可移动方向移动时，不执行移动操作

        // 绝对值的比较
        if (Vector3.Distance(cantMoveDirection, Vector3.zero) > 0.1f
        && Vector3.Distance(cantMoveDirection, direction) < 0.1F)
        {
            // Zeroes input as well as refusing, so FixedUpdate stops pushing into the blocked
            // side.
            mfInput = 0;
            if (CompareTag("Player"))
            {
                AudioManager.instance.ReplaceEffectSoundByType(ClipType.PLAYERMOVE, ClipType.TANKSTOPMOVE, 0.5f);
            }
            return false;
        }
        return true;
    }

    private void SetMoveInput(float input)
    {
        // Endless-tower player input is raised 15 percent before the buff percentage is applied.
        // Example: input 1 with buff 20 gives 1.15 × 1.2 = 1.38.
        if (PointsSystem.instance.IsInEndlessTower() && CompareTag("Player")) input *= 1.15f;

        BuffOnTank buff = gameObject.GetComponent<BuffOnTank>();
        if (buff != null)
        {
            int prop = buff.GetMoveSpeedPro();
            mfInput = input * (1f + (float)prop / 100f);
            if (gameObject.CompareTag("Player"))
            {
                CGameSafe.instance.GetBuffStuff().CalcPromoteSpeed(prop);

            }
        }
        else
        {
            mfInput = input;
        }
    }

    /// <summary>
    /// Reads mfInput as it was before this Move applied new input.
    /// </summary>
    private void PlayMoveAudio()
    {
        if (mfInput >= 0.01f)
        {
            if (CompareTag("Player"))
            {
                AudioManager.instance.PlayEffectSoundByType(ClipType.PLAYERMOVE);
            }
            else
            {
                AudioManager.instance.PlayEffectSoundByType(ClipType.ENEMYMOVE);
            }
        }
        else
        {
            if (CompareTag("Player"))
            {
                AudioManager.instance.ReplaceEffectSoundByType(ClipType.PLAYERMOVE, ClipType.TANKSTOPMOVE, 1);
            }
            else
            {
                AudioManager.instance.ReplaceEffectSoundByType(ClipType.ENEMYMOVE, ClipType.TANKSTOPMOVE, 1);
            }
        }
    }

    /// <summary>
    /// Stop runs even when turnAroundStopTime is 0. In that case no pause flag is set.
    /// </summary>
    private void TurnAroundStop()
    {
        Stop();
        _fTurnAroundStopTimeBegin = Time.timeSinceLevelLoad;
        if (turnAroundStopTime > 0)
        {
            _bTurnAroundStopping = true;
        }
    }

    /// <summary>
    /// Rounds x and z to whole units and keeps y. Example: (3.4,0,-1.6) becomes (3,0,-2).
    /// </summary>
    protected void AutoAdjustPosition()
    {
        Vector3 pos = transform.position;
        pos.x = Mathf.Round(pos.x);
        pos.z = Mathf.Round(pos.z);
        transform.position = pos;
    }

    /// <summary>
    /// Starts fully frozen, then frees the facing axis, preferring x when both components exceed
    /// 0.1. Conveyor slots in rows 0 or 2 also free X, and rows 1 or 3 free Z. Example: facing
    /// (0,0,1) with a left conveyor frees both.
    /// </summary>
    protected void LockVerticalDirection()
    {
        rigidbody.constraints = (RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ);
        if (0.1 < Mathf.Abs(_faceDirection.x))
        {
            rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionX;
        }
        else if (0.1 < Mathf.Abs(_faceDirection.z))
        {
            rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionZ;
        }
        if (_conveyorSpeeds[0, 0] != Vector3.zero ||
            _conveyorSpeeds[0, 1] != Vector3.zero ||
            _conveyorSpeeds[2, 0] != Vector3.zero ||
            _conveyorSpeeds[2, 1] != Vector3.zero)
        {
            rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionX;
        }
        if (_conveyorSpeeds[1, 0] != Vector3.zero ||
            _conveyorSpeeds[1, 1] != Vector3.zero ||
            _conveyorSpeeds[3, 0] != Vector3.zero ||
            _conveyorSpeeds[3, 1] != Vector3.zero)
        {
            rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionZ;
        }
    }

    public virtual void TurnAround(Vector3 dir)
    {
        TankTrail _thisTrail = this.GetComponent<TankTrail>();
        if (_thisTrail != null)
        {
            _thisTrail.ChangeTrail(dir);
        }
        cantMoveDirection = Vector3.zero;
        // True when the new and old facings are parallel; rounding to the grid happens only on a
        // real 90-degree turn.
        bool bParallel = Mathf.Abs(Vector3.Dot(_faceDirection, dir)) > 0.001f;
        _faceDirection = dir;
        transform.forward = dir;
        // A reversal has dot -1 and is not snapped. A first facing from the zero vector has dot 0
        // and is snapped. The endless tower never snaps.
        if (!PointsSystem.instance.IsInEndlessTower() && bParallel == false)
        {
            AutoAdjustPosition();
        }
        // Re-locks so the newly faced axis becomes free.
        LockVerticalDirection();
    }

    /// <summary>
    /// Components within ±0.01 are ignored. A diagonal speed fills one slot in both the x and z
    /// groups. A third conveyor in one direction overwrites column 1.
    /// </summary>
    private void OnConveyorEnter(Vector3 speed)
    {
        if (speed.x < -0.01)
        {
            if (_conveyorSpeeds[0, 0] == Vector3.zero)
            {
                _conveyorSpeeds[0, 0] = speed;
            }
            else
            {
                _conveyorSpeeds[0, 1] = speed;
            }
        }
        else if (speed.x > 0.01)
        {
            if (_conveyorSpeeds[2, 0] == Vector3.zero)
            {
                _conveyorSpeeds[2, 0] = speed;
            }
            else
            {
                _conveyorSpeeds[2, 1] = speed;
            }
        }
        if (speed.z < -0.01)
        {
            if (_conveyorSpeeds[3, 0] == Vector3.zero)
            {
                _conveyorSpeeds[3, 0] = speed;
            }
            else
            {
                _conveyorSpeeds[3, 1] = speed;
            }
        }
        else if (speed.z > 0.01)
        {
            if (_conveyorSpeeds[1, 0] == Vector3.zero)
            {
                _conveyorSpeeds[1, 0] = speed;
            }
            else
            {
                _conveyorSpeeds[1, 1] = speed;
            }
        }
        UpdateSpeed();
    }

    /// <summary>
    /// Column 0 is cleared when its matching component is approximately equal. Otherwise column 1
    /// is cleared without comparison.
    /// </summary>
    private void OnConveyorLeave(Vector3 speed)
    {
        if (speed.x < -0.01)
        {
            if (Mathf.Approximately(_conveyorSpeeds[0, 0].x, speed.x))
            {
                _conveyorSpeeds[0, 0] = Vector3.zero;
            }
            else
            {
                _conveyorSpeeds[0, 1] = Vector3.zero;
            }
        }
        else if (speed.x > 0.01)
        {
            if (Mathf.Approximately(_conveyorSpeeds[2, 0].x, speed.x))
            {
                _conveyorSpeeds[2, 0] = Vector3.zero;
            }
            else
            {
                _conveyorSpeeds[2, 1] = Vector3.zero;
            }
        }
        if (speed.z < -0.01)
        {
            if (Mathf.Approximately(_conveyorSpeeds[3, 0].z, speed.z))
            {
                _conveyorSpeeds[3, 0] = Vector3.zero;
            }
            else
            {
                _conveyorSpeeds[3, 1] = Vector3.zero;
            }
        }
        else if (speed.z > 0.01)
        {
            if (Mathf.Approximately(_conveyorSpeeds[1, 0].z, speed.z))
            {
                _conveyorSpeeds[1, 0] = Vector3.zero;
            }
            else
            {
                _conveyorSpeeds[1, 1] = Vector3.zero;
            }
        }
        UpdateSpeed();
    }

    /// <summary>
    /// Averages a direction only when both its slots are set, then sums the four directions.
    /// Example: left pushes (-0.2,0,0) and (-0.4,0,0) plus top (0,0,0.1) give (-0.3,0,0.1).
    /// </summary>
    private void UpdateSpeed()
    {
        _conveyorSpeedComposed = Vector3.zero;
        int n = 0;
        Vector3 vLeft = Vector3.zero;
        Vector3 vRight = Vector3.zero;
        Vector3 vTop = Vector3.zero;
        Vector3 vBottom = Vector3.zero;

        if (_conveyorSpeeds[0, 0] != Vector3.zero)
        {
            vLeft += _conveyorSpeeds[0, 0]; n++;
        }
        if (_conveyorSpeeds[0, 1] != Vector3.zero)
        {
            vLeft += _conveyorSpeeds[0, 1]; n++;
        }
        if (n > 1) vLeft *= 0.5f;

        n = 0;
        if (_conveyorSpeeds[2, 0] != Vector3.zero)
        {
            vRight += _conveyorSpeeds[2, 0]; n++;
        }
        if (_conveyorSpeeds[2, 1] != Vector3.zero)
        {
            vRight += _conveyorSpeeds[2, 1]; n++;
        }
        if (n > 1) vRight *= 0.5f;

        n = 0;
        if (_conveyorSpeeds[1, 0] != Vector3.zero)
        {
            vTop += _conveyorSpeeds[1, 0]; n++;
        }
        if (_conveyorSpeeds[1, 1] != Vector3.zero)
        {
            vTop += _conveyorSpeeds[1, 1]; n++;
        }
        if (n > 1) vTop *= 0.5f;

        n = 0;
        if (_conveyorSpeeds[3, 0] != Vector3.zero)
        {
            vBottom += _conveyorSpeeds[3, 0]; n++;
        }
        if (_conveyorSpeeds[3, 1] != Vector3.zero)
        {
            vBottom += _conveyorSpeeds[3, 1]; n++;
        }
        if (n > 1) vBottom *= 0.5f;

        _conveyorSpeedComposed = vLeft + vRight + vTop + vBottom;
        _conveyorSpeedComposed.y = 0;
        LockVerticalDirection();
    }

    public bool IsDirectionMoveAble(FaceDirection dir)
    {
        // 绝对值的比较
        if (dir.Equals(cantMoveDirection))
            return false;

        // Checks run in order: map bounds, patrol limit, walls or oil barrels at either probe,
        // then the blocked direction. The first failure returns false.
        Vector3 vCantMoveDir = new Vector3();
        Vector3 vCantMoveDir1 = new Vector3();

        GetCheckPos(dir, out vCantMoveDir, out vCantMoveDir1);

        // 在地图范围以外
        if (!CheckIsInMapRange(vCantMoveDir) || !CheckIsInMapRange(vCantMoveDir1))
            return false;

        if (!CheckPatrolDir(vCantMoveDir, dir) || !CheckPatrolDir(vCantMoveDir1, dir))
        {
            return false;
        }

        //判断将移动方向上的坐标有没有物体，有，则不移动
        GameObject objCantMovePos = MapData.Instance.GetGameObjectOnPos(vCantMoveDir.x, vCantMoveDir.z);
        GameObject objCantMovePos1 = MapData.Instance.GetGameObjectOnPos(vCantMoveDir1.x, vCantMoveDir1.z);
        // Only the Wall and OilBarrel tags block. Empty cells and other tags pass.
        if ((objCantMovePos && (objCantMovePos.tag == "Wall" || objCantMovePos.tag == "OilBarrel")) ||
            (objCantMovePos1 && (objCantMovePos1.tag == "Wall" || objCantMovePos1.tag == "OilBarrel")))
        {
            return false;
        }

        // 绝对值的比较
        switch (dir)
        {
            // A blocked component above 0.9 in the requested sign refuses that direction. Example:
            // cantMoveDirection (0,0,1) refuses Up.
            case FaceDirection.Up:
                if (0.9f < cantMoveDirection.z)
                    return false;
                break;

            case FaceDirection.Down:
                if (-0.9f > cantMoveDirection.z)
                    return false;
                break;

            case FaceDirection.Left:
                if (-0.9f > cantMoveDirection.x)
                    return false;
                break;

            case FaceDirection.Right:
                if (0.9f < cantMoveDirection.x)
                    return false;
                break;
        }

        return true;
    }

    // 取得将要前往的枪口/排气口位置
    private void GetCheckPos(FaceDirection dir, out Vector3 checkPos1, out Vector3 checkPos2)
    {
        // Both probes sit 1.5 units ahead and ±0.5 to the side, with y left at 0. Example: at
        // (2,0,3) facing Up the probes are (2.5,0,4.5) and (1.5,0,4.5).
        checkPos1 = Vector3.zero;
        checkPos2 = Vector3.zero;

        Vector3 curPos = gameObject.transform.position;

        switch (dir)
        {
            case FaceDirection.Up:
            case FaceDirection.Down:
                checkPos1.x = curPos.x + 0.5f;
                checkPos2.x = curPos.x - 0.5f;
                if (dir == FaceDirection.Up)
                {
                    checkPos1.z = curPos.z + 1.5f;
                    checkPos2.z = curPos.z + 1.5f;
                }
                else
                {
                    checkPos1.z = curPos.z - 1.5f;
                    checkPos2.z = curPos.z - 1.5f;
                }
                break;

            case FaceDirection.Left:
            case FaceDirection.Right:
                checkPos1.z = curPos.z + 0.5f;
                checkPos2.z = curPos.z - 0.5f;
                if (dir == FaceDirection.Left)
                {
                    checkPos1.x = curPos.x - 1.5f;
                    checkPos2.x = curPos.x - 1.5f;
                }
                else
                {
                    checkPos1.x = curPos.x + 1.5f;
                    checkPos2.x = curPos.x + 1.5f;
                }
                break;
        }
    }

    /// <summary>
    /// Treats the map as centred on the origin, with strict bounds. Example: Col 20 accepts |x|
    /// &lt; 10.
    /// </summary>
    private bool CheckIsInMapRange(Vector3 pos)
    {
        GRIDPOS vMapDimension = MapData.Instance.MapDimension;

        if (Mathf.Abs(pos.x) >= vMapDimension.Col * 0.5f)
        {
            return false;
        }
        if (Mathf.Abs(pos.z) >= vMapDimension.Row * 0.5f)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Outside the radius only outward moves are refused, so a tank can always head back. Example:
    /// born at origin, radius 3, probe (0.5,0,4.5) facing Up gives false.
    /// </summary>
    private bool CheckPatrolDir(Vector3 pos, FaceDirection dir)
    {
        if (patrolRadius == 0)
            return true;

        // 超出巡逻半径
        if (Vector3.Distance(pos, bornPosition) > patrolRadius)
        {
            // 向外巡逻不可走
            if (dir == FaceDirection.Up && pos.z > bornPosition.z)
            {
                return false;
            }
            if (dir == FaceDirection.Down && pos.z < bornPosition.z)
            {
                return false;
            }
            if (dir == FaceDirection.Left && pos.x < bornPosition.x)
            {
                return false;
            }
            if (dir == FaceDirection.Right && pos.x > bornPosition.x)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns false when no Animator exists, or when a turn arrives mid-transition, before any
    /// turning is done.
    /// </summary>
    private bool PlayWalkAnimation(Vector3 direction)
    {
        bool bIsTankPlayer = true;
        bool bIsTurnAround = direction != _faceDirection;
        if (bIsSoldier)
        {
            Animator[] _anims = gameObject.GetComponentsInChildren<Animator>();
            if (_anims == null || 0 == _anims.Length)
            {
                return false;
            }

            if (direction != Vector3.zero && bIsTurnAround)
            {
                TurnAround(direction);
            }

            float localRotationY = transform.localRotation.eulerAngles.y;
            foreach (Animator anim in _anims)
            {
                if (anim.gameObject.name == "dead")
                {
                    continue;
                }

                // The parent is counter-rotated by the body's yaw so the animated child keeps a
                // world-fixed orientation.
                anim.transform.parent.localEulerAngles = new Vector3(0, -localRotationY, 0);
                anim.Play(Common.GetShortAnimName("walk", direction));
            }
        }
        else
        {
            if (_anim == null)
            {
                _anim = gameObject.GetComponentInChildren<Animator>();
            }
            if (_anim == null)
            {
                return false;
            }
            if (bIsTurnAround && _anim.IsInTransition(0))
            {
                return false;
            }
            // bIsTankPlayer is true, so this is just whether the tag is Player.
            bool bIsTank = CompareTag("Player") == bIsTankPlayer;
            if (direction != Vector3.zero && bIsTurnAround)
            {
                if (bIsTank)
                {
                    // SendMessage reaches every component with TurnAround on this object,
                    // including this one.
                    SendMessage("TurnAround", direction, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    TurnAround(direction);
                }
            }

            float localRotationY = transform.localRotation.eulerAngles.y;
            _anim.transform.parent.localEulerAngles = new Vector3(0, -localRotationY, 0);
            FaceDirection eWalkDir = Common.ToFaceDirection(direction);
            _anim.SetInteger("Direction", (int)eWalkDir);

            // Chooses walk or stand from mfInput as it was before this Move's input is applied.
            if (bIsTank)
            {
                string name = bIsTank ? ((mfInput > 0) ? "walk" : "stand") : "stand";
                _anim.Play(Common.GetLongAnimName(name, direction));
            }
            else
            {
                // bIsTank is false here, so the trigger is Stand. It fires on a turn, or when the
                // current state lacks that tag, to avoid retriggering.
                string name = bIsTank ? ((mfInput > 0) ? "Walk" : "Stand") : "Stand";
                if (bIsTurnAround)
                {
                    _anim.SetTrigger(name);
                }
                else
                {
                    var info = _anim.GetCurrentAnimatorStateInfo(0);
                    if (!info.IsTag(name))
                    {
                        _anim.SetTrigger(name);
                    }
                }
            }
        }
        return true;
    }

    private void OnCollisionEnter(Collision other)
    {
        if (PointsSystem.instance.IsInEndlessTower()) return; // 无尽塔关卡不会触发半身位
        if (!gameObject.CompareTag("Player")) return;
        if (!other.gameObject.CompareTag("Wall")) return; // 只能从铁墙缝隙钻过去

        // Hitting a wall again while sliding ends the slide early.
        if (_bInSlide)
        {
            StopSlide();
        }
        else
        {
            CheckNeedHalfSlide();
        }
    }

    private void OnCollisionExit(Collision other)
    {
        // Runs for any collider, not only walls.
        _halfSlideHoldBeginTime = 0;  // 停止计数。如果按够了时长，那会在下一帧进入滑动状态
    }

    /// <summary>
    /// For forward (0,0,1), crossing with up gives (-1,0,0), so the left side is tried before the
    /// right.
    /// </summary>
    private bool CheckNeedHalfSlide()
    {
        Vector3 Orthogonal = Vector3.Cross(gameObject.transform.forward, new Vector3(0, 1f, 0));
        if (CheckHalfSlidePos(Orthogonal))
            return true;
        Orthogonal = Vector3.Cross(gameObject.transform.forward, new Vector3(0, -1f, 0));
        if (CheckHalfSlidePos(Orthogonal))
            return true;
        return false;
    }

    /// <summary>
    /// Rounds the position, then requires every GetNeighbor1 cell (indices 0–3) around the side
    /// cell and the cell ahead of it to be walkable. The hold timer is reset first, so a failed
    /// side leaves no stale hold.
    /// </summary>
    private bool CheckHalfSlidePos(Vector3 Orthogonal)
    {
        _halfSlideHoldBeginTime = 0;
        bool okay = true;

        Vector3 curPos = gameObject.transform.position;
        curPos.x = Mathf.Round(curPos.x);
        curPos.y = Mathf.Round(curPos.y);
        curPos.z = Mathf.Round(curPos.z);
        Vector3 pos = curPos + Orthogonal;
        GRIDPOS gPos = MapHelper.World2Grid(pos);
        // 检查左方2格
        for (int i = 0; i < 4; i++)
        {
            GRIDPOS gNeightborPos = MapData.Instance.GetNeighbor1(gPos, i, 1);
            okay = okay && MapData.Instance.IsWalkable(gNeightborPos);
        }
        // 检查前方2格
        pos = curPos + transform.forward + Orthogonal;
        gPos = MapHelper.World2Grid(pos);
        for (int i = 0; i < 4; i++)
        {
            GRIDPOS gNeightborPos = MapData.Instance.GetNeighbor1(gPos, i, 1);
            okay = okay && MapData.Instance.IsWalkable(gNeightborPos);
        }
        if (okay)
        {
            _halfSlideDestPos = curPos + Orthogonal;
            _halfSlideHoldBeginTime = Time.timeSinceLevelLoad;
            Debug.Log("自己位置: " + gameObject.transform.position + ", 目标位置: " + _halfSlideDestPos);
        }
        return okay;
    }

    /// <summary>
    /// Zero means no hold in progress. Otherwise it holds the level time the hold began.
    /// </summary>
    private float _halfSlideHoldBeginTime;
    private void HalfSlideUpdate()
    {
        // Checked only on every fifth frame, so the slide can start up to four frames after the
        // hold length.
        if (_halfSlideHoldBeginTime > 0 && Time.frameCount % 5 == 0)
        {
            if (Time.timeSinceLevelLoad - _halfSlideHoldBeginTime < halfSlideHoldTimeLength)
            {
                return;
            }
            _halfSlideHoldBeginTime = 0;
            _bInSlide = true;
            // Velocity is cached and zeroed. FixedUpdate skips while sliding, so the transform is
            // moved directly instead.
            _halfSliveVelocityCache = rigidbody.velocity;
            rigidbody.velocity = Vector3.zero;
        }

        if (_bInSlide)
        {
            float v = halfSlideSpeed * Time.deltaTime;
            Vector3 Offset = _halfSlideDestPos - transform.position;
            // Snaps when within one step on every axis. Example: speed 2 at 0.016 s frames gives
            // 0.032 per frame, about 31 frames for 1 unit.
            if (Mathf.Abs(Offset.x) < v && Mathf.Abs(Offset.y) < v && Mathf.Abs(Offset.z) < v)
            {
                transform.position = _halfSlideDestPos;
                StopSlide();
                return;
            }
            transform.position = Vector3.MoveTowards(transform.position, _halfSlideDestPos, v);
            if (transform.position == _halfSlideDestPos)
            {
                StopSlide();
            }
        }
    }

    private Vector3 _halfSlideDestPos;
    private bool _bInSlide;
    private Vector3 _halfSliveVelocityCache;
    /// <summary>
    /// Acts only while a hold is pending. It cancels the hold and rounds the position on the
    /// forward axis. Example: forward (1,0,0) at (3.6,0,2.4) gives (4,0,2.4).
    /// </summary>
    private void HalfSlideRetreat()
    {
        if (_halfSlideHoldBeginTime == 0) return;
        _halfSlideHoldBeginTime = 0;
        Vector3 forward = gameObject.transform.forward;
        Vector3 pos = gameObject.transform.position;
        if (Mathf.Abs(forward.x) > 0.1f)
        {
            pos.x = Mathf.Round(pos.x);
        }
        if (Mathf.Abs(forward.z) > 0.1f)
        {
            pos.z = Mathf.Round(pos.z);
        }
        gameObject.transform.position = pos;
    }

    private void StopSlide()
    {
        _bInSlide = false;
        // Restores the velocity cached when the slide began.
        rigidbody.velocity = _halfSliveVelocityCache;
    }
}
