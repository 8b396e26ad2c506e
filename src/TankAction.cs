/*
 * Carries out one tank's actions: moving, stopping, shooting, swapping weapons from buffs, the
 * drop-into-trap sequence, and nudging enemy tanks that overlap the player. Awake collects the
 * motor, base, weapon mode and fire points, and Update advances the shoot and FSM-event cooldown
 * timers, applies buff ammo changes and runs the overlap check. TryMove, TryStop and TryShoot
 * drive the TankMotor directly outside PVP; in PVP they send messages through CPlayerSystem, and
 * Move and Stop apply moves that arrive from the network. While _controlBySystem is set by
 * LockBySystem, movement, shooting and FSM events return early. If PointsSystem.instance is null,
 * Awake returns before creating anything, so the rest of the class assumes it was present.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TankAction : MonoBehaviour {

    /// <summary>
    /// Upper bound in seconds for the random wait in RandomDelayShoot; the lower bound is 1.
    /// </summary>
    private const float RandomShootMaxDelayTime = 5f;

    public bool isLocalTank = true;
    public float playerSendEventCD = 1.0F;    //玩家发送PlayMaker事件的最小CD   
    /// <summary>
    /// TryShoot gives up when this is below Random.Range(0, 100), which yields 0 to 99. So 100
    /// never gives up, and 0 goes on only when the roll is 0.
    /// </summary>
    public int shootPercentage = 100;
    
    public int objID = 0;
    public int controllerType = 0;
    /// <summary>
    /// OnDropTrap resets this from 1 to 0; no other value is touched here.
    /// </summary>
    [HideInInspector]
    public int DragReasonSynced = 0;

    private ISimulateJoy _joyui = null;

	/// <summary>
	/// The weapon id in use before the first buff override; 0 means none has been saved yet.
	/// </summary>
	int m_OrigWeaponID = 0;
    int _iWeaponModeID = 1001;
    WeaponMode weaponMode;

    float playerShootCDTimer = 0f;    //玩家炮弹连射CD计时
    float playerSendEventCDTimer = 0f;    //玩家发送PlayMaker事件的CD计时
    float m_LastDelayShootTime = 0f;
    float m_LastRandomDelayTime = 0f;

    private TankMotor _motor;
    private TankBase _tankbase;

    protected BattleFieldControl fieldControl = null;
    protected CPlayerSystem playerSystem = null;
    protected MapData mapData = null;

    protected bool bIsPvpMode = false;
    protected bool bIsStop = false;

    // PVP数据管理,减少数据量
    private float pvpLastMoveInput = 0.0f;
    private Vector3 pvpLastMoveDirection = Vector3.zero;

    // 所有发射点
    FirePoint[] _firePoints;

    protected bool _controlBySystem;
    private float _shootTimeRecord;

    public ISimulateJoy JoyUI {
        set {
            _joyui = value;
        }
    }

	/// <summary>
	/// Example: with base 1001, a buff id 2003 saves 1001 and switches to 2003, and a later 0
	/// restores 1001. The saved id is kept after restoring, so later buffs reuse it. UpdateWeapon
	/// calls this every frame, and the equality check stops the weapon from being reinstalled each
	/// frame.
	/// </summary>
	void ChangeWeapon(int newWeaponID)
	{
        if (newWeaponID == this.weaponModeID)
        {
            return;
        }

        if (newWeaponID == 0)
        {
            if (this.weaponModeID != this.m_OrigWeaponID && this.m_OrigWeaponID > 0)
            {
                this.weaponModeID = m_OrigWeaponID;
            }
        }
        else
        {
            if (this.m_OrigWeaponID == 0)
            {
                this.m_OrigWeaponID = this.weaponModeID;
            }
            this.weaponModeID = newWeaponID;
        }
	}

    private void UpdateWeapon()
	{
        // 更新bufff
        BuffOnTank bot = base.gameObject.GetComponent<BuffOnTank>();
        if (bot != null)
        {
            // The id returned here goes straight to ChangeWeapon, where 0 means restore the
            // original weapon.
            int changeAmmo = bot.GetBuffChagedAmmo();
            ChangeWeapon(changeAmmo);
        }
	}

    /// <summary>
    /// The setter stores the id, reconfigures weaponMode and then reinstalls the fire points, so it
    /// needs weaponMode to have been created in Awake.
    /// </summary>
    public int weaponModeID {
        get { return _iWeaponModeID; }
        set {
            _iWeaponModeID = value;
            weaponMode.SetWeaponMode(_iWeaponModeID);
            InstallFirePoints();
        }
    }

    /// <summary>
    /// Setting this to 0 makes the next RandomDelayShoot call pick a fresh delay.
    /// </summary>
    public float lastRandomDelayTime
    {
        set
        {
            m_LastRandomDelayTime = value;
        }
    }

    void Awake() {
        
        //如果当前没有打开pointsystem就不继续后面的
        if(null == PointsSystem.instance)
        {
            return;
        }

        if (PointsSystem.IsPvpPoint) {
            playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();
            bIsPvpMode = true;
        } else {
            bIsPvpMode = false;
        }
        
        fieldControl = COMMON.MapHelper.GetBFC();
        mapData = MapData.Instance;

        _motor = GetComponent<TankMotor>();
        _tankbase = GetComponent<TankBase>();

        // Starts at 1001 to match the default _iWeaponModeID; InstallFirePoints needs weaponMode
        // non-null, and its first call fills _firePoints.
        weaponMode = new WeaponMode(1001);

        InstallFirePoints();
    }



    void OnEnable() {
        bIsStop = false;

        // PVP数据管理,减少数据量
        pvpLastMoveInput = 0.0f;
        pvpLastMoveDirection = Vector3.zero;

        // A large start value means the first shot after enabling is never blocked by the shoot
        // cooldown.
        playerShootCDTimer = 10000.0f;
        // Starts full so the first CD-checked FSM event after enabling can go through.
        playerSendEventCDTimer = playerSendEventCD;

        m_LastDelayShootTime = 0f;
        m_LastRandomDelayTime = 0f;

        _controlBySystem = false;

        _shootTimeRecord = 0f;
    }

    void Start() {
        if (_motor == null || _tankbase == null) {
            return;
        }
        _motor.bIsSoldier = (_tankbase.iTankType == (int)conf.TankType.TANK_TYPE_SOLDIER);
    }

    void Update() {

		playerShootCDTimer += Time.deltaTime;
		playerSendEventCDTimer += Time.deltaTime;

        UpdateWeapon();
        CheckEnemyHalfBody();
    }

    private void CheckEnemyHalfBody()
    {
        // Runs the overlap check only every tenth frame.
        if (Time.frameCount % 10 != 0)
        {
            return;
        }

        if (CompareTag("Player") || PointsSystem.instance.IsInEndlessTower())
        {
            return;
        }

        GameObject player = PlayerTankCreate.instance.SelfTank;

        if (player == null)
        {
            return;
        }

        if (PlayerTankCreate.instance.PlayerHasBuff(conf.BuffType.BUFF_TYPE_FREEZE))
        {
            return;
        }
        
        float deltaX = Mathf.Abs(player.transform.position.x - this.transform.position.x);
        float deltaZ = Mathf.Abs(player.transform.position.z - this.transform.position.z);

        // Both axis gaps must be strictly between 0 and 1.8. For example, gaps of 1.0 and 0.5
        // count, but an exact 0 on either axis does not.
        bool inView = (deltaX > 0 && deltaX < 1.8f) && (deltaZ > 0 && deltaZ < 1.8f);
        if (!inView)
        {
            return;
        }

        // The test box is centred one unit ahead of the tank along its facing.
        Vector3 frontPos = this.transform.position + this.transform.forward;

        bool intersect = COMMON.MapHelper.RectInRectView(frontPos, 1.8f, 1.8f, player.transform.position, 1.8f, 1.8f);

        if (intersect)
        {
            Debug.Log("HalfBody Intersect: " + this.gameObject.name);

            PlayMakerFSM pmfsm = Common.GetFSM(this.gameObject, "EnemyAI");
            if (pmfsm != null)
            {
                // Turns path finding off and switches AI state, then moves the tank in a random
                // free direction other than its current facing.
                pmfsm.FsmVariables.GetFsmBool("PathFinding").Value = false;
                SendEventToFSM("EnemyAI", "SwitchState", false);
            }
            TryMoveExcept(transform.forward, 1.0f);
        }
    }
    /// <summary>
    /// 判断是否通过触摸或方向键（PC）移动
    /// </summary>
    /// <returns></returns>
    public bool IsDragging() {          
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D)) {
            return true;
        }

        return _joyui==null ? false : _joyui.IsDraging();
    }

    /// <summary>
    /// Locks the tank first so input, shooting and motor movement are blocked while the coroutine
    /// runs.
    /// </summary>
    void OnDropTrap(GroundTrap trap) {
        if (DragReasonSynced == 1) {
            DragReasonSynced = 0;
        }
        LockBySystem(true);
        StartCoroutine(DropTrapCo(trap));
    }

    IEnumerator DropTrapCo(GroundTrap trap) {
        Vector3 spawnPos = trap.SpawnPoint.position;
        SpriteRenderer sr = GetComponentInChildren<SpriteRenderer>();
        
        // Over 50 frames the scale goes from cos 0° = 1 down to cos(49 × 0.6°) ≈ 0.871. The alpha
        // falls from 1 to 1 − 0.98 × 0.7 = 0.314.
        int frames = 50;
        float step = 30f / frames;
        float tween = 0f;
        for (int i = 0; i < frames; i++) {
            tween = Mathf.Cos(Mathf.Deg2Rad * step * i);
            if (sr != null) {
                sr.transform.localScale = new Vector3(tween, tween, 1f);
                sr.color = new Color(1, 1, 1, 1 - i / (float)frames * 0.7f);
            }
            yield return null;
        }
        if (sr != null) {
            sr.enabled = false;
        }
        yield return new WaitForSeconds(0.3f);
        
        // The trap's own bounds are passed so the new spawn spot is found outside the trap.
        Bounds excludeTrapSelf = trap.collider.bounds;
        Vector3 pos = mapData.FindSpawnPosAround(spawnPos, excludeTrapSelf);
        // Vector3.zero is read as no spawn position found.
        if (pos == Vector3.zero) {
            yield break;
        }
        // Keeps the tank's current height and takes only x and z from the found position.
        pos.y = transform.position.y;
        transform.position = pos;
        
        if (sr != null) { 
            sr.enabled = true;
            sr.transform.localScale = Vector3.one;
            sr.color = Color.white;
        }
        LockBySystem(false);
    }

    /// <summary>
    /// Besides setting the flag that blocks entry points, this disables the collider and the motor,
    /// so the tank neither collides nor moves while locked.
    /// </summary>
    void LockBySystem(bool flag) {
        if (flag) {
            _controlBySystem = true;
            collider.enabled = false;
            _motor.enabled = false;
        } else {
            _controlBySystem = false;
            collider.enabled = true;
            _motor.enabled = true;
        }
    }

    /// <summary>
    /// Collects every movable direction among the four that differs from exceptDir's facing and
    /// picks one uniformly at random. If none is free, nothing happens.
    /// </summary>
    void TryMoveExcept(Vector3 exceptDir, float input) {
        FaceDirection fd = Common.ToFaceDirection(exceptDir);
        List<FaceDirection> freeDirs = new List<FaceDirection>();
        FaceDirection[] toCheck = {FaceDirection.Up, FaceDirection.Right, FaceDirection.Down, FaceDirection.Left};

        for (int i = 0; i < toCheck.Length; i++) {
            if (fd != toCheck[i]) {
                if (IsDirectionMoveAble(toCheck[i])) {
                    freeDirs.Add(toCheck[i]);
                }
            }
        }
        if (freeDirs.Count > 0) {
            FaceDirection toMove = freeDirs[Random.Range(0, freeDirs.Count)];
            TryMove(Common.GetVectorByType((int)toMove), input);
        }
    }
    
    /// <summary>
    /// After a successful request it clears bIsStop so the next TryStop is not skipped, and resets
    /// the FirePoints rotation.
    /// </summary>
    public void TryMove(Vector3 direction, float input) {
        if (_controlBySystem) { return; }

        if (!bIsPvpMode) {
            _motor.Move(direction, input);
        } else {
            // PVP数据管理,减少数据量
            if (Vector3.Distance(pvpLastMoveDirection, direction) < 0.1 && 
                Mathf.Abs(pvpLastMoveInput - input) < 0.1) {
                    return;
            }
           
            // In PVP only the local tank moves its motor here, but every tank sends the move
            // message.
            if (isLocalTank) {
                _motor.Move(direction, input);
            }
            pvpLastMoveInput = input;
            pvpLastMoveDirection = direction;
            // Speed is always sent as 1.0; TryStop sends 0.0.
            playerSystem.SendMoveMsg(objID, transform.position, direction, 1.0f);
        }

        bIsStop = false;
        RestoreFirePoints();
    }

    /// <summary>
    /// bIsStop makes repeated stops do nothing, including repeated PVP stop messages, until TryMove
    /// or OnEnable clears it.
    /// </summary>
    public void TryStop() {
        if (_controlBySystem) { return; }
        if (bIsStop) { 
            return; 
        }

        if (bIsPvpMode) {
            if (isLocalTank) {
                _motor.Stop();
            }
            playerSystem.SendMoveMsg(objID, transform.position, _motor.faceDirection, 0.0f);
            // PVP数据管理,减少数据量
            pvpLastMoveInput = 0.0f;
            pvpLastMoveDirection = _motor.faceDirection;
        } else {
            _motor.Stop();
        }

        bIsStop = true;
    }

    /// <summary>
    /// Through network update, sync move status from other client.
    /// </summary>
    public void Move(Vector3 dir, float input) {
        if (_controlBySystem) { return; }
        _motor.Move(dir, input);
        RestoreFirePoints();
    }

    /// <summary>
    /// Through network update, sync stop status from other client.
    /// </summary>
    public void Stop() {
        if (_controlBySystem) { return; }
        _motor.Stop();
    }

    public Vector3 GetDirection() {
        return _motor.faceDirection;
    }

    public bool IsDirectionMoveAble(FaceDirection dir) {
        return _motor.IsDirectionMoveAble(dir);
    }

    public void TryShoot() {
        if (_controlBySystem) { return; }

        if (this.shootPercentage < Random.Range(0, 100))
        {
            return;
        }

        if (!bIsPvpMode) {
            Shoot();
        } else {
            // In PVP nothing fires here; only a shoot message is sent.
            playerSystem.SendShootMsg(objID, gameObject);
        }
    }
    
    public void Shoot() {
        Shoot(transform.forward);
    }

    /// <summary>
    /// 含播放射击其他信息调整
    /// </summary>
    private void Shoot(Vector3 dir) {
        if (_controlBySystem) { return; }

        float shootCD = weaponMode.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_CD] / 1000.0f;

        bool isEnemy = (gameObject.tag == "Enemy");
        //如果是刷怪模式的话，就有特殊的射击速度加成
        if (PointsSystem.instance.m_selPlayMode == (int)E_PLAY_MODE_LIST.PLAY_MODE_KILLENEMY)
        {
            int iRatio = 1;
            if (isEnemy)
            {
                iRatio = PVEData.GetCostHardCodeValue((int)PVEData.ONVSN_HARCODE.ENEMY_AMMO_CD);
            }
            else
            {
                iRatio = PVEData.GetCostHardCodeValue((int)PVEData.ONVSN_HARCODE.PLAYER_AMMO_CD);
            }
            shootCD *= (iRatio / 1000.0f);
        }
        
        if (isEnemy) {
            shootCD *= _tankbase.fEnemyAmmoCDRation;
        } 

        #region Buff的作用下，攻速增加
        bool needUpdateAni = false;
        int iBuffAddSpeed = 0;
        BuffOnTank bot = gameObject.GetComponent<BuffOnTank>();
        if (bot != null)
        {
            // 如果当前坦克存在攻速加成,随攻速加成需要调整播放间隔
            iBuffAddSpeed = bot.GetAttackSpeedPro();
            if (iBuffAddSpeed > 0)
            {
                needUpdateAni = true;
            }
            // A speed bonus of 100 or more makes the cooldown zero or negative, so every call
            // passes the timer check.
            shootCD *= (1.0f - iBuffAddSpeed / 100.0f);
        }
        #endregion

        if (playerShootCDTimer < shootCD) {
            return;
        }
        playerShootCDTimer = 0f;

        bool fired = false;
        int i = 0;

        // Maps the direction to a fire point index. Any direction not exactly on one of the four
        // axes keeps index 0, and Shoot() passes transform.forward.
        if (dir == Vector3.forward) { i = 0; }
        else if (dir == Vector3.right) { i = 1; }
        else if (dir == Vector3.back) { i = 2; }
        else if (dir == Vector3.left) { i = 3; }

        FirePoint fp = null;

        foreach(int iDir in weaponMode.ammoDirList)
        {
            if (iDir == (int)FireType.Forward)
            {
                fp = _firePoints[i];
            }
            else
            {
                // Other fire types are offset by the facing index and wrapped by ENUM_COUNT, so
                // the pattern turns with the tank.
                fp = _firePoints[(iDir + i) % (int)FireType.ENUM_COUNT];
            }
            if (fp != null)
            {
                fired = fp.Fire(weaponMode, needUpdateAni, null);
            }
        }

        if (fired) {
            AudioManager.instance.PlayEffectSoundByType(isEnemy ? ClipType.ENEMYSHOOT : ClipType.PLAYERSHOOT, false, 0);
            PlayShootAnimation();
            if (isLocalTank) {
                if (!isEnemy) {
                    Tank pt = CGameSafe.instance.GetTank();
                    // _shootTimeRecord is only reset to 0 in OnEnable and is updated only inside
                    // this check, so this block never runs.
                    if (_shootTimeRecord > 0f) {
                        float curTime = Time.realtimeSinceStartup;
                        pt.RecordAttackCD((int)((curTime - _shootTimeRecord) * 1000));
                        _shootTimeRecord = curTime;
                    }
                } else {
                    CGameSafe.instance.GetNormalTank().iEnemyTankAttackCount++;
                }
            }
        }
    }

    // 调用间隔是随机的
    public void RandomDelayShoot()
    {
        // The first call picks a delay in [1, 5) seconds and records the start. Later calls wait
        // until it has passed, then shoot and clear the delay so the next call picks a new one.
        // Example: with delay 2.7 set at time 10, the shot comes on the first call at or after
        // 12.7. Shoot's own cooldown still applies.
        float currentTimer = RealTime.time;

        if (m_LastRandomDelayTime == 0.0f)
        {
            m_LastRandomDelayTime = Random.Range(1, RandomShootMaxDelayTime);
            m_LastDelayShootTime = currentTimer;
        }

        if (currentTimer - m_LastDelayShootTime < m_LastRandomDelayTime)
        {
            return;
        }

        Shoot();
        m_LastRandomDelayTime = 0.0f;

    }

    /// <summary>
    /// Every event is dropped in the endless tower. The cooldown applies only when isCheckCD is
    /// true, and the timer is reset only when an event passes it.
    /// </summary>
    public void SendEventToFSM(string strFSMName, string strEventName, bool isCheckCD = false) {
        if (_controlBySystem) { return; }
        if (PointsSystem.instance != null && PointsSystem.instance.IsInEndlessTower())
        {
            return;
        }

        if (isCheckCD) {
            if (playerSendEventCDTimer < playerSendEventCD) { 
                return;
            }
            playerSendEventCDTimer = 0f;
        }
        PlayMakerFSM fsm = Common.GetFSM(gameObject, strFSMName);
        if (fsm == null) {
            Debug.LogWarning(gameObject.name + " Get FSM fails");
            return;
        }
        fsm.Fsm.Event(strEventName);
    }

    /// <summary>
    /// 判断子弹是否能摧毁此地图障碍物（子弹，障碍）
    /// </summary>
    /// <param name="goObstacle"></param>
    /// <returns></returns>
    public bool ObstacleCanDestroy(GameObject goObstacle) {

        //普通状态，一律可摧毁
        if (weaponMode.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_IS_IGNORE_MAPDATA] == 0 && goObstacle != null) {
            if (goObstacle.tag == "Wall" || goObstacle.tag == "Home" || goObstacle.tag == "TargetBuilding") {
                MapTileHealth mth = goObstacle.GetComponent<MapTileHealth>();
                //可能是模型的子物体绑定了脚本
                if(null == mth && null != goObstacle.transform.parent){
                    mth = goObstacle.transform.parent.GetComponent<MapTileHealth>();
                }
                
                if(null != mth){
                    bool isEnemy = (gameObject.tag == "Enemy");
                    if(false == mth.CanEnemyDestroy && isEnemy){
                        return false;
                    }
                    if (weaponMode.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_DAMAGE_LEVEL] >= mth.DamageLevel) {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// The first call looks up children FirePoints/firepoint0 and upward, leaving null where a
    /// child is missing. Later calls, made on weapon changes, stop each fire point's animation and
    /// turn off autoplay, except for laser weapons.
    /// </summary>
    private void InstallFirePoints() {
        if (weaponMode == null) {
            return;
        }

        bool isLaserWeapon = (weaponMode.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_TYPE] == (int)AmmoAttrType.Laser);

        if (_firePoints == null)
        {
            _firePoints = new FirePoint[(int)FireType.ENUM_COUNT];

            // 初始化时获取所有FirePoint指定类型
            for (int i = 0; i < _firePoints.Length; i++)
            {
                Transform childTran = transform.FindChild("FirePoints/firepoint" + i);
                if (childTran != null)
                {
                    _firePoints[i] = childTran.GetComponent<FirePoint>();
                }
                else
                {
                    _firePoints[i] = null;
                }
            }
        }
        else
        {
            for (int i = 0; i < _firePoints.Length; i++)
            {
                if (_firePoints[i] != null && _firePoints[i].animation != null && !isLaserWeapon)
                {
                    _firePoints[i].animation.Stop();
                    _firePoints[i].animation.playAutomatically = false;
                }
            }
        }
    }

    /// <summary>
    /// Resets the FirePoints holder to world rotation after any move.
    /// </summary>
    private void RestoreFirePoints() {
        Transform tran = transform.FindChild("FirePoints");
        if (tran != null) {
            tran.rotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Skips animators named "dead" or containing "Vice" and counter-rotates each remaining
    /// animator's parent by the tank's local Y so it stays unrotated. Soldiers play the attack clip
    /// on every remaining animator. Otherwise only the first remaining animator is used: players
    /// play the shoot clip by facing, and others set the Shoot trigger unless already in a
    /// Shoot-tagged state.
    /// </summary>
    private void PlayShootAnimation() {
        Animator[] allAnis = GetComponentsInChildren<Animator>();

        if (allAnis == null)
        {
            return;
        }

        Animator curAni = null;
        for (int i = 0; i < allAnis.Length; i++)
        {
            curAni = allAnis[i];

            if (curAni.gameObject.name == "dead")
            {
                continue;
            }

            if (curAni.gameObject.name.IndexOf("Vice") != -1)
            {
                continue;
            }
                        
            float localRotationY = transform.localRotation.eulerAngles.y;
            curAni.transform.parent.localEulerAngles = new Vector3(0, -localRotationY, 0);


            if (_motor.bIsSoldier)
            {
                curAni.Play(Common.GetShortAnimName("attack", _motor.faceDirection));
            }
            else
            {
                bool isPlayer = (gameObject.tag == "Player");
                if (isPlayer)
                {
                    curAni.Play(Common.GetLongAnimName("shoot", _motor.faceDirection));
                }
                else
                {
                    AnimatorStateInfo si = curAni.GetCurrentAnimatorStateInfo(0); 
                    // 比赛模式下敌方坦克会被冻结,动画参数至少延迟1帧(已经处于Shoot状态不再执行SetTrigger,可能是由于长按结束后再次点击引起的触发状态卡住)
                    if (!si.IsTag("Shoot"))
                    {
                        curAni.SetTrigger("Shoot");
                    }
                }

                break;
            }
            
        }
    }

    /// <summary>
    /// True only for the local tank tagged "Player"; the setter ignores any value.
    /// </summary>
    public bool isLocalPlayer {
        private set { }
        get {
            return isLocalTank && tag == "Player";
        }
    }

}
