/*
 * Scrolls an orthographic camera forward along world z, keeps the player tank from falling below
 * the view, and eases the camera sideways toward the tank's clamped x. Messenger events set its
 * state: CreatePlayerTank unpauses it, the player's death pauses it, a shown boss stops the
 * forward scroll until a boss dies, and OnCameraSpeedChange replaces the speed factor. Each
 * scrolling frame also hands the camera position to the MapBorder object's Border component so the
 * border follows the view.
 */
using UnityEngine;

/// <summary>
/// 相机自动移动
/// </summary>
public class AutoRollerCamera : MonoBehaviour
{
    [Tooltip("相机移动的基本速度(默认向上每秒1格)")]
    public Vector3 m_CameraMoveSpeed = new Vector3(0, 0, 0.1f);

    [Tooltip("影响速度的参数，用速度值与之相乘就是实际速度")]
    public float m_SpeedFactor = 1.0f;

    [Tooltip("边缘的图片宽度两边各多少格，tank不能进入区域")]
    public float m_EdgePicGrid = 8.0f;


    [Tooltip("单位时间位移量（速度值)")]
    public float SecondDis = 5;

    [Tooltip("超过一个值时更新相机")]
    public float m_UpdateDis = 3;
    /// <summary>
    /// Starts true, so nothing happens until a CreatePlayerTank event arrives.
    /// </summary>
    private bool m_IsPasue = true;

    // 相机固定显示26列
    float Fix_COLS = 26;
    /// <summary>
    /// Follow velocity on x, set to plus or minus SecondDis and kept between frames so a move can
    /// finish after the gap shrinks.
    /// </summary>
    Vector3 m_MoveSpeed = Vector3.zero;
    bool m_IsBossShow = false;
    GameObject m_SelfTank = null;
    GameObject m_MapBorder = null;
    bool m_needMove = false;
    float m_UseTime = 0;

    // Use this for initialization
    void Start () 
    {
        Messenger.AddListener<float>("OnCameraSpeedChange", OnCameraSpeedChange);
        Messenger.AddListener<GameObject>("OnTankDie", OnTankDie);
        Messenger.AddListener<GameObject>("CreatePlayerTank", OnCreatePlayerTank);
        Messenger.AddListener<GameObject>("OnEndlessBossShown", OnEndlessBossShown);

        // 初始化
        if (PointsSystem.instance != null && PointsSystem.instance.IsInEndlessTower())
        {
            PointsSystem.instance.LoadCurrCustomScript();
        }    
	}

    void Update()
    {
        if (m_IsPasue)
            return;

        if (!m_IsBossShow)
        {
            gameObject.camera.transform.position += m_CameraMoveSpeed * m_SpeedFactor * Time.deltaTime;

            // If no MapBorder object is found, the frame ends here and skips the tank push and the
            // follow.
            if (null == m_MapBorder)
            {
                m_MapBorder = GameObject.Find("MapBorder");
            }
            if (null == m_MapBorder)
            {
                Debug.Log("No map border by finded？");
                return; 
            }
            Border m_BorderScript = m_MapBorder.GetComponent<Border>();
            if (!m_BorderScript)
            {
                return;
            }
            m_BorderScript.AdjustBorderManual(gameObject.camera.transform.position, Fix_COLS * 0.5f, camera.orthographicSize);
        }

        // 自己坦克向上碰撞时进行坦克判定
        GameObject selfTank = PlayerTankCreate.instance.SelfTank;
        if (selfTank != null)
        {
            Vector3 currTankPos = selfTank.transform.position;
            // The tank may not sit lower than one unit above the view's bottom edge: a camera at z
            // 50 with size 10 gives 41, so a tank at 40.5 is lifted to 41.
            if (currTankPos.z <= gameObject.camera.transform.position.z - camera.orthographicSize + 1f)
            {
                // 如果被顶住了，修正坦克位置
                currTankPos.z = gameObject.camera.transform.position.z - camera.orthographicSize + 1f;

                // 被顶住的时候如果上方还有砖块，处罚
                TankCollisionDamage tcd = selfTank.GetComponent<TankCollisionDamage>();   // 坦克掉落效果
                // A tank pushed against something ahead is moved to x 0 if it has the god buff;
                // otherwise it takes a fatal hit and the frame returns without moving it.
                if (tcd != null && tcd.ForwardHasBox())
                {
                    // 开启无敌则重置为中轴线位置
                    BuffOnTank buff = selfTank.GetComponent<BuffOnTank>();
                    if(buff != null && buff.CheckBuffType(conf.BuffType.BUFF_TYPE_GOD))
                    {
                        currTankPos.x = 0;
                    }
                    else
                    {
                        // 1.执行枪毙坦克操作
                        Harm fatalHarm = new Harm(99999, HarmType.Normal);
                        selfTank.GetComponent<Health>().Hurt(fatalHarm, true);
                        // 2.发送事件（死亡音效单独播放，因为坦克HurtDead里面不是同步执行的，播放音效是异步执行的）
                        Messenger.Broadcast<Vector3>("OnSelfTankByCrash", currTankPos);
                        return;
                    }
                }
                
                // 设置坦克新的位置
                selfTank.transform.position = currTankPos;
            }

            OnCamerFollowPlayerX();
        }
	
	}

