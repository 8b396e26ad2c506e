/*
 * Fills one screen segment of an endless map from config tables. Start fetches ResCtrlSystem and
 * calls Refresh. Refresh picks a screen record by screenIdx modulo the record count, activates
 * that record's ground prefab, spawns non-tank refresh points at once and queues tank points.
 * Update compares queued points with the self tank's z and turns at most one per frame into an
 * EnemyTeam object. What each point spawns is chosen by a weighted roll out of 1000.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenRefresh : MonoBehaviour {

    // 屏序号
    public int screenIdx ;
    // 屏数据
    public int refreshSolutionID ;

    private ResCtrlSystem _resCtrlSystem = null;

    // 背景
    private GameObject curGround;                 
    // 坦克刷新点
    private List<RefreshPointItem> TankRefreshPoints = new List<RefreshPointItem>();
    // 随机基值
    private int screenTeamKeyBase = 100;
    /// <summary>
    /// Multipliers used to build each team's base key in ActiveEnemyTank.
    /// </summary>
    private int TeamTankKeyBase = 100;



    // Use this for initialization
    void Start () {
        _resCtrlSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        Refresh();
    }
	
	// Update is called once per frame
	void Update () {
        CheckTankPoint();
	}

    // 刷新屏
    public void Refresh()
    {
        // Screens cycle through the table: screenIdx 7 with 5 records uses index 2.
        int id = screenIdx % _resCtrlSystem.resScreenRefresh.GetCount();
        var screenRefresh = _resCtrlSystem.resScreenRefresh.GetRecordByIndex(id);
        if (screenRefresh == null)
        {
            return;
        }

        ActiveBackGround(screenRefresh);

        refreshSolutionID = screenRefresh.iID;

        // 刷新静态物体，加入战斗系统管理
        TankRefreshPoints.Clear();
        // Counts only tank points, giving each a 0-based index unique within this screen, which
        // feeds the team key.
        int tempIdx = 0;        // 注意iIdx要唯一
        foreach (var pointID in screenRefresh.RefreshPoints)
        {
            var refreshPoint = _resCtrlSystem.resRefreshPoint.GetRecord(pointID);
            if (refreshPoint == null)
            {
                continue;
            }
            if (IsTankRefreshID(pointID))
            {
                // 坦克延迟出现
                TankRefreshPoints.Add(new RefreshPointItem(tempIdx, refreshPoint));
                tempIdx++;
            }
            else
            {
                // 非坦克，立即出现
                int iActiveID = RandSelectActiveID(refreshPoint);
                ActiveMapItem(iActiveID, refreshPoint.chPosX, refreshPoint.chPosZ);
            }
        }




  }

    void ActiveBackGround(conf.ResScreenRefreshSolution screenRefresh)
    {
        if (screenRefresh == null)
        {
            return;
        }
        string prefabPath = "Prefabs/EndLess/MapBG/";
        string prefabName = Common.ByteToString(screenRefresh.szGroundPrefab);

        // Nothing changes when the same ground is already current. A sibling with that name is
        // adopted without destroying the old ground; otherwise the old ground is destroyed and the
        // prefab is loaded, named so later calls match it.
        if ((curGround != null) && (curGround.name == prefabName))
        {
            return;
        }
        Transform trans = gameObject.transform.parent.FindChild(prefabName);
        if (trans != null)
        {
            curGround = trans.gameObject;
            return;
        }
        else
        {
            if (curGround != null)
            {
                GameObject.Destroy(curGround);
            }
        }

        curGround = Instantiate(Resources.Load(prefabPath + prefabName)) as GameObject;
        curGround.name = prefabName;
        curGround.transform.parent = gameObject.transform.parent;
        curGround.transform.localPosition = Vector3.zero;
        NGUITools.SetActive(curGround, true);
    }

    int RandSelectActiveID(conf.ResRefreshPoint refreshPoint)
    {
        // Walks cumulative wProb values: with weights 300 and 700, rolls 0–300 pick the first
        // target and 301–999 the second. If the weights sum below the roll, 0 is returned and
        // passed on as the ID.
        int iProp = UnityEngine.Random.Range(0, 1000);
        int iProbSum = 0;
        foreach (var target in refreshPoint.astRefreshTargets)
        {
            iProbSum = iProbSum + target.wProb;
            if (iProp <= iProbSum)
            {
                return target.iID;
            }
        }
        return 0;
    }

    bool IsTankRefreshID(int iID)
    {
        // Integer division makes IDs 2,000,000 to 2,999,999 tank points.
        return (iID / 1000000)==2;
    }

    // 激活物件
    void ActiveMapItem(int iID, float fPosX, float fPosZ)
    {
        var mapItem = _resCtrlSystem.resMapObject.GetRecord(iID);
        if (mapItem == null)
        {
            Debug.LogWarning("MapItem is invalid, item id is " + iID);
            return;
        }
        string prefabPath = Common.ByteToString(mapItem.szModelName);

        // find and instantiate item
        Vector3 bornPoint = this.transform.TransformPoint(new Vector3(fPosX, 0f, fPosZ));
        GameObject mapItemModel = COMMON.MapHelper.LoadResource(prefabPath, bornPoint, this.transform);
        if (mapItemModel == null)
        {
            Debug.LogWarning("MapItem prefab path is invalid, item id is " + iID + ", prefab path is " + mapItem.szModelName);
            return;
        }

        // init map tile data

        MapTileHealth mapHealth = COMMON.MapHelper.GetMapTileHealth(mapItemModel);
        // Only tiles whose MapTileID is still 0 are initialised from the map object record.
        if (mapHealth != null && mapHealth.MapTileID == 0)
        {
            mapHealth.InitMapTileAttr(mapItem);
        }

        EndlessFight.instance.AddMapObject(mapItemModel);
    }

    // 激活坦克
    void CheckTankPoint()
    {
        // 所有物体相对首个Player刷新
        GameObject player = PlayerTankCreate.instance.SelfTank;
        if (player == null)
        {
            return;
        }

        Vector3 plyPos = player.transform.position;
        plyPos.y = 0;
        for (int i = 0; i < TankRefreshPoints.Count; i++)
        {
            conf.ResRefreshPoint refreshPoint = TankRefreshPoints[i].resPoint;
            // The point's z is relative to the screen, so the screen's world z is added. The point
            // activates once it is at most chActiveDistance ahead of the player, and points
            // already behind give a negative distance and activate too.
            float thisPosZ = refreshPoint.chPosZ + gameObject.transform.position.z;
            float fDistance = thisPosZ - plyPos.z;
            if (fDistance <= refreshPoint.chActiveDistance)
            {
                int iActiveID = RandSelectActiveID(refreshPoint);
                ActiveEnemyTank(TankRefreshPoints[i].iIdx, iActiveID, refreshPoint.chPosX, refreshPoint.chPosZ);
                // Removing during the loop is followed by break, so at most one point activates
                // per frame and the others wait for later frames.
                TankRefreshPoints.Remove(TankRefreshPoints[i]);
                break;
            }
        }
    }

    // 激活敌人
    void ActiveEnemyTank(int iIdx, int iID, float fPosX, float fPosZ)
    {
        conf.ResEnemyTeam teamConf = _resCtrlSystem.resEnemyTeam.GetRecord(iID);
        if (teamConf == null)
        {
            return;
        }

        GameObject enemyObj = new GameObject();
        enemyObj.transform.parent = gameObject.transform;
        enemyObj.transform.localPosition = new Vector3(fPosX, 0f, fPosZ);
        EnemyTeam enemyTeam = enemyObj.AddComponent<EnemyTeam>();
        enemyTeam.teamConfig = teamConf;

        // 分配两个基准数
        enemyTeam.teamBaseKey = (((this.screenIdx + 1) * this.screenTeamKeyBase) + iIdx) * TeamTankKeyBase;
        enemyObj.name = "TeamBorn_" + enemyTeam.teamBaseKey;
    }


    /// <summary>
    /// Pairs a tank refresh point's config record with its index within the screen.
    /// </summary>
    class RefreshPointItem
    {
        // 随机基数
        public int iIdx;
        public conf.ResRefreshPoint resPoint;
        public  RefreshPointItem(int idx, conf.ResRefreshPoint point)
        {
            iIdx = idx;
            resPoint = point;
        }
    }




}
