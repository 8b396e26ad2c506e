using System.Collections.Generic;
using cs;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class WeaponTests
{
    // What a battle scene holds for these jobs: the game root (systems and tables from
    // Resources/Bin), "GameManager" with PointsSystem and GameManager, the pools, the cameras,
    // the HUD, the battlefield, and the "GameLogic Object" with PlayerTankCreate and BuffManager.
    private static void StartBattle()
    {
        EngineLoop.Reset();
        Scenes.Register();   // the host's prefabs (the shells, the blast range, ...)
        LevelRoot.Clear();
        Messenger.Cleanup();
        Input.Reset();
        PointsSystem.IsPvpPoint = false;
        new GameObject(CGameRoot.cRootName).AddComponent<CGameRoot>();
        CGameSafe.instance.InitGameSafe();
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<PointsSystem>();
        manager.AddComponent<GameManager>();
        AudioManager audio = manager.AddComponent<AudioManager>();
        audio.backgroundClip = new AudioClip[0];
        audio.dodgeBKClip = new ClipType[0];
        audio.dodgeParams = new Vector3[0];
        audio.playerShootClip = new[] { new AudioClip() };
        SpawnPool effects = PoolManager.Pools.Create("EffectCache");
        foreach (string name in new[] { "shouji", "Shell Hole" })
        {
            GameObject fx = new GameObject(name);
            fx.SetActive(false);
            effects.CreatePrefabPool(new PrefabPool(fx.transform));
        }
        PoolManager.Pools.Create("AmmoObjCache");
        PoolManager.Pools.Create("UIResCache");
        Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
        cam.tag = "MainCamera";
        cam.orthographicSize = 10;
        GameObject uiCamera = new GameObject("Camera");
        uiCamera.layer = Scenes.GuiLayer;
        uiCamera.AddComponent<Camera>();
        uiCamera.AddComponent<UICamera>();
        // The battle HUD, for the player's HP bar; its Start (which injects the battle logic) is
        // not these jobs'.
        new GameObject("Panel - Battle").AddComponent<BattleGUIControl>().enabled = false;
        new GameObject("BattleFieldControl").AddComponent<BattleFieldControl>();
        GameObject logic = new GameObject("GameLogic Object");
        logic.AddComponent<PlayerTankCreate>();
        logic.AddComponent<BuffManager>();
    }

    private static AttrData Attrs(int atk, int def, int hp)
    {
        AttrData a = new AttrData();
        a[BASE_ATTR_TYPE.ATTR_TANK_ATK] = atk;
        a[BASE_ATTR_TYPE.ATTR_TANK_DEFEND] = def;
        a[BASE_ATTR_TYPE.ATTR_TANK_HIT_RATE] = 10000;
        a[BASE_ATTR_TYPE.ATTR_TANK_MIN_DAMAGE_RATIO] = 1000;
        a[BASE_ATTR_TYPE.ATTR_TANK_MAX_DAMAGE_RATIO] = 1000;
        a[BASE_ATTR_TYPE.ATTR_TANK_MAXHP] = hp;
        a[BASE_ATTR_TYPE.ATTR_TANK_CURHP] = hp;
        return a;
    }

    // A tank as the tank prefabs are built: body, scripts, its model and the fire point under "FirePoints".
    private static GameObject Tank(string tag, Vector3 pos, AttrData attrs)
    {
        GameObject go = Body(tag);
        go.transform.position = pos;
        TankBase tank = go.GetComponent<TankBase>();
        tank.InitTankAttrFromTable(ResCtrlSystem.instance.resTank.GetRecord(2001));
        tank.iTankType = tag == "Player" ? 0 : (int)conf.TankType.TANK_TYPE_NORMAL;
        tank.AttrList = attrs;
        tank.iDefense = attrs[BASE_ATTR_TYPE.ATTR_TANK_DEFEND];
        go.SetActive(true);
        if (tag == "Player")
        {
            PlayerTankCreate.instance.SelfTank = go;
        }
        return go;
    }

    // Built inactive, so that it wakes whole, as a prefab's copy does.
    private static GameObject Body(string tag)
    {
        GameObject go = new GameObject(tag == "Player" ? "Player" : "EnemyTank");
        go.SetActive(false);
        go.tag = tag;
        go.AddComponent<Rigidbody>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<TankBase>();
        go.AddComponent<TankMotor>();
        go.AddComponent<TankAction>();
        go.AddComponent<Health>();
        GameObject model = new GameObject("model");
        model.transform.parent = go.transform;
        GameObject art = new GameObject("tank2001");    // the table's model, with its animator
        art.transform.parent = model.transform;
        art.AddComponent<Animator>();
        GameObject points = new GameObject("FirePoints");
        points.transform.parent = go.transform;
        points.transform.localPosition = Vector3.zero;
        GameObject point = new GameObject("firepoint0");
        point.transform.parent = points.transform;
        point.transform.localPosition = Vector3.zero;
        point.AddComponent<FirePoint>();
        return go;
    }

    // A skill button as the battle HUD holds it, set up for one skill as SkillUIControl does.
    private static SkillBtn SkillButton(int skill)
    {
        GameObject go = new GameObject("Skill");
        go.SetActive(false);
        go.AddComponent<UIImageButton>();
        SkillBtn btn = go.AddComponent<SkillBtn>();
        btn.m_Progress = new GameObject("Progress").AddComponent<UISprite>();
        btn.m_Background = new GameObject("Background").AddComponent<UISprite>();
        btn.m_Time = new GameObject("Time").AddComponent<UILabel>();
        go.SetActive(true);
        btn.OnInit(skill);
        return btn;
    }

    private static int Hp(GameObject tank) => tank.GetComponent<TankBase>().AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP];

    // The fire button (ShootControl.OnShoot) makes the player's tank fire weapon 1001: one shell
    // under "_FireRoot" flying along the barrel at the table's speed, carrying the tank's and the
    // weapon's attributes; a second press inside the 500 ms cooldown fires nothing, one after it fires.
    [Fact]
    public void FireButtonShootsAShellAlongTheBarrelAndWaitsOutTheCooldown()
    {
        StartBattle();
        GameObject player = Tank("Player", Vector3.zero, Attrs(100, 0, 100));
        ShootControl fire = new GameObject("Fire UI").AddComponent<ShootControl>();
        EngineLoop.Run(1);

        fire.OnShoot();
        fire.OnReleaseMouse();
        EngineLoop.Run(1);

        Transform shells = BattleFieldControl.FIRE_ROOT;
        Assert.Equal(1, shells.childCount);
        Transform shell = shells.GetChild(0);
        Assert.Equal(new Vector3(0, 0, 12), shell.GetComponent<Rigidbody>().velocity);
        Hit hit = shell.GetComponent<Hit>();
        Assert.False(hit.isEnemy);
        Assert.Same(player, hit.owner);
        Assert.Equal(1001, hit.ammoAttrRef[BASE_ATTR_TYPE.ATTR_AMMO_ID]);
        Assert.Equal(100, hit.tankAttrRef[BASE_ATTR_TYPE.ATTR_TANK_ATK]);

        EngineLoop.Run(3);      // 0.1 s later: still cooling down
        fire.OnShoot();
        fire.OnReleaseMouse();
        EngineLoop.Run(1);
        Assert.Equal(1, shells.childCount);

        EngineLoop.Run(15);     // past 0.5 s
        fire.OnShoot();
        fire.OnReleaseMouse();
        EngineLoop.Run(1);
        Assert.Equal(2, shells.childCount);
    }

    // Buff 504 (attack speed +50%) halves weapon 1001's 500 ms cooldown: a second shot 0.3 s
    // after the first now goes out.
    [Fact]
    public void AttackSpeedBuffShortensTheCooldown()
    {
        StartBattle();
        GameObject player = Tank("Player", Vector3.zero, Attrs(100, 0, 100));
        player.AddComponent<BuffOnTank>();
        EngineLoop.Run(1);
        player.GetComponent<BuffOnTank>().PickUpBuff(504, 1);
        TankAction action = player.GetComponent<TankAction>();

        action.TryShoot();
        EngineLoop.Run(9);      // 0.3 s
        action.TryShoot();
        EngineLoop.Run(1);

        Assert.Equal(2, BattleFieldControl.FIRE_ROOT.childCount);
    }

    // KeyControl: holding D turns the player's tank to the right and drives it at its motor's
    // speed; letting go stops it.
    [Fact]
    public void KeyboardTurnsAndDrivesTheTankThenStopsIt()
    {
        StartBattle();
        GameObject player = Tank("Player", Vector3.zero, Attrs(100, 0, 100));
        player.AddComponent<KeyControl>();
        EngineLoop.Run(1);

        Input.SetKey(KeyCode.D, true);
        EngineLoop.Run(3);

        Assert.True(player.transform.forward == Vector3.right);
        Assert.Equal(new Vector3(5, 0, 0), player.GetComponent<Rigidbody>().velocity);

        Input.SetKey(KeyCode.D, false);
        EngineLoop.Run(3);
        Assert.Equal(Vector3.zero, player.GetComponent<Rigidbody>().velocity);
        Input.Reset();
    }

    // The virtual joystick (JoyStickMove, its stick round (150, 150)): a finger dragged to the right
    // of it turns the player's tank right and drives it; lifting the finger stops it.
    [Fact]
    public void JoystickDragTurnsAndDrivesTheTankThenStopsIt()
    {
        StartBattle();
        GameObject player = Tank("Player", Vector3.zero, Attrs(100, 0, 100));
        GameObject hud = new GameObject("JoyStickMove");
        hud.SetActive(false);
        JoyStickMove stick = hud.AddComponent<JoyStickMove>();
        stick.m_StickBK = new GameObject("StickBK");
        stick.m_StickPole = new GameObject("StickPole");
        stick.m_BtnUp = new GameObject("Up");
        stick.m_BtnDown = new GameObject("Down");
        stick.m_BtnLeft = new GameObject("Left");
        stick.m_BtnRight = new GameObject("Right");
        stick.FixStickPos = new Vector3(150, 150, 0);
        stick.FStickClickRd = 200;
        hud.SetActive(true);
        EngineLoop.Run(1);

        Input.SetTouches(new Touch { position = new Vector2(260, 160) });
        EngineLoop.Run(3);

        Assert.True(player.transform.forward == Vector3.right);
        Assert.Equal(new Vector3(5, 0, 0), player.GetComponent<Rigidbody>().velocity);

        Input.SetTouches();
        EngineLoop.Run(3);
        Assert.Equal(Vector3.zero, player.GetComponent<Rigidbody>().velocity);
        Input.Reset();
    }

    // An enemy shell kills the player's tank: PlayerTankCreate lets it go (no SelfTank). A revive
    // (ReviveTank(1), as the revive dialog asks) builds a new tank where the old one died, 2 s
    // later, carrying the revive buff 15 (invincible).
    [Fact]
    public void KilledPlayerTankIsRevivedWhereItDiedWithTheReviveBuff()
    {
        StartBattle();
        PlayerTankCreate.instance.InitPos(2010101);
        GameObject player = Tank("Player", new Vector3(2, 0, -3), Attrs(0, 0, 50));
        EngineLoop.Run(1);

        Hit shell = new GameObject("Ammo").AddComponent<Hit>();
        shell.isEnemy = true;
        shell.tankAttrRef = Attrs(1000, 0, 1);
        shell.ammoAttrRef = new WeaponMode(2001).ammoAttr;
        shell.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.Null(PlayerTankCreate.instance.SelfTank);

        PlayerTankCreate.instance.ReviveTank(1);
        EngineLoop.Run(66);     // 2.2 s

        GameObject revived = PlayerTankCreate.instance.SelfTank;
        Assert.NotNull(revived);
        Assert.True(revived.activeSelf);
        Assert.Equal(new Vector3(2, 0, -3), revived.transform.position);
        Assert.True(revived.GetComponent<BuffOnTank>().CheckBuffType(conf.BuffType.BUFF_TYPE_GOD));
    }

    // A player shell (weapon type 1) meets an enemy shell (type 2): weaponwipe says type 1 is not
    // wiped by type 2, and nothing spares type 2, so only the enemy's shell is removed.
    [Fact]
    public void ShellsThatMeetAreWipedAsTheWipeTableSays()
    {
        StartBattle();
        Hit mine = new GameObject("Ammo").AddComponent<Hit>();
        mine.ammoAttrRef = new WeaponMode(1001).ammoAttr;
        GameObject theirs = new GameObject("Ammo");
        theirs.tag = "Ammo";
        SphereCollider theirBody = theirs.AddComponent<SphereCollider>();
        theirBody.isTrigger = true;
        Hit their = theirs.AddComponent<Hit>();
        their.isEnemy = true;
        their.ammoAttrRef = new WeaponMode(2001).ammoAttr;
        EngineLoop.Run(1);

        mine.SendMessage("OnTriggerEnter", theirBody);
        EngineLoop.Run(1);

        Assert.True(theirs == null);
        Assert.True(mine != null);
        Assert.NotNull(mine.ammoAttrRef);
    }

    // Weapon 1101 carries explosion 1 (a blast of range 2 at half damage). Its shell hits one
    // enemy for the full 100 - 20 and a second enemy inside the blast range for half of that.
    [Fact]
    public void ExplodingShellHurtsTheTargetAndHalfAsMuchAroundIt()
    {
        StartBattle();
        GameObject player = Tank("Player", Vector3.zero, Attrs(100, 0, 100));
        GameObject target = Tank("Enemy", new Vector3(0, 0, 4), Attrs(0, 20, 200));
        GameObject near = Tank("Enemy", new Vector3(1, 0, 4), Attrs(0, 20, 200));
        EngineLoop.Run(1);

        player.GetComponent<TankAction>().weaponModeID = 1101;
        player.GetComponent<TankAction>().TryShoot();
        EngineLoop.Run(1);
        Transform shell = BattleFieldControl.FIRE_ROOT.GetChild(0);
        Transform blast = shell.Find("ExplosionRange");
        Assert.Equal(new Vector3(4, 1, 1), blast.GetComponents<BoxCollider>()[0].size);
        blast.SendMessage("OnTriggerEnter", near.GetComponent<Collider>());
        shell.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());

        Assert.Equal(120, Hp(target));
        Assert.Equal(160, Hp(near));
    }

    // An enemy whose drop solution (buff_loot 1: always buff 503) was rolled at its creation dies:
    // the buff's pick-up falls at the player's tank.
    [Fact]
    public void KilledEnemyDropsItsBuffAtThePlayersTank()
    {
        StartBattle();
        GameObject player = Tank("Player", new Vector3(3, 0, -2), Attrs(100, 0, 200));
        GameObject enemy = Tank("Enemy", new Vector3(0, 0, 4), Attrs(0, 0, 10));
        enemy.AddComponent<DropAfterTankDied>().InitializeDrops(1);
        EngineLoop.Run(1);

        enemy.GetComponent<Health>().Hurt((Harm)50);
        EngineLoop.Run(1);

        Assert.Equal(1, BattleFieldControl.DROP_ROOT.childCount);
        Transform drop = BattleFieldControl.DROP_ROOT.GetChild(0);
        Assert.Equal("Buff_503", drop.name);
        Assert.Equal(player.transform.position, drop.position);
    }

    // Health.Hurt: a shield (the buff max-HP value) takes the blow first and only the excess
    // reaches the HP; once spent, blows go to the HP.
    [Fact]
    public void ShieldAbsorbsDamageBeforeHp()
    {
        StartBattle();
        GameObject enemy = Tank("Enemy", Vector3.zero, Attrs(0, 0, 200));
        TankBase tank = enemy.GetComponent<TankBase>();
        tank.m_buffAttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP] = 30;
        EngineLoop.Run(1);

        enemy.GetComponent<Health>().Hurt((Harm)50);
        Assert.Equal(180, Hp(enemy));
        Assert.Equal(0, tank.m_buffAttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP]);

        enemy.GetComponent<Health>().Hurt((Harm)20);
        Assert.Equal(160, Hp(enemy));
    }

    // Clicking the button of skill 2 drops a bomb: 1 s later the enemies in the 6 x 6 area round
    // the player's tank take 100 less their defence 20, one outside it nothing. The button shows
    // its 10 s cooldown and ignores clicks meanwhile.
    [Fact]
    public void SkillButtonBombsTheEnemiesInItsAreaThenCoolsDown()
    {
        StartBattle();
        Tank("Player", Vector3.zero, Attrs(100, 0, 100));
        GameObject near = Tank("Enemy", new Vector3(2, 0, 2), Attrs(0, 20, 200));
        GameObject far = Tank("Enemy", new Vector3(8, 0, 0), Attrs(0, 20, 200));
        SkillBtn button = SkillButton(2);
        EngineLoop.Run(1);

        button.SendMessage("OnClick");
        EngineLoop.Run(15);     // 0.5 s
        Assert.Equal(200, Hp(near));
        EngineLoop.Run(18);     // 1.1 s
        Assert.Equal(120, Hp(near));
        Assert.Equal(200, Hp(far));
        Assert.Equal("9", button.m_Time.text);

        button.SendMessage("OnClick");
        EngineLoop.Run(33);
        Assert.Equal(120, Hp(near));
    }

    // Skill 3 is meant for the player's own side: 1 s after the click every tank of the player
    // (PlayerTankCreate's list, filled as the tank is spawned) carries buff 503 (invincible).
    [Fact]
    public void OwnSideSkillBuffsThePlayersTanks()
    {
        StartBattle();
        GameObject player = Tank("Player", Vector3.zero, Attrs(0, 0, 200));
        // What CreatePlayerTank does as it builds the tank (BattleTests spawns one for real).
        var players = (List<GameObject>)typeof(PlayerTankCreate)
            .GetField("_playerData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .GetValue(PlayerTankCreate.instance);
        players.Add(player);
        SkillBtn button = SkillButton(3);
        EngineLoop.Run(1);

        button.SendMessage("OnClick");
        EngineLoop.Run(33);

        Assert.True(player.GetComponent<BuffOnTank>().CheckBuffType(conf.BuffType.BUFF_TYPE_GOD));
    }

    // A self-destruct tank (self_explosion 1, locked on "Player" by tank_target_lock 3001) comes
    // within 2 of the player's tank and blows up: the player's tank and an enemy beside it, both
    // within 3, take 150 less their defence 20; an enemy farther off nothing; the bomber dies.
    [Fact]
    public void SelfDestructTankBlowsUpNearThePlayer()
    {
        StartBattle();
        GameObject player = Tank("Player", Vector3.zero, Attrs(0, 20, 200));
        GameObject bomber = Tank("Enemy", new Vector3(0, 0, 2.5f), Attrs(0, 0, 100));
        GameObject near = Tank("Enemy", new Vector3(1, 0, 3), Attrs(0, 20, 200));
        GameObject far = Tank("Enemy", new Vector3(8, 0, 2.5f), Attrs(0, 20, 200));
        var dead = new List<GameObject>();
        Messenger.AddListener<GameObject>("OnTankDie", dead.Add);
        ResCtrlSystem res = ResCtrlSystem.instance;
        bomber.AddComponent<SelfExplosion>().InitLockTarget(res.resSelfExplosion.GetRecord(1), res.resTankTargetLock.GetRecord(3001));

        EngineLoop.Run(6);

        Assert.Equal(70, Hp(player));
        Assert.Equal(70, Hp(near));
        Assert.Equal(200, Hp(far));
        Assert.Equal(new[] { bomber }, dead);
    }

    // A boss's weapon unit (weapon 2001, bursts of 2 shots 0.5 s apart every 1 s), switched on
    // with the player's tank as its target as the boss tasks do: enemy shells fly at the player
    // at the weapon's speed, one after the other.
    [Fact]
    public void BossWeaponUnitFiresBurstsAtItsTarget()
    {
        StartBattle();
        GameObject player = Tank("Player", Vector3.zero, Attrs(0, 0, 100));
        GameObject boss = Body("Enemy");
        boss.transform.position = new Vector3(0, 0, 6);
        BaseWeaponUnit unit = boss.AddComponent<BaseWeaponUnit>();
        unit.weaponData = new WeaponData { weaponId = 2001, attackInteval = 1, fireRepeat = 2, fireRepeatInterval = 0.5f };
        unit.firePosObject = boss;
        boss.SetActive(true);
        EngineLoop.Run(1);

        unit.target = player;
        unit.enabled = true;
        EngineLoop.Run(39);     // 1.3 s
        Assert.Equal(0, BattleFieldControl.FIRE_ROOT.childCount);

        EngineLoop.Run(15);     // 1.8 s
        Assert.Equal(1, BattleFieldControl.FIRE_ROOT.childCount);
        Transform shell = BattleFieldControl.FIRE_ROOT.GetChild(0);
        Assert.Equal(new Vector3(0, 0, -8), shell.GetComponent<Rigidbody>().velocity);
        Assert.True(shell.GetComponent<Hit>().isEnemy);

        EngineLoop.Run(15);     // 2.3 s
        Assert.Equal(2, BattleFieldControl.FIRE_ROOT.childCount);
    }

    // A map turret (AutoShootGun facing down: range 10, a 25 degree cone) keeps quiet while the
    // player's tank is beside it; with the tank below it, it warns, then fires weapon 2001's
    // shells down.
    [Fact]
    public void TurretFiresOnceThePlayerIsInItsCone()
    {
        StartBattle();
        GameObject player = Tank("Player", new Vector3(6, 0, 0), Attrs(0, 0, 100));
        GameObject turret = new GameObject("Turret");
        turret.SetActive(false);
        turret.transform.position = new Vector3(0, 0, 6);
        turret.AddComponent<TankBase>();
        AutoShootGun gun = turret.AddComponent<AutoShootGun>();
        gun.m_WeaponID = 2001;
        gun.m_AnimatorController = turret.AddComponent<Animator>();
        GameObject points = new GameObject("FirePoints");
        points.transform.parent = turret.transform;
        points.transform.localPosition = Vector3.zero;
        GameObject point = new GameObject("firepoint0");
        point.transform.parent = points.transform;
        point.transform.localPosition = Vector3.zero;
        point.transform.rotation = Quaternion.LookRotation(Vector3.back);
        point.AddComponent<FirePoint>();
        turret.SetActive(true);

        EngineLoop.Run(60);
        Assert.Equal(0, BattleFieldControl.FIRE_ROOT.childCount);

        player.transform.position = Vector3.zero;
        EngineLoop.Run(150);    // warnings and firing spells, shots 1.5 s apart (the weapon's cooldown)
        Assert.NotEqual(0, BattleFieldControl.FIRE_ROOT.childCount);
        Assert.True(BattleFieldControl.FIRE_ROOT.GetChild(0).GetComponent<Rigidbody>().velocity == new Vector3(0, 0, -8));
    }

    // From the login scene into a stage on the host's map: the server's login reply (a player
    // past the guide's battles with tank 1001, 100 diamonds, these bombs (item 104) in the bag and,
    // when asked, soldiers 7001 and 7002 on its escort seats, 7002 with its skill 70021 at level 1),
    // the task list and the stage's BEGIN reply; then 2.5 s: the player's tank is built, the HUD
    // shown, the first enemies out. Returns the HUD's skill panel.
    private static SkillUIControl EnterStage(int stage, int bombs, bool escorts = false)
    {
        Server.Connect();

        CSSvrPkgBody login = Server.LoginPastGuide();
        login.stLogin.stRoleData.iDiamond = 100;
        login.stLogin.stBag.wItemNum = 1;
        login.stLogin.stBag.astItemList[0].iID = 104;
        login.stLogin.stBag.astItemList[0].wNum = (ushort)bombs;
        TankRoleListDataDB tanks = login.stLogin.stTankRoleList;
        tanks.iSelFightTankRoleID = 1001;
        tanks.wTankNum = 1;
        TankRoleDB tank = tanks.astTankList[0];
        tank.iID = 1001;
        tank.nLevel = 1;
        tank.chRank = 1;
        tank.chStar = 1;
        if (escorts)
        {
            tank.bRaiderNum = 2;
            for (int i = 0; i < 2; i++)
            {
                RaiderDB soldier = tank.astRaiderList[i];
                soldier.iID = 7001 + i;
                soldier.chRaiderRole = (sbyte)(4 + i);
                soldier.nLevel = 1;
                soldier.chRank = 1;
                soldier.chStar = 1;
            }
            tank.astRaiderList[1].bSkillNum = 1;
            tank.astRaiderList[1].astSkill[0].iID = 70021;
            tank.astRaiderList[1].astSkill[0].nLevel = 1;
        }
        Server.Reply(CS_CMD_TYPE.CS_CMD_LOGIN, login);
        EngineLoop.Run(100);

        CSSvrPkgBody tasks = Server.Body(CS_CMD_TYPE.CS_CMD_TASK);
        tasks.stTask.chOperation = (sbyte)TASK_CMD_GROUP.TASK_CMD_GET_LIST;
        tasks.stTask.stData.construct((long)TASK_CMD_GROUP.TASK_CMD_GET_LIST);
        Server.Reply(CS_CMD_TYPE.CS_CMD_TASK, tasks);
        PointsSystem.instance.SendEnterStageMsgByStageID(stage);
        Server.Begin(stage);
        EngineLoop.Run(78);
        return GameObject.Find("UI Root/Camera/Panel - Battle/BattleGUI/Anchor - Bottom Right/SkillButtons").GetComponent<SkillUIControl>();
    }

    // The enemies out on the field.
    private static List<GameObject> Enemies() => new List<GameObject>(System.Linq.Enumerable.Where(EnemyTankCreate.instance.Enemies, t => t != null && t.activeSelf));

    // The bomb button (skill 1, item 104) with 2 bombs in the bag: 1 s after the click the enemy
    // within its 6 x 6 area round the player's tank is blown up, one farther off is not; one bomb
    // is spent and the 10 s cool-down runs, and a click meanwhile does nothing.
    [Fact]
    public void BombButtonSpendsABombHurtsTheEnemiesInRangeThenCoolsDown()
    {
        SkillBtn bomb = EnterStage(2010101, 2).m_SkillBtnsTank[0].GetComponent<SkillBtn>();
        Assert.True(bomb.gameObject.activeInHierarchy);
        Assert.Equal("2", bomb.m_SkillItemCount.GetComponentInChildren<UILabel>().text);
        Vector3 at = PlayerTankCreate.instance.SelfTank.transform.position;
        List<GameObject> enemies = Enemies();
        enemies[0].transform.position = at + new Vector3(2, 0, 2);
        enemies[1].transform.position = at + new Vector3(8, 0, 0);
        int farHp = Hp(enemies[1]);

        bomb.gameObject.SendMessage("OnClick");
        EngineLoop.Run(33);     // 1.1 s
        Assert.True(enemies[0] == null);
        Assert.Equal(farHp, Hp(enemies[1]));
        Assert.Equal("1", bomb.m_SkillItemCount.GetComponentInChildren<UILabel>().text);
        Assert.Equal(1, PointsSystem.instance.GetBattleUseItem(104));
        Assert.Equal("9", bomb.m_Time.text);

        enemies[1].transform.position = at + new Vector3(2, 0, 2);
        bomb.gameObject.SendMessage("OnClick");
        EngineLoop.Run(33);
        Assert.Equal(farHp, Hp(enemies[1]));
        Assert.Equal(1, PointsSystem.instance.GetBattleUseItem(104));
    }

    // The bomb (skill 1, 300 damage) on two enemies in its area: defence 20 takes 280; defence 400,
    // above the bomb's damage, takes nothing, and the bomb record counts only the 280.
    [Fact]
    public void BombOnATankWhoseDefenceExceedsItsDamageLeavesTheBombTotalsAlone()
    {
        SkillBtn bomb = EnterStage(2010101, 1).m_SkillBtnsTank[0].GetComponent<SkillBtn>();
        Vector3 at = PlayerTankCreate.instance.SelfTank.transform.position;
        List<GameObject> enemies = Enemies();
        enemies[0].transform.position = at + new Vector3(2, 0, 2);
        enemies[0].GetComponent<TankBase>().iDefense = 20;
        enemies[1].transform.position = at + new Vector3(-2, 0, 2);
        enemies[1].GetComponent<TankBase>().iDefense = 400;
        int hp = Hp(enemies[1]);

        bomb.gameObject.SendMessage("OnClick");
        EngineLoop.Run(33);     // 1.1 s
        Assert.Equal(hp, Hp(enemies[1]));
        Assert.Equal(280, CGameSafe.instance.GetBomb().iUserItem1MaxDamage);
        Assert.Equal(280, CGameSafe.instance.GetBomb().iUserItem1TotalDamage);
    }

    // With no bomb left, the bomb button pauses the battle on the quick buy: one bomb for 20
    // diamonds (shop 99, slot 0); "buy one" asks the server for it.
    [Fact]
    public void BombButtonWithNoBombOpensTheQuickBuyWhichAsksTheShop()
    {
        SkillUIControl skills = EnterStage(2010101, 0);
        BuySingleItem buy = skills.SkillBuyDlg.GetComponent<BuySingleItem>();
        Assert.False(buy.gameObject.activeSelf);

        skills.m_SkillBtnsTank[0].SendMessage("OnClick");
        Assert.True(buy.gameObject.activeInHierarchy);
        Assert.True(GameManager.instance.m_bPaused);
        Assert.Equal("购买1个      20", buy.OnePrice.text);
        Assert.Equal("DiamondIcon", buy.OneMoneyType.spriteName);

        Apollo.ApolloLoopback.Sent.Clear();
        buy.transform.Find("BuyOne").gameObject.SendMessage("OnClick");
        CSShopBuyC req = Server.Sent().stBody.stShop.stData.stShopBuy;
        Assert.Equal(99, req.iShopID);
        Assert.Equal(0, req.bItemIndex);
        Assert.Equal(104, req.iItemID);
        Assert.Equal(1, req.iNum);
    }

    // In the endless tower soldier 7002's active skill 70021 gets the first escort button, on its
    // 10 s cool-down from the start; soldier 7001, with no active skill, gets none.
    [Fact]
    public void EscortSkillButtonShowsInTheTower()
    {
        SkillUIControl skills = EnterStage(7010101, 0, true);

        SkillBtn escort = skills.m_SkillBtnsEscort[0].GetComponent<SkillBtn>();
        Assert.True(escort.gameObject.activeInHierarchy);
        Assert.Equal("70021", escort.m_Background.spriteName);
        Assert.True(escort.m_Time.gameObject.activeSelf);
        Assert.False(skills.m_SkillBtnsEscort[1].activeSelf);
    }

    // In the endless tower the screens' bricks (map_object 2702, on screens 1 and 2) join the
    // tower's map objects as the scene loads; the bomb dropped beside screen 1's breaks it.
    [Fact]
    public void BombInTheTowerBreaksAScreensBrick()
    {
        SkillBtn bomb = EnterStage(7010101, 1).m_SkillBtnsTank[0].GetComponent<SkillBtn>();
        List<GameObject> bricks = EndlessFight.instance.mapObjectList;
        Assert.Equal(2, bricks.Count);
        GameObject brick = bricks[0];
        PlayerTankCreate.instance.SelfTank.transform.position = brick.transform.position + new Vector3(0, 0, -2);

        bomb.gameObject.SendMessage("OnClick");
        EngineLoop.Run(33);     // 1.1 s
        Assert.True(brick == null);
        Assert.Single(bricks);
    }

    // The kill-all pick-up (buff 2501) at the player's tank: the player drives over it and every
    // enemy out dies.
    [Fact]
    public void KillAllPickUpKillsEveryEnemy()
    {
        EnterStage(2010101, 0);
        GameObject player = PlayerTankCreate.instance.SelfTank;
        List<GameObject> enemies = Enemies();
        Assert.Equal(2, enemies.Count);

        LevelRoot.GetSystem<BuffManager>().DropBuffAfterTankDie(2501, player.transform.position);
        BattleFieldControl.DROP_ROOT.GetChild(0).SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        EngineLoop.Run(1);

        Assert.All(enemies, e => Assert.True(e == null));
    }

    // The freeze pick-up (buff 2502, 3 s) stops the enemies, which roam on (the host's "EnemyAI")
    // when it ends.
    [Fact]
    public void FreezePickUpStopsTheEnemiesUntilItEnds()
    {
        EnterStage(2010101, 0);
        GameObject player = PlayerTankCreate.instance.SelfTank;
        List<GameObject> enemies = Enemies();
        EngineLoop.Run(2);
        Assert.All(enemies, e => Assert.NotEqual(Vector3.zero, e.rigidbody.velocity));

        LevelRoot.GetSystem<BuffManager>().DropBuffAfterTankDie(2502, player.transform.position);
        BattleFieldControl.DROP_ROOT.GetChild(0).SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        EngineLoop.Run(75);     // 2.5 s
        Assert.All(enemies, e => Assert.Equal(Vector3.zero, e.rigidbody.velocity));

        EngineLoop.Run(30);     // past 3 s
        Assert.All(enemies, e => Assert.NotEqual(Vector3.zero, e.rigidbody.velocity));
    }

    // A buff's two effects as BuffOnTank.CreateBuffEffects sequences them (begin 1 s, then end 2 s,
    // from 0.75 s), their particles playing from the start: stopped during the first
    // (RemoveBuffEffect), the second still loads on time but does not play, and the sequence ends
    // on time.
    [Fact]
    public void StoppedEffectSequenceLoadsItsNextEffectWithoutPlayingIt()
    {
        StartBattle();
        foreach (string name in new[] { "BuffBegin", "BuffEnd" })
        {
            GameObject fx = new GameObject(name);
            fx.SetActive(false);
            fx.AddComponent<ParticleSystem>().Play(true);
            Resources.Register("Effect/Buff/" + name, fx);
        }
        EffectSequencer seq = new GameObject("Buff_1").AddComponent<EffectSequencer>();
        seq.Items = new[]
        {
            new EffectSequencer.EffectItem { PrefabEffect = "Effect/Buff/BuffBegin", Duration = 1f },
            new EffectSequencer.EffectItem { PrefabEffect = "Effect/Buff/BuffEnd", Duration = 2f },
        };
        EngineLoop.Run(15);     // 0.5 s

        seq.Stop();
        EngineLoop.Run(15);     // 1 s
        Assert.False(seq.transform.Find("BuffEnd").GetComponent<ParticleSystem>().isPlaying);
        EngineLoop.Run(60);     // 3 s
        Assert.True(seq == null);
    }
}
