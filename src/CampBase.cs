/*
 * Shared spawn logic for camps and cages. InitCampData loads the interval, tank limit and up to
 * five tank IDs from the camp-birth table; Start spawns a first tank; Update spawns another once
 * the interval has passed, the enemy creator allows it and the player has no freeze buff. Each
 * spawn picks a random ID and uses key m_iCampKey plus the running count.
 */
using UnityEngine;
using System.Collections.Generic;
using cs;
using conf;
using COMMON;

/// <summary>
/// 地图对象：坦克生成点
/// 兵营&钢笼基类
/// </summary>
public class CampBase : MonoBehaviour
{
    protected int m_iBirthTimeSpace;
    protected int m_iTankLimit;

    protected int m_iCampID;

    // 设置生成的坦克数据源
    protected List<int> m_BirthTankID = new List<int>();

    protected bool m_bStartTankBirth;
    protected float m_BirthTime = 0;
    protected int m_iTankCount;         // 生成坦克数量
    
    // out of camp by level config
    protected int m_iCampKey;           // 坦克出生点偏移基数
    protected Vector3 m_InitPos;        // 出生点坐标位置
    
    protected CampBornEnemyCreate _campBornCreate = new CampBornEnemyCreate();

    //out 
    public int campkey { set { m_iCampKey = value; } }
    public Vector3 camppos { set { m_InitPos = value; } }

    protected virtual void Start()
    {
        m_iTankCount = 0;
        
        BirthTank();
    }

    public virtual void InitCampData(int iCampID)
    {
        ResCtrlSystem resCtrlSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        ResCampBirth stBirthObject = resCtrlSystem.resCampBirth.GetRecord(iCampID);
        if (stBirthObject == null)
        {
            return;
        }
        m_iCampID = iCampID;
        m_iBirthTimeSpace = stBirthObject.nTimeSpace;
        m_iTankLimit = stBirthObject.chTankLimit;
        m_BirthTankID.Clear();
        // Only positive IDs are kept, so the pool may hold fewer than five entries.
        for (int i = 0; i < 5; ++i)
        {
            if (stBirthObject.TankID[i] > 0)
            {
                m_BirthTankID.Add(stBirthObject.TankID[i]);
            }
        }
    }

    public virtual void Update()
    {
        if (!m_bStartTankBirth || GameManager.instance.IsGameOver)
        {
            return;
        }

        float time = Time.timeSinceLevelLoad;
        // Strictly greater. Example: interval 5 and last birth at 12.0 s spawns once the level
        // time exceeds 17.0 s.
        if (time - m_BirthTime > m_iBirthTimeSpace
            && EnemyTankCreate.instance.CanBirthTank(m_iCampKey, m_iTankLimit)
            && !PlayerTankCreate.instance.PlayerHasBuff(BuffType.BUFF_TYPE_FREEZE))
        {
            OpenCampDoor(1);
            BirthTank();
        }
    }

    protected virtual void OpenCampDoor(int iOpen)
    {
    }

    // 生成Tank
    private void BirthTank()
    {
        // Incremented before use, so the first tank's key is campkey + 1.
        m_iTankCount++;
        m_BirthTime = Time.timeSinceLevelLoad;

        //随机出生坦克
        int randIndex = Random.Range(0,m_BirthTankID.Count);
        int tankID = m_BirthTankID[randIndex];
        
        //生成坦克
        StartCoroutine(_campBornCreate.CreateEnemyTank(tankID, m_InitPos, m_iCampKey + m_iTankCount, null, 0));
    }
}