    /// <summary>
    /// 相机追随我方坦克
    /// </summary>
    void OnCamerFollowPlayerX()
    {
        if(PlayerTankCreate.instance.SelfTank == null)
            return;

        // 获取需要跟随的目标x坐标
        float targetX = GetAdjustTankX();

        // 如果相机跟随的目标X与相机当前坐标的差距超过一定值，就移动相机
        Vector3 currCameraPos = gameObject.camera.transform.position;
        float disCameraTarget = Mathf.Abs(currCameraPos.x - targetX);

        // The first frame the gap reaches m_UpdateDis only sets m_needMove. While the gap stays at
        // or above it, speed and m_UseTime are recomputed each frame; once it drops below, the
        // camera coasts at its last speed until m_UseTime runs out. With SecondDis 5 and
        // m_UpdateDis 3, a gap of 3 sets 0.6 s, which carries the camera about the last 3 units.
        if (m_needMove)
        {
            if (disCameraTarget >= m_UpdateDis)
            {
                m_MoveSpeed.x = SecondDis;
                m_UseTime = disCameraTarget / SecondDis; ;
                if (targetX < currCameraPos.x)
                {
                                 
                    m_MoveSpeed.x *= -1;
                }
            }

            Vector3 targetMovePos = m_MoveSpeed * Time.smoothDeltaTime;
            gameObject.camera.transform.position += targetMovePos;
            m_UseTime -= Time.smoothDeltaTime;
            if (m_UseTime <= 0)
            {
                m_needMove = false;
            }
        }

        else {
            if (disCameraTarget >= m_UpdateDis)
            {
                m_needMove = true;
                // 这一轮不移动
            }
        }
        
    }

    /// <summary>
    /// 获取修正之后的坦克x坐标
    // 坦克行动区域，需要从游戏入口得到配置的宽度，屏幕加宽会更宽
    /// </summary>
    /// <returns></returns>
    float GetAdjustTankX()
    {
        float CameraSize = camera.orthographicSize;
        // Example for a 1920x1080 screen and size 10: 54 pixels per unit and a view 35.6 units
        // wide, which leaves 4.8 spare units per side beyond 26 columns. WallMeter is then 8 - 4.8
        // = 3.2, and the follow target is clamped to about ±3.2.
        float ScreenPixelPerMeter = Screen.height / (CameraSize * 2);
        float CurrScreenWidth = Screen.width / ScreenPixelPerMeter;
        float HalfCanMoveMeter = (CurrScreenWidth - Fix_COLS)*0.5f;
        float WallMeter = 0;

        if (HalfCanMoveMeter > 0)
        {
            WallMeter += (m_EdgePicGrid - HalfCanMoveMeter);
        }
        else
        {
            // A view narrower than 26 columns widens the limit: a view 20 units wide gives
            // HalfCanMoveMeter -3 and WallMeter 3 + 8 = 11.
            WallMeter += Mathf.Abs(HalfCanMoveMeter) + m_EdgePicGrid;
        }

        float targetX = PlayerTankCreate.instance.SelfTank.transform.position.x;
        if (targetX > WallMeter)
        {
            targetX = WallMeter;
        }
        else if (targetX < -WallMeter)
        {
            targetX = -WallMeter;
        }

        return targetX;
    }


    void OnEndlessBossShown(GameObject boss)
    {
        if(boss != null)
        {
            m_IsBossShow = true;
        }
    }

    void OnCreatePlayerTank(GameObject goTank)
    {
        m_IsPasue = false;
        m_SelfTank = goTank;
    }

    void OnTankDie(GameObject goTank)
    {
        // The player's death pauses the camera, a boss's death resumes forward scrolling, and
        // other tanks change nothing.
        if (Common.isPlayerTank(goTank))
        {
            m_IsPasue = true;
            m_SelfTank = null;
            return;
        }

        if (Common.IsBoss(goTank))
        {
            m_IsBossShow = false;
        }
    }


    void OnCameraSpeedChange(float speed)
    {
        m_SpeedFactor = speed;
    }

}
