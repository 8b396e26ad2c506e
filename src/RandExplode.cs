/*
 * Runs a repeating random missile strike. After a start delay and a warning interval it picks
 * ground points and shows warning effects on them. After ExplodeExecInterval it drops a flying
 * bomb on each point, spread over BombAppearInterval. Points come from FixPosList, from the map's
 * free tiles, or in the endless tower from a random grid placed relative to the camera. In PvP
 * only the room master picks the points and sends them, and warnings are built when the
 * "OnPvPCreateWarningEffect" message arrives. Reset restarts the cycle after each strike unless
 * AutoDisable deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using cs;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// 随机掉落导弹，也用于BOSS技能之一
/// </summary>
public class RandExplode : MonoBehaviour
{
    [Tooltip("多少秒后地面开始出现告警提示")]
    public float ExplodeWarnInterval = 3;
    [Tooltip("报警后多少秒开始掉下导弹")]
    public float ExplodeExecInterval = 2;
    [Tooltip("随机爆炸随机坐标点最小个数")]
    public int iExplodePosMin = 1;
    [Tooltip("随机爆炸随机坐标点最大个数")]
    public int iExplodePosMax = 10;
    [Tooltip("所有导弹落完的总耗时")]
    public float BombAppearInterval;
    [Tooltip("首次启动间隔")]
    public float StartDelayInterval;
    [Tooltip("爆炸预警特效")]
    public GameObject WarningEffect;
    [Tooltip("导弹飞行特效")]
    public GameObject BombFlyEffect;
    [Tooltip("导弹爆炸最小行")]
    public int minRow;
    [Tooltip("导弹爆炸最大行")]
    public int maxRow = 19;
    [Tooltip("导弹爆炸最小列")]
    public int minCol;
    [Tooltip("导弹爆炸最大列")]
    public int maxCol = 29;
    [Tooltip("整个过程完毕后是否自行禁用自己")]
    public bool AutoDisable;

    [HideInInspector]
    public List<Vector3> FixPosList;

    /// <summary>
    /// Seconds counted toward ExplodeWarnInterval; -1 marks that the points for this cycle have
    /// already been picked.
    /// </summary>
    private float _fExplodeWarnTimer;
    /// <summary>
    /// Time.time at which the bombs start; 0 means none is pending.
    /// </summary>
    private float _fExplodeExecTimer;
    private List<Vector3> _astExplodePosList;
    private CPlayerSystem _playerSys;
    private bool _isBombing = false;
    private float _startDelayTime = 0;
    private SpawnPool _pool;

    void Awake ()
    {
        _playerSys = CGameRoot.GetGameSystem<CPlayerSystem>();
        _astExplodePosList = new List<Vector3>();
        if (FixPosList != null && FixPosList.Count > 0)
        {
            _astExplodePosList.AddRange(FixPosList);
        }
        // Removed in OnDestroy rather than OnDisable, so a disabled object still receives warning
        // points.
        Messenger.AddListener<CSObjCreateMultiPos>("OnPvPCreateWarningEffect", OnPvPCreateWarningEffect);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<CSObjCreateMultiPos>("OnPvPCreateWarningEffect", OnPvPCreateWarningEffect);
    }

    void OnEnable()
    {
        Reset();
    }

    void OnDisable()
    {
        _isBombing = false;
        // Stops a CreateFlyingBomb that is still running; clearing the flag lets a fresh strike
        // start after re-enable.
        StopAllCoroutines();
    }
    public void OnPvPCreateWarningEffect(CSObjCreateMultiPos data)
    {
        _astExplodePosList.Clear();
        // Reads bPosNum entries and places each point at height 0.
        for (byte i = 0; i < data.bPosNum; ++i)
        {
            Vector3 warningPos = new Vector3(data.astPosList[i].fPosX, 0, data.astPosList[i].fPosZ);
            _astExplodePosList.Add(warningPos);
        }
        CreateWarningEffects();
    }
    void CreateWarningEffects()
    {
        // Sets _pool, or null when the pool is missing; CreateFlyingBomb later reads the same
        // field, so warnings and bombs come from the same source.
        bool isPoolExist = PoolManager.Pools.TryGetValue("RandomExplosion", out _pool);
        for (int i = 0; i < _astExplodePosList.Count; ++i)
        {
            if (isPoolExist)
            {
                Transform t = _pool.Spawn(WarningEffect.name, _astExplodePosList[i], WarningEffect.transform.rotation);
                Common.ResetDestroyerForPool(t, _pool);
            }
            else
            {
                GameObject.Instantiate(WarningEffect, _astExplodePosList[i], WarningEffect.transform.rotation);
            }
        }
        // Both the local path and the PvP path set the exec time here, and Update starts the bombs
        // only after it.
        _fExplodeExecTimer = Time.time + ExplodeExecInterval;
    }

    void Update () {
        float curTime = Time.time;
        if (curTime < _startDelayTime)
            return;

	    // Counting stops at -1, so with a non-negative warn interval the pick runs once per cycle.
	    if (_fExplodeWarnTimer != -1)
	    {
            _fExplodeWarnTimer += Time.deltaTime;
	    }

        if (_fExplodeWarnTimer >= ExplodeWarnInterval)
        {
            if (!BattleFieldControl.bIsPvpMode || _playerSys.isRoomMaster)
            {
                if (FixPosList.Count <= 0)
                {
                    _astExplodePosList.Clear();
                    // The integer overload excludes the upper bound: 1 and 10 give 1 to 9 points.
                    int posNum = Random.Range(iExplodePosMin, iExplodePosMax);
                    if (!PointsSystem.instance.IsInEndlessTower())
                    {
                        MapData mapData = COMMON.MapHelper.GetMapData();
                        if (mapData != null)
                        {
                            mapData.GetFreePosByNum(posNum, ref _astExplodePosList, minRow, maxRow, minCol, maxCol);
                        }
                        else
                        {
                            // Without map data a single fixed point is used instead.
                            _astExplodePosList.Add(new Vector3(3.75f, 0, -9f));
                        }
                    }
                    else
                    {
                        RandomPosition (posNum);
                    }
                }

                _fExplodeWarnTimer = -1;

                if (!BattleFieldControl.bIsPvpMode)
                {
                    CreateWarningEffects();
                }
                else
                {
                    // The PvP master sends the points instead of spawning effects; the warnings
                    // then come through OnPvPCreateWarningEffect.
                    _playerSys.SendRandExplodeWarnMsg(_astExplodePosList);
                }
            }
        }

        if (_fExplodeExecTimer > 0 && _fExplodeExecTimer <= curTime && !_isBombing)
        {
            StartCoroutine(CreateFlyingBomb());

        }
    }

    IEnumerator CreateFlyingBomb()
    {
        _isBombing = true;
        Vector3 vecPos = Vector3.zero;
        float delay = 0;
        int count = _astExplodePosList.Count;

        GameObject bombEff = null;
        RandExplodeEff RandExplodeEff = null;

        for (int i = 0; i < count; i++)
        {
            // The first bomb drops at once and each later one after BombAppearInterval/(count-1)
            // seconds. Example: 5 points over 2 s drop every 0.5 s, the last at 2 s. With one
            // point the division is never reached.
            delay = i > 0 ? BombAppearInterval / (count - 1) : 0;
            if(delay > 0)
                yield return new WaitForSeconds(delay);

            vecPos = _astExplodePosList[i];
            if (_pool != null)
            {
                Transform t =  _pool.Spawn(BombFlyEffect.name, vecPos, BombFlyEffect.transform.rotation);
                Common.ResetDestroyerForPool(t, _pool);
                bombEff = t.gameObject;
            }
            else
            {
                bombEff = Instantiate(BombFlyEffect, vecPos, BombFlyEffect.transform.rotation) as GameObject;
            }
            RandExplodeEff = bombEff.GetComponentInChildren<RandExplodeEff>();
            if(RandExplodeEff)
            {
                RandExplodeEff.SetDestPos(vecPos);
            }
        }

        if (AutoDisable)
        {
            // After a short wait the object deactivates; OnDisable stops coroutines and OnEnable
            // resets the timers.
            yield return new WaitForSeconds(.5f);
            gameObject.SetActive(false);
        }
        else
        {
            Reset();
        }
    }

    void RandomPosition(int iExplodePosNum)
    {
        // Rows are taken modulo 20 and used as the z range, and columns as the x range; both
        // ranges exclude their upper bound.
        int minX = minRow % 20;
        int maxX = maxRow % 20;

        int idx = 0;
        int loopIdx = 0;
        Vector3 tempPos = Vector3.zero;

        Vector3 cameraPos = Camera.main.transform.position;
        // At most 100 attempts are made, so fewer points than requested may come back.
        while (loopIdx++ < 100)
        {

			tempPos = new Vector3(Random.Range (minCol, maxCol), 0, Random.Range(minX, maxX));
            //随机到的X、Z外围拓宽到可显示的范围, 因为边框经常是超过屏幕包围的，为避免特效偏离圆点，从上面修改这个地方支持改动边框大小
            tempPos.x = Mathf.Round(tempPos.x - 15 + cameraPos.x);
            //修改z坐标
            tempPos.z = Mathf.Round(-1 * (tempPos.z - 10) + cameraPos.z);

			bool isNearBy = false;
			//特效位置重叠检测
			foreach (Vector3 item in _astExplodePosList) {
				// A candidate within 2 units of an existing point on both axes is rejected.
				if(Mathf.Abs(tempPos.x - item.x) <= 2 && Mathf.Abs(tempPos.z - item.z) <= 2)
				{
					isNearBy = true;
					break;
				}
			}
			if(isNearBy)
				continue;

            _astExplodePosList.Add (tempPos);
            idx++;
            if (idx >= iExplodePosNum)
                break;
        }
    }
    /// <summary>
    /// 恢复到初始状态
    /// </summary>
    void Reset()
    {
        //需要再次恢复标志位
        _isBombing = false;
        _fExplodeWarnTimer = 0;
        _fExplodeExecTimer = 0;
        _startDelayTime = Time.time + StartDelayInterval;
        // Randomly picked points are cleared, but points copied from FixPosList are kept.
        if (FixPosList != null && FixPosList.Count == 0 && _astExplodePosList != null)
        {
            _astExplodePosList.Clear();
        }
    }

}
