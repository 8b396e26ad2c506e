/*
 * Runs a boss that, after an entry pause, cycles through a main-gun volley, an all-direction
 * barrage and a laser sweep, and becomes enraged below a set share of its health. Start, itself a
 * coroutine, loads attributes, hides the boss HP bar for two seconds, arms every weapon unit and
 * then starts CheckHpChange and BossAI. CheckHpChange polls health every 0.3 seconds: first for
 * the rage threshold, which speeds up the movement component, drops buffs and broadcasts
 * OnBossCrazy, then for zero health, which stops every coroutine and schedules GameOver. BossAI
 * pauses and resumes the shared IMoveControl around each attack, and MoveTo carries the laser
 * sweep. A player respawn message re-arms the weapons and retargets the movement.
 */
using UnityEngine;
using System.Collections;
using COMMON;

/// <summary>
/// BossTask2010108.cs
/// 大黑船dd9.
/// </summary>
public class BossTask2010108_new : MonoBehaviour
{
    /// <summary>
    /// boss 身上挂武器的对象
    /// </summary>
    [Tooltip("boss 身上挂武器的对象")]
    public Transform weaponZhuPao;
    /// <summary>
    /// Each mount is optional; BossAI skips any attack whose mount or expected component is
    /// missing.
    /// </summary>
    public Transform weaponJGL;
    public Transform weaponJGR;
    public Transform weapon8DPao;

    /// <summary>
    /// 剩余血量百分比触发boss狂暴状态,满血为1
    /// </summary>
    [Tooltip("剩余血量百分比触发boss狂暴状态,满血为1")]
    public float hpBossCrazy = 0.3f;

    /// <summary>
    /// 狂暴状态的特效
    /// </summary>
    [Tooltip("狂暴状态的特效")]
    public GameObject crazyEffect;
    /// <summary>
    /// 受伤后闪烁的颜色
    /// </summary>
    [Tooltip("受伤后闪烁的颜色")]
    public Color HurtColor;

    /// <summary>
    /// 被打爆之后多少秒才消失掉
    /// </summary>
    [Tooltip("被打爆之后多少秒才消失掉")]
    public float DestroyDelay = 1.2f;

    /// <summary>
    /// 狂暴丢哪些buff
    /// </summary>
    [Tooltip("狂暴丢哪些buff")]
    public int[] DropBuffers;

    /// <summary>
    /// boss 掉落buff随机半径
    /// </summary>
    [Tooltip("boss 掉落buff随机半径")]
    public float buffDropRadius = 5;

    /// <summary>
    /// hpCur is refreshed by CheckHpChange; hpTotal is read once from iMaxLife in Start.
    /// </summary>
    private int hpCur;
    private int hpTotal;
    private int curFireCount = 0;

    /// <summary>
    /// Two phases in order: the rage phase ends after triggering BossCrazy once, and only then is
    /// death checked.
    /// </summary>
    IEnumerator CheckHpChange(float interval)
    {
        TankBase tankBase = GetComponent<TankBase>();
        //检测狂暴
        while (true)
        {
            hpCur = tankBase.AttrList[cs.BASE_ATTR_TYPE.ATTR_TANK_CURHP];
            // With hpTotal 1000 and hpBossCrazy 0.3, rage starts at the first check where hpCur is
            // 299 or lower.
            if ((float)hpCur / (float)hpTotal < hpBossCrazy)
            {
                BossCrazy();
                break;
            }

            yield return new WaitForSeconds(interval);
        }
        //检测死亡
        while (true)
        {
            hpCur = tankBase.AttrList[cs.BASE_ATTR_TYPE.ATTR_TANK_CURHP];
            // Health is an int, so this means hpCur is zero or negative.
            if ((float)hpCur <= 0.001f)
            {
                // This stops BossAI and this coroutine, but Invoke is scheduled apart from
                // coroutines and the code up to the next yield still runs, so GameOver fires 1.6
                // seconds later.
                StopAllCoroutines();

                float waittime = 1.6f;
                Invoke("GameOver", waittime);
                break;
            }

            yield return new WaitForSeconds(interval);
        }
    }

    private void BossCrazy()
    {
        //狂暴了
        if (crazyEffect != null)
        {
            crazyEffect.SetActive(true);
        }

        // Only the movement component's _speed is doubled; weapon timings are unchanged.
        Scripts.Scripts.BossStage.MoveToSinglePlayerByAxis move = GetComponent<Scripts.Scripts.BossStage.MoveToSinglePlayerByAxis>();
        if (move != null)
        {
            move._speed *= 2;
        }
        DropBuffer();
        // Reaches this object and all its children; objects without an OnBossCrazy handler are
        // ignored.
        BroadcastMessage("OnBossCrazy", null, SendMessageOptions.DontRequireReceiver);
    }

