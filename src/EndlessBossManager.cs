/*
 * Runs boss arrival and elite spawning under this object's transform. An EndlessBossBorn message
 * picks a boss child by model name, places it and starts Prepare. Prepare switches off the box
 * collider and waits in PrepareShowBossCo for the orthographic camera's top edge to come near. It
 * then shows the warning, activates the boss through ShowBoss and finally broadcasts
 * OnEndlessBossShown. _currentBoss links the birth handler, the coroutines, FindAliveBoss and
 * OnTankDie, which writes kill time and ammo statistics into the shared Boss record.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections;
using COMMON;

public class EndlessBossManager : MonoBehaviour
{
    /// <summary>
    /// Single live instance; Awake destroys any later copy and leaves the first one set here.
    /// </summary>
    public static EndlessBossManager instance = null;
    public GameObject Warning = null;
    public GameObject BossHPBar = null;
    /// <summary>
    /// Set on each boss birth and cleared by ShowBoss once attributes are applied, so a boss is
    /// initialised from the table only once.
    /// </summary>
    private conf.ResTank _currentBossConfig = null;
    /// <summary>
    /// The boss that is approaching or fighting; it is kept after death and replaced only by the
    /// next birth.
    /// </summary>
    private Transform _currentBoss = null;
    private SpawnPool _poolForTank = null;
    /// <summary>
    /// Statistics record fetched from CGameSafe; it stays null when that system or its boss record
    /// is missing, and that turns off all counting below.
    /// </summary>
    private Boss bossSafe = null;
    /// <summary>
    /// Time.time at the latest birth; OnTankDie subtracts it to get the seconds the boss survived.
    /// </summary>
    private float bossBornTime = 0;
    /// <summary>
    /// Ammo counts summed over every boss killed while this component lives; written to
    /// iEnemyBossAttackCount after each kill.
    /// </summary>
    private int totalBossAmmo = 0;

    private void Awake()
    {
        if (instance != null)
        {
            Debug.LogError("Duplicated EndlessBossManager instance!");
            Destroy(gameObject);
            return;
        }

        instance = this;
    }
	void Start ()
    {
        // Both handlers are removed again in OnDestroy.
        Messenger.AddListener<COMMON.EndlessBossBorn>("EndlessBossBorn", OnEndlessBossBorn);
        Messenger.AddListener<GameObject>("OnTankDie", OnTankDie);

        //set animation event listener
        AnimationMessager animMsg = Warning.GetComponent<AnimationMessager>();
        if(animMsg != null)
        {
            animMsg.EventListener = this.gameObject.transform;
        }

        //initialize warning effect
        if(Warning != null)
        {

            // The warning object is shown and hidden repeatedly, so its Destroyer is stopped here
            // to keep it from removing itself.
            Destroyer dest = Warning.GetComponent<Destroyer>();
            if(dest != null)
            {
                dest.CancelInvoke();
                dest.destroyOnAwake = false;
                dest.enabled = false;
            }
        }
        // Leaves _poolForTank null if no pool of that name exists; OnEliteNPCBorn then spawns
        // nothing for pooled types.
        PoolManager.Pools.TryGetValue("NPCTankCache", out _poolForTank);

        CGameSafe gameSafe = CGameRoot.GetGameSystem<CGameSafe>();
        if (gameSafe != null)
        {
           bossSafe = gameSafe.GetBoss();
           if (bossSafe != null)
           {
               // Clears the record's boss statistics for this run, so the count of bosses born
               // starts from zero.
               bossSafe.Reset();
               bossSafe.iBossCount = 0;
           }
        }
}

    private void OnEndlessBossBorn(COMMON.EndlessBossBorn bossBorn)
    {

        conf.ResTank tankConfig = bossBorn.resTank;
        string bossName = Common.ByteToString(tankConfig.szModelName);
        // Only bosses already placed as children of this object can appear; an unknown model name
        // ends the handler with nothing spawned.
        Transform transBossExpired = this.transform.FindChild(bossName);
        if(transBossExpired == null)
        {
            return;
        }

        // For these model names a fresh copy of the child is used and the original child is left
        // untouched for later births; other bosses reuse the child itself.
        if (bossName == "tank9006" || bossName == "tank9003" || bossName == "tank9007" || bossName == "tank9008" || bossName == "tank9009")
        {
            //this new instanciated boss will be visible since this scene has be loaded 
            Transform transBoss = Instantiate(transBossExpired) as Transform;
            transBossExpired = transBoss;
        }

        //set position and tankinfo
        bossBorn.bornPos.y = 0.0f;
        // Births always land on the ground plane, whatever height comes in.
        transBossExpired.position = bossBorn.bornPos;
        _currentBoss = transBossExpired;  //retain
        _currentBossConfig = tankConfig;

        // Starts the approach sequence; the statistics below are recorded at once, before the boss
        // is visible.
        StartCoroutine(Prepare());

        CGameSafe gameSafe = CGameRoot.GetGameSystem<CGameSafe>();
        if(gameSafe != null)
        {
            bossSafe = gameSafe.GetBoss();
            if (bossSafe != null)
            {
                bossSafe.iBossCount +=1;
                // bossBornTime is updated only when a statistics record exists, which matches
                // OnTankDie, the only reader of it.
                bossBornTime = Time.time;
          }
        }
    }

    /// <summary>
    /// 显示Boss前可能需要做的一些准备
    /// 例如背景烟尘等
    /// </summary>
    /// <returns></returns>
    IEnumerator Prepare()
    {

        // Layer 10 is held only while waiting for the reveal; the boss returns to layer 0 once
        // PrepareShowBossCo ends, whichever way it ends.
        _currentBoss.gameObject.layer = 10;
        Bounds bounds = new Bounds();
        bounds.size = new Vector3(1, 1, 1);
        bounds.center = _currentBoss.transform.position;
        BoxCollider bc = null;

        // Models whose object name contains 9004 take their bounds from a child capsule: the
        // centre in world space, and a size of 2r by 2r by height. Others take their size from the
        // root BoxCollider but keep the boss position as the centre, and that collider stays off
        // until the reveal finishes.
        if(_currentBoss.gameObject.name.IndexOf("9004") != -1)
        {
            CapsuleCollider cc = _currentBoss.GetComponentInChildren<CapsuleCollider>();
            if(cc != null)
            {
                bounds.center = cc.transform.TransformPoint(cc.center);
                bounds.size = new Vector3(cc.radius * 2.0f, cc.radius * 2.0f, cc.height);
            }
        }
        else
        {
            bc = _currentBoss.GetComponent<BoxCollider>();
            if (bc != null)
            {
                bounds.size = bc.size;
                bounds.extents = bc.extents;
                bc.enabled = false;
            }
        }

        // Waits for the whole reveal; if ShowBoss returns null the inner coroutine ends early, and
        // the collider and layer are still restored.
        yield return StartCoroutine(PrepareShowBossCo(bounds));
        if(bc != null)
        {
            bc.enabled = true;
        }

        _currentBoss.gameObject.layer = 0;
    }

    IEnumerator PrepareShowBossCo(Bounds bounds)
    {
        // vh is half the orthographic view height, so tc.position.z + vh is the world z of the
        // screen's top edge. Example: with vh 8 and the boss at z 100, the warning appears once
        // the camera reaches z 87 and the boss is revealed at z 91.
        float vh = Camera.main.orthographicSize;
        Transform tc = Camera.main.transform;
        TankBase tb = null;
        float posZ = _currentBoss.position.z;
        while (true)
        {
            //注意区分当前帧数据和下一帧数据
            if(tc.position.z + vh >= posZ - 1.0f)
            {
                tb = ShowBoss();
                if (tb == null)
                {
                    yield break;
                }

                HideWarningEffect();
                AudioManager.instance.SetBackgroundMusic(2);
                break;
            }

            // This block runs every frame from 5 units out. It starts the effect, pauses the music
            // and replays the animation only while the warning is inactive, so this happens once.
            if(tc.position.z + vh >= posZ - 5.0f)
            {//显示Warning
                if (Warning != null && !Warning.activeInHierarchy)
                {
                    Warning.transform.position = new Vector3(-11.5f, 0.0f, tc.position.z -4.5f);
                    NGUITools.SetActive(Warning, true);
                    AudioManager.instance.PlayBackgroundMusic(false);
                    Animator anim = Warning.GetComponent<Animator>();
                    if(anim != null)
                    {
                        anim.Play("Warning", 0, 0.0f);
                    }
                }
            }
            
            // Keeps the warning pinned to a fixed screen spot as the camera scrolls.
            if (Warning.activeInHierarchy)
            {
                Warning.transform.position = new Vector3(-11.5f, 0.0f, tc.position.z - 4.5f);
            }

            yield return null;
        }

        // Second phase: the shown message waits until the top edge has passed the far side of the
        // bounds plus 2 units. Example: with centre z 100, depth 4 and vh 8, the broadcast comes
        // when the camera reaches z 96.
        float h = bounds.size.z * 0.5f;
        while (true)
        {
            //注意区分当前帧数据和下一帧数据
            if (tc.position.z + vh >= bounds.center.z + h + 2.0f)
            {
                Messenger.Broadcast<GameObject>("OnEndlessBossShown", _currentBoss.gameObject);
                yield break;
            }
            else
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// o show up boss and return its TankBase
    /// </summary>
    /// <returns></returns>
    private TankBase ShowBoss()
    {
        // Stays null when there is no boss or the config was already consumed, which makes
        // PrepareShowBossCo stop before the warning is hidden.
        TankBase tankBase =  null;
        if (_currentBoss != null)
        {
            NGUITools.SetActive(_currentBoss.gameObject, true);
            if (_currentBossConfig != null)
            {
                tankBase = _currentBoss.GetComponentInChildren<TankBase>();
                tankBase.InitTankAttrFromTable(_currentBossConfig);
            }

            // The HP bar is bound to the boss and shown only when it carries BossMultiHPSimple.
            if (BossHPBar != null)
            {

             BossMultiHPSimple bossHP = BossHPBar.GetComponent<BossMultiHPSimple>();
             if(bossHP != null)
             {
                 bossHP.boss = _currentBoss.gameObject;
             NGUITools.SetActive(BossHPBar, true);
             }

            }
            // Consumed here, so a second call activates the boss without reading the table
            // attributes again.
            _currentBossConfig = null;
        }
        return tankBase;
    }

    /// <summary>
    /// hidden warning effects
    /// </summary>
    private void HideWarningEffect()
    {
        if(Warning != null)
        {
            NGUITools.SetActive(Warning, false);
        }
    }

    /// <summary>
    /// sub OnEliteNPCBorn processing
    /// </summary>
    /// <param name="tankConfig"></param>
    /// <param name="pos"></param>
    public void OnEliteNPCBorn(conf.ResTank tankConfig, Vector3 pos, conf.ResEnemyTeam teamRes)
    {
        Transform trans = null;
        string str = "";
        // Bounty tanks are loaded as new objects under this transform. All other types are taken
        // from the NPCTankCache pool and receive that pool as their origin through Health and
        // DestroyOutCamera.
        if (tankConfig.iType == (int)conf.TankType.TANK_TYPE_BOUNTY)
        {
            str = Common.ByteToString(tankConfig.szModelName);
            GameObject bossGo = MapHelper.LoadResource(str, pos, this.transform);
            trans = bossGo.transform;
        }
        else
        {
            if (_poolForTank != null)
            {
                str = Common.ByteToString(tankConfig.szModelName);
                trans = _poolForTank.Spawn(str, pos, Quaternion.identity, this.gameObject.transform);
            }

            if (trans != null)
            {
                Health health = trans.GetComponent<Health>();
                if (health != null)
                {
                    health.comeFrom = _poolForTank;
                }

                DestroyOutCamera destOutCam = trans.GetComponentInChildren<DestroyOutCamera>();
                if (destOutCam != null)
                {
                    destOutCam.ComeFrom(_poolForTank);
                }
            }
        }

        if (trans != null)
        {
            // Table attributes apply to both kinds; a missing pool leaves trans null, which skips
            // this step and the special handling.
            TankBase tb = trans.GetComponentInChildren<TankBase>();
            if (tb != null)
            {
                tb.InitTankAttrFromTable(tankConfig);
            }
        }

        //do some other jobs
        OnSpecEliteHandle(trans, teamRes);
    }

    /// <summary>
    /// 一些特殊敌兵的特殊处理
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="teamRes"></param>
    public void OnSpecEliteHandle(Transform trans, conf.ResEnemyTeam teamRes)
    {
        if (trans == null || teamRes == null)
        {
            return;
        }

        // Only airship AIs get extra setup: their initial heading comes from the team's chInitDir.
        AirshipAI airshipAI = trans.GetComponent<AirshipAI>();
        if (airshipAI != null)
        {
            airshipAI.SetMoveDir(teamRes.chInitDir);
        }
    }

    /// <summary>
    /// find out one boss that is alive
    /// </summary>
    public Transform[] FindAliveBoss(bool selectOne = true)
    {
        // With selectOne, an active current boss is returned without scanning the children.
        if (selectOne && _currentBoss != null && _currentBoss.gameObject.activeInHierarchy)
        {
            return new Transform[1] { _currentBoss };
        }
        int count = this.transform.childCount;
        Transform trans = null;
        // Fixed 12-slot result whose unused slots stay null, so a caller sees trailing nulls, or
        // all nulls when nothing matched.
        Transform[] transArr = new Transform[12];
        int i = 0;

        //first search for 90*

        for (int j = 0; j < count; j++)
        {
            trans = this.transform.GetChild(j);
            if (!trans.gameObject.activeInHierarchy)
            {
                continue;
            }

            // Priority pass: active children whose name contains tank9 and that carry TankBase on
            // the root object. With selectOne the first match is returned at index 0.
            if (trans.gameObject.name.IndexOf("tank9") != -1)
            {
                if (trans.GetComponent<TankBase>() != null)
                {
                    transArr[i++] = trans;
                    if (selectOne || i >= 12)
                    {
                        return transArr;
                    }
                }
            }
        }


        //then 4* & 5*
        for (int j = 0; j < count; j++)
        {
            trans = this.transform.GetChild(j);
            if (!trans.gameObject.activeInHierarchy)
            {
                continue;
            }
            // This pass keeps filling after the first one, so tank9 entries always come before
            // tank4 and tank5 entries; collection stops at 12.
            if (trans.gameObject.name.IndexOf("tank4") != -1
                    || trans.gameObject.name.IndexOf("tank5") != -1)
            {
                if (trans.GetComponent<TankBase>() != null)
                {
                    transArr[i++] = trans;
                    if (selectOne || i >= 12)
                    {
                        return transArr;
                    }
                }
            }
        }

        return transArr;
    }


    /// <summary>
    /// 读秒结束后的处理
    /// </summary>
    /// <param name="param"></param>
    private void OnAnimFinish(AnimationMessager.SkillAnimationParams param)
    {
        // Restores background track 2, the same track chosen when the boss is revealed.
        AudioManager.instance.SetBackgroundMusic(2);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<COMMON.EndlessBossBorn>("EndlessBossBorn", OnEndlessBossBorn);
        Messenger.RemoveListener<GameObject>("OnTankDie", OnTankDie);
    }

    private void OnTankDie(GameObject go)
    {
        if(go != null && _currentBoss != null)
        { 
            // Only the current boss's death counts; deaths of other tanks are ignored.
            if(go == _currentBoss.gameObject)
            {
                if(bossSafe != null)
                {
                 bossSafe.iBossKillCount +=1;
                string szBossKillTime = string.Empty;
                // Both strings are semicolon-separated lists stored as UTF-8 bytes, with one entry
                // per kill. Example: a stored 12;30 and a boss that lived 45.7 s give 12;30;45,
                // because the time is floored.
                if (bossSafe.szBossKillTime != null && bossSafe.szBossKillTime.Length > 0)
                {
            		szBossKillTime =  Common.UTF8ByteToString(bossSafe.szBossKillTime);
                    szBossKillTime += ";" ;
                }
                float passedTime = Time.time -  bossBornTime;
                bossSafe.szBossKillTime = Common.StringToUTF8Byte(szBossKillTime + Mathf.FloorToInt(passedTime).ToString());

                // Each kill's ammo goes into the list, while iEnemyBossAttackCount gets the
                // running total across kills.
                int bossAmmo = WeaponMode.GetAmmoCountFromObj(go);
                totalBossAmmo += bossAmmo;

                string szBossAmmo = string.Empty;
                if(bossSafe.szEnemyBossAttackCount1 != null && bossSafe.szEnemyBossAttackCount1.Length > 0)
                {
                	szBossAmmo = Common.UTF8ByteToString(bossSafe.szEnemyBossAttackCount1);
                    szBossAmmo += ";" ;
	  }
                bossSafe.szEnemyBossAttackCount1 = Common.StringToUTF8Byte(szBossAmmo + bossAmmo.ToString());
                bossSafe.iEnemyBossAttackCount = totalBossAmmo;
                }
            }
        }
    }
}
