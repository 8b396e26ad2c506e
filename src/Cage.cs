/*
 * A steel-cage spawn point that starts spawning only after a table-configured delay and, when
 * disabled, hands off to a separate CageDead object that spawns a further wave. Start creates that
 * object and stores the walkable directions around the cage's grid for spawning. InitCampData
 * reads the timings and the after-death tank from the camp-birth table and schedules
 * StartTankBirth, after which CampBase.Update spawns tanks.
 */
using UnityEngine;
using cs;
using conf;
using COMMON;

/// <summary>
/// 地图对象：坦克生成点，钢笼脚本
/// 基础属性：
///     生成速度 => timeSpace
///     生成坦克最大数量 => tankLimit
///     生成方向 => 四邻接格子中可达的格子
///     生成坦克数据（坦克ID）=> 5种坦克
/// 按顺序生成： 每m_iBirthTimeSpace时间间隔的时候，m_iTankCount+1；
/// 生成坦克消息：获得当前出生的坦克ID
/// 生成
/// </summary>
public class Cage : CampBase
{
    private int m_iFirstBornTime;
    private int m_iBornTimeAfterDead;
    private int m_iTankCountAfterDead;
    private int m_iTankIDAfterDead;

    private CageDead m_cageDead;

    protected override void Start()
    {
        m_iTankCount = 0;
        m_bStartTankBirth = false;

        // base.Start is not called, so unlike CampBase no tank spawns here.
        CreateCageDead();

        GRIDPOS gridPos = MapHelper.World2Grid(gameObject.transform.position, MapData.Instance.MapDimension.Row, MapData.Instance.MapDimension.Col);
        _campBornCreate.BornDir = MapData.Instance.GetWalkableDirections(gridPos);
    }

    private void CreateCageDead()
    {
        GameObject cageDeadObject = new GameObject();
        if (cageDeadObject == null)
        {
            return;
        }
        // 挂在Network下的孩子节点
        cageDeadObject.transform.parent = gameObject.transform.parent;
        cageDeadObject.transform.position = gameObject.transform.position;
        cageDeadObject.name = "CageDead" + m_iCampID;

        m_cageDead = cageDeadObject.AddComponent<CageDead>();
    }

    public override void InitCampData(int iCageID)
    {
        base.InitCampData(iCageID);

        ResCampBirth stCage = ResCtrlSystem.instance.resCampBirth.GetRecord(iCageID);

        if (stCage == null)
        {
            return;
        }

        m_iFirstBornTime = stCage.nFirstBornTime;
        m_iBornTimeAfterDead = stCage.nBornTimeAfterDead;
        m_iTankCountAfterDead = stCage.nTankCountAfterDead;
        m_iTankIDAfterDead = stCage.iTankIDAfterDead;

        // The integer table value is the delay in seconds.
        Invoke("StartTankBirth", m_iFirstBornTime);
    }

    private void StartTankBirth()
    {
        m_bStartTankBirth = true;
    }

    private void OnDisable()
    {
        if (m_cageDead == null)
        {
            return;
        }
        // Keys continue the cage's sequence. Example: campkey 100 after 3 spawns gives 104, so the
        // wave uses 104 onward.
        m_cageDead.TriggerCageDead(m_iTankIDAfterDead, m_InitPos, m_iBornTimeAfterDead, m_iCampKey + m_iTankCount + 1, m_iTankCountAfterDead);
    }
}