    private void DropBuffer()
    {
        // Without map data no buffs are dropped.
        MapData map = MapHelper.GetMapData();
        if (map == null)
        {
            return;
        }
        for (int i = 0; i < DropBuffers.Length; ++i)
        {
            int buffid = DropBuffers[i];
            Vector3 createPos = Vector3.zero;
            // Each buff gets its own drop position; the radius is truncated, so 5.9 becomes 5.
            createPos = map.GetDropPos(transform.position, true, (int)buffDropRadius);
            LevelRoot.GetSystem<BuffManager>().DropBuff(buffid, 1, createPos, 0.3f, 0, 0);
        }
    }

    IEnumerator Start()
    {
        //init attr from prefab.         
        if (!PointsSystem.instance.IsInEndlessTower())
        {
            TankBase[] tbs = GetComponentsInChildren<TankBase>();
            foreach (TankBase tb in tbs)
            {
                tb.InitTankAttrFromPrefab();
            }
        }
        TankBase tankBase = GetComponent<TankBase>();
        // Read after the attribute load so the total matches the prefab's values.
        hpTotal = tankBase.iMaxLife;

        if (crazyEffect)
        {
            crazyEffect.SetActive(false);
        }
        else
        {
            Debug.LogWarning("invalid reference to boss9003 crazy effect.");
        }

        // Removed again in OnDestroy.
        Messenger.AddListener<GameObject>("CreatePlayerTank", OnPlayerReBorn);

        //关闭hp
        GameObject hpObj = GameObject.Find("BossHP");
        // The reference is kept so the bar can be shown again after the entry wait, since
        // GameObject.Find returns only active objects.
        if (hpObj != null)
        {
            hpObj.SetActive(false);
        }

        //等待boss进入
        yield return new WaitForSeconds(2.0f);
        //开启hp
        if (hpObj != null)
        {
            hpObj.SetActive(true);
        }

        InitWeapon();

        yield return new WaitForSeconds(1.0f);
        // Health checks begin three seconds after spawn, two for entry plus one more.
        StartCoroutine(CheckHpChange(0.3f));

        //ai move&weapon
        StartCoroutine(BossAI());
        yield break;
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<GameObject>("CreatePlayerTank", OnPlayerReBorn);
    }

    private void GameOver()
    {
        // In the endless tower the boss is just removed; otherwise GameManager runs GameOverWin
        // after one second.
        if (PointsSystem.instance.IsInEndlessTower())
        {
            Destroy(gameObject);
            return;
        }
        if (GameManager.instance != null)
            GameManager.instance.Invoke("GameOverWin", 1);
    }

    private bool InitWeapon()
    {
        // The target is whatever object named "Player" is active, or null when there is none.
        GameObject player = GameObject.Find("Player");
        // Passing true includes inactive children, so every BaseWeaponUnit in the hierarchy is
        // enabled.
        Component[] weapons = GetComponentsInChildren(typeof(BaseWeaponUnit),true);
        foreach (Component child in weapons)
        {
            BaseWeaponUnit weapon = child as BaseWeaponUnit;
            if (weapon)
            {
                weapon.target = player;
                weapon.enabled = true;
            }
        }
        return true;
    }

