/*
 * A barracks spawn point that spawns from the start and animates its door. Start enables spawning
 * before base.Start spawns the first tank, and CampBase.Update calls OpenCampDoor(1) before each
 * later spawn.
 */
using UnityEngine;
using cs;
using conf;
using COMMON;

/// <summary>
/// 地图对象：坦克生成点，兵营脚本
/// 基础属性：
///     生成速度 => timeSpace
///     生成坦克最大数量 => tankLimit
///     生成方向 => 四邻接格子中可达的格子
///     生成坦克数据（坦克ID）=> 5种坦克
/// 兵营状态机：打开、关闭
/// 逻辑：
///     1.按顺序生成（若出生点被占领则在下游点出生）
///         、出生数量达到上限的时候触发关闭兵营;
///     2、默认兵营中的坦克都生成完毕后，关闭兵营；
///     3、接收消息，通知饼的时候兵营状态变成打开中；如果有消息queue，则执行开启兵营；
/// 生成坦克消息：获得当前出生的坦克ID
/// </summary>
public class Camp : CampBase
{
    private UnityEngine.GameObject m_AnimModel;

    public GameObject animmodel { set { m_AnimModel = value; } }

    /// <summary>
    /// Indexed by iOpen: 0 holds the Open hash and 1 the Close hash.
    /// </summary>
    private readonly int[] StateName = new []{Animator.StringToHash("Base Layer.Open"), Animator.StringToHash("Base Layer.Close")};

    protected override void Start()
    {
        m_bStartTankBirth = true;
        base.Start();
    }

    // 打开关闭兵营
    protected override void OpenCampDoor(int iOpen)
    {
        Animator ani = m_AnimModel.GetComponent<Animator>();
        if ( ani != null )
        {
            // OpenCamp changes only from the opposite state: iOpen 1 while in Close sets true,
            // iOpen 0 while in Open sets false; animmodel must be set first.
            if (ani.GetCurrentAnimatorStateInfo(0).nameHash == StateName[iOpen])
            {
                ani.SetBool("OpenCamp", iOpen == 1);
            }
        }
    }
}
