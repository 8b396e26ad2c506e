/*
 * Trigger component that applies one ground type's effect to tanks. For Underbrush tiles, Start
 * marks in UnderBrashArea every map cell the tile covers. Trigger enter and exit events are
 * filtered by game-over state and by Player/Enemy tag. They are then forwarded to a BaseGround
 * subclass that is created lazily from m_GoundType and given m_Factor. Update calls that model's
 * Update every frame.
 */
using UnityEngine;

public class GroundSpeed : MonoBehaviour
{
    [Tooltip("地表类型")]
    public COMMON.GroudFrictionType m_GoundType;
    [Tooltip("此地表是否适用于敌方玩家(电脑)")]
    public bool m_EnemyUse;
    private BaseGround m_CurrBG;
    [Tooltip("地表影响tank的参数，类型不同参数表达的意义不一样")]
    public float m_Factor = 1;
    [Tooltip("此地表是否适用于主玩家")]
    public bool m_PlayerUse = true;

    void Start()
    {
        if(m_GoundType == COMMON.GroudFrictionType.Underbrush)
        {
            COMMON.GRIDPOS sizeInfo = COMMON.MapHelper.GetMapSize();             // 地图大小
            int RowsOfMapGrid = sizeInfo.Row;                                // 地图行总数
            int ColsOfMapGrid = sizeInfo.Col;                                // 地图列总数
            COMMON.GRIDPOS GridInMap = COMMON.MapHelper.World2Grid(transform.position, RowsOfMapGrid, ColsOfMapGrid);
            MapTileBase scrMTB = gameObject.GetComponent<MapTileBase>();
            // Without a MapTileBase, none of this tile's cells are marked as brush.
            if(null == scrMTB)
                return;
            for(int iRow = 0; iRow < scrMTB.RowGridNum; iRow++)
            {
                if(GridInMap.Row + iRow >= RowsOfMapGrid)
                    continue;
                for(int iCol = 0; iCol < scrMTB.ColGridNum; iCol++)
                {
                    if(GridInMap.Col + iCol >= ColsOfMapGrid)
                        continue;
                    // Row-major cell index. Example: a tile at grid row 3, col 5 with a 2x2
                    // MapTileBase on a 20-column map marks indices 65, 66, 85 and 86. Cells past
                    // the last row or column are skipped.
                    int iIndex = (GridInMap.Row + iRow) * ColsOfMapGrid + GridInMap.Col + iCol;
                    UnderBrashArea.SetUB(iIndex); //设置草丛
                }
            }
        }
    }
    /// <summary>
    /// 获取当前的处理模型
    /// </summary>
    BaseGround GetCurrModel()
    {
        // The model is built on first use and reused afterwards; later changes to m_Factor or
        // m_GoundType do not reach it.
        if(m_CurrBG == null)
        {
            switch(m_GoundType)
            {
            case COMMON.GroudFrictionType.ChangeSpeed:       // 改变速度
                m_CurrBG = new ChangeSpeed();
                break;
            case COMMON.GroudFrictionType.LoseHP:
                m_CurrBG = new GroundHurt();                 // 失血
                break;
            case COMMON.GroudFrictionType.Slip:
                m_CurrBG = new Snow();                       // 打滑
                break;
            case COMMON.GroudFrictionType.Underbrush:
                m_CurrBG = new UnderBrash();                 // 草丛
                break;
            // Any other ground type gets no model, so triggers and Update do nothing for it, and
            // the switch runs again on every call.
            default:
                return null;
            }
            //设置必要参数
            m_CurrBG.SetFactor(m_Factor);                    // 设置参数
        }
        return m_CurrBG;
    }

    /// <summary>
    /// Player-tagged objects are handled only if m_PlayerUse is set, and Enemy-tagged objects only
    /// if m_EnemyUse is set; every other tag is ignored.
    /// </summary>
    bool isNeedToHandle(GameObject go)
    {
        if(m_PlayerUse && go.tag == "Player")
            return true;

        if(m_EnemyUse && go.tag == "Enemy")
            return true;

        return false;
    }

    void OnTriggerEnter(Collider hit)
    {
        // Checked before the tag filter, so once the game is over no enter or exit reaches the
        // model.
        if(GameManager.instance.IsGameOver)
            return;

        if(!isNeedToHandle(hit.gameObject))
            return;

        if(GetCurrModel() == null)
            return;

        m_CurrBG.OnEnterCollision(hit);
    }

    void OnTriggerExit(Collider hit)
    {
        if(GameManager.instance.IsGameOver)
            return;

        if(!isNeedToHandle(hit.gameObject))
            return;

        if(GetCurrModel() == null)
            return;

        m_CurrBG.OnExitCollision(hit);
    }

    void Update()
    {
        if(GetCurrModel() == null)
            return;

        m_CurrBG.Update();
    }
}