    private IEnumerator BossAI()
    {
        // One movement controller, from this object or a child, is paused and resumed by every
        // attack below.
        IMoveControl movecontrol = GetComponentInChildren(typeof(IMoveControl)) as IMoveControl;

        WeaponUnit zhupao = null;
        WeaponUnit jgl = null;
        WeaponUnit jgr = null;
        UbhShotCtrl d8pao = null;
        HellWeaponUnit d8pao1 = null;

        if (weaponZhuPao)
        {
            // Looked up through the interface and cast, so a component that is not a WeaponUnit
            // leaves the variable null and skips that attack.
            zhupao = weaponZhuPao.GetComponent(typeof(IWeaponUnit)) as WeaponUnit;
        }
        if (weaponJGL)
        {
            jgl = weaponJGL.GetComponent(typeof(IWeaponUnit)) as WeaponUnit;
        }
        if (weaponJGR)
        {
            jgr = weaponJGR.GetComponent(typeof(IWeaponUnit)) as WeaponUnit;
        }
        if (weapon8DPao)
        {
            d8pao = weapon8DPao.GetComponent(typeof(UbhShotCtrl)) as UbhShotCtrl;
        }
        if (weapon8DPao)
        {
            // The barrage timing comes from this HellWeaponUnit, while the shots themselves come
            // from UbhShotCtrl.
            d8pao1 = weapon8DPao.GetComponent(typeof(HellWeaponUnit)) as HellWeaponUnit;
        }

        //立刻fire
        if (zhupao)
        {
            zhupao.controlFire = true;
        }
        if (jgl)
        {
            jgl.controlFire = true;
        }
        if (jgr)
        {
            jgr.controlFire = true;
        }

        // Main gun phase: the boss stops, fires, waits 1 second, fires again, waits 1 second,
        // moves again and waits attackInteval minus 1; with attackInteval 4 the phase takes 5
        // seconds.
        float stoptime = 1f;

        while (true)
        {
            if (zhupao)//主炮
            {

                movecontrol.stopMove = true;
                zhupao.MultiAttack();
                yield return new WaitForSeconds(stoptime);
                zhupao.MultiAttack();
                yield return new WaitForSeconds(stoptime);
                movecontrol.stopMove = false;
                yield return new WaitForSeconds(zhupao.weaponData.attackInteval - stoptime);
            }
            if (d8pao)//全向弹幕
            {
                movecontrol.stopMove = true;
                // Waits for the whole barrage coroutine to finish before movement resumes.
                yield return StartCoroutine(d8pao.ShotCoroutine());
                movecontrol.stopMove = false;
                yield return new WaitForSeconds(d8pao1.weaponData.attackInteval);
            }
            if (jgl && jgr)//激光
            {
                //1.左右移动
                movecontrol.stopMove = true;
                jgl.MultiAttack();
                jgr.MultiAttack();

                //1.1.移动到玩家位置附近
                GameObject player = GameObject.Find("Player");
                // With no player, movement resumes and the laser phase ends early for this cycle.
                if (player == null)
                {
                    //no player right now, try again next round.
                    movecontrol.stopMove = false;
                    yield return new WaitForSeconds(jgl.weaponData.attackInteval);
                    continue;
                }
                // Sweep points sit one unit either side of the player's x at the boss's own y and
                // z. Boss at x 0, player at x 3: the sign is +1, so the boss goes to 2, then 4.
                // Player at x -3: it goes to -2, then -4, near side first. Equal x gives sign 1.
                Vector3 range = new Vector3(1, 0, 0);
                Vector3 posPlayer = transform.position;
                posPlayer.x = player.transform.position.x;
                Vector3 left = posPlayer - Mathf.Sign(posPlayer.x - transform.position.x) * range;
                Vector3 right = posPlayer + Mathf.Sign(posPlayer.x - transform.position.x) * range;

                // Each leg finishes before the next begins, and speed is read from the movement
                // controller.
                yield return StartCoroutine(MoveTo(left, movecontrol.speed));
                yield return StartCoroutine(MoveTo(right, movecontrol.speed));

                movecontrol.stopMove = false;
                yield return new WaitForSeconds(jgl.weaponData.attackInteval);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Steps toward pos every 0.03 seconds until it is within 0.1 units, or gives up at once if the
    /// target would put the body past the map edge. The map is taken as centred on x 0 and Col
    /// wide: with Col 20 and a body 4 wide, any target x of 8 or more on a rightward move ends the
    /// move without moving.
    /// </summary>
    private IEnumerator MoveTo(Vector3 pos, float speed)
    {
        Vector3 velocity = Vector3.zero;
        float widthMap = COMMON.MapHelper.GetMapSize().Col;
        float widthBody = transform.GetComponent<BoxCollider>().size.x;
        while (true)
        {
            Vector3 dist = pos - transform.position;
            if (dist.sqrMagnitude < 0.01f)
            {
                break;
            }
            velocity = dist.normalized * speed;

            //超出边界停
            if (dist.x > 0)
            {
                if (transform.position.x + dist.x > pos.x)
                {
                    yield break;
                }
                if (transform.position.x + dist.x + widthBody / 2 >= widthMap / 2)
                {
                    yield break;
                }
            }
            if (dist.x < 0)
            {
                if (transform.position.x + dist.x < pos.x)
                {
                    yield break;
                }
                if (transform.position.x + dist.x - widthBody / 2 <= -widthMap / 2)
                {
                    yield break;
                }
            }
            Vector3 cur = transform.position;
            transform.position = cur + velocity * Time.deltaTime;
            yield return new WaitForSeconds(0.03f);
        }
    }

    /// <summary>
    /// 玩家重生，则boss移动、射击目标换成重生玩家.
    /// </summary>
    /// <param name="player"></param>
    protected virtual void OnPlayerReBorn(GameObject player)
    {
        // InitWeapon aims at the object found by name, not at the passed player; only this
        // object's own movement controller is retargeted.
        InitWeapon();
        IMoveControl boss = GetComponent(typeof(IMoveControl)) as IMoveControl;
        if (boss != null)
        {
            boss.target = player;
        }
    }
}
