/*
 * Teleports the player when it enters this trigger. This is blocked for 5 seconds after the last
 * map change and can also require a kill count. With destination level 0, the player is only moved
 * within the current map. Otherwise the points system switches to the given level, and the game
 * manager's map-change flags and time are updated. The player is then placed at vecDestPos, or at
 * the map's tank spawn position when vecDestPos is zero.
 */
using UnityEngine;
using COMMON;

public class TransferPointCtrl : MonoBehaviour {

    [Tooltip("传送条件(0(默认，无限制)/1(击杀指定类型的坦克)")]
    public int iTriggerCondType = 0;
    [Tooltip("传送条件值1(-1(默认，无限制)/其他(坦克类型)")]
    public int iTriggerCondParam1 = -1;
    [Tooltip("传送条件值2(-1(默认，无限制)/其他(坦克数量)")]
    public int iTriggerCondParam2 = -1;

    [Tooltip("传送目标关卡ID(0(默认，当前关卡)/其他(关卡ID，需要在关卡表中配置)")]
    public int iDestLevelID = 0;

    public Vector3 vecDestPos = Vector3.zero;

    GameManager _gameManager = null;
    PointsSystem _ps = null;

    void Awake()
    {
        GameObject goGameManager = GameObject.Find("GameManager");

        if (goGameManager)
        {
            _gameManager = goGameManager.GetComponent<GameManager>();
            _ps = goGameManager.GetComponent<PointsSystem>();
        }

        // Any nonzero height is logged as an error, but setup continues.
        if (transform.position.y != 0)
        {
            Debug.LogError("TransforPoint position Y" + transform.position.y + "!= 0");
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag != "Player")
        {
            return;
        }

        if(!CanTransfer())
        {
            return;
        }

        if (other.gameObject.CompareTag("Player"))
        {
            MapData md = MapHelper.GetMapData();
            if (null == md)
            {
                return;
            }

            if (0 == iDestLevelID)
            {
            }
            else
            {
                //进入连续关卡的情况下，可能触发副本的多次调用进入事件
                //所以，首次进入该副本的时候先屏蔽对当前地图物体的销毁
                //然后在prepare阶段重设销毁标记
                if (_gameManager && _ps)
                {
                    _gameManager.m_bAutoMakeSelf = false;
                    //触发此事件house的ResLoad尚未Ready
                    if (_gameManager.m_bIsFirstChgMap)
                    {
                        // The player object is kept across the scene load only on the first map
                        // change.
                        DontDestroyOnLoad(other.gameObject);
                    }

                    _ps.GotoPoints(iDestLevelID);
                    _gameManager.m_bIsFirstChgMap = false;
                }

                if (_gameManager)
                {
                    _gameManager.m_fLastChgMapTime = Time.time;
                }
            }

            // localPosition is set, so vecDestPos is relative to the player's parent if it has
            // one. A zero vector cannot itself be a destination, because it selects the spawn
            // position.
            other.gameObject.transform.localPosition = 
                (vecDestPos == Vector3.zero) ? md.GetTankSpawnPos() : vecDestPos;
        }
    }

    private bool CanTransfer()
    {
        // The cooldown applies only when the game manager was found; a change at time 10 blocks
        // transfers until time 15.
        if (_gameManager && (Time.time - _gameManager.m_fLastChgMapTime) < 5.0f)
            return false;

        ETRANSFERCONDTYPE type = (ETRANSFERCONDTYPE)iTriggerCondType;
        switch (type)
        {
            case ETRANSFERCONDTYPE.NOLIMIT:
                return true;
            case ETRANSFERCONDTYPE.KILLENEMY:
                // Needs at least param2 kills of tank type param1, as counted by the game manager;
                // param1 3 with param2 5 passes on the fifth kill. Without a game manager it
                // fails, and unknown types fall through to false.
                if (_gameManager &&
                    (_gameManager.GetKilledTankNum4Conveyor(iTriggerCondParam1) >= iTriggerCondParam2))
                {
                    return true;
                }
                break;
            default:
                break;
        }

        return false;
    }
}
