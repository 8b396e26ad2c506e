/*
 * Runs a fixed turret that watches one of four compass sectors and fires short bursts at the
 * player's tank while it stands inside. Awake loads tank attributes from a resource record. Start
 * derives three animator state numbers from the facing and reads the weapon's shot cooldown.
 * Update samples PlayerIsEnter and steps a stand → warning → shoot cycle, writing each state
 * number to the animator's integer parameter. The looping shooting sound is keyed by this object's
 * instance ID, so Update and OnDisable stop only this turret's sound.
 */
using UnityEngine;

//Ammo弹头发射,定时定方向发射
public class AutoShootGun : MonoBehaviour
{
    /// <summary>
    /// Order matters: Start multiplies the value by 4 to pick this direction's block of animator
    /// states, and PlayerIsEnter maps UP, LEFT, DOWN and RIGHT to sector centres of 90, 180, 270
    /// and 360 degrees.
    /// </summary>
    public enum SHOOT_DIRECT
    {
        UP = 0,
        LEFT,
        DOWN,
        RIGHT,
    }


    [Tooltip("属性ID,用于给这个对象指定一些参数[怪物坦克属性表中的物件]")]
    public int m_TankResID = 203026001;


    [Tooltip("武器ID")]
    public int m_WeaponID = 2016;

    [Tooltip("攻击范围")]
    public float m_HurtRange = 10.0f;

    [Tooltip("攻击角度范围")]
    public float m_Angle = 25.0f;

    [Tooltip("警告时间")]
    public float m_WaringTime = 1.0f;

    [Tooltip("扫射时间间隔")]
    public float m_ShootTime = 1.0f;

    public SHOOT_DIRECT m_FireDirect = SHOOT_DIRECT.DOWN;

    [Tooltip("动画控制器")]
    public Animator m_AnimatorController;
    /// <summary>
    /// Parameter id used for every state write, hashed once instead of looking the name up per
    /// call.
    /// </summary>
    private readonly int m_StateName = Animator.StringToHash("StateValue");

    private int m_WaringValue;
    private int m_ShootValue;
    private int m_StandValue;

    /// <summary>
    /// Mirror of the animator state last written; Update compares it with the three derived values
    /// instead of reading the animator back.
    /// </summary>
    private int m_CurrValue;

    private FirePoint m_ObjFirePoint;
    private WeaponMode m_WeaponMode;

    /// <summary>
    /// Seconds between single shots inside a burst, from the weapon's cooldown attribute in
    /// milliseconds; m_ShootCDTimer accumulates frame time toward it.
    /// </summary>
    private float m_ShootCD;
    private float m_ShootCDTimer;

    private float m_LastShootTime;
    private float m_FireTime;
    private float m_BeginWaringTime;
    private float m_BeginShootTime;

    /// <summary>
    /// Flipped every m_ShootTime seconds while shooting; the first frame it reads true ends the
    /// shooting state.
    /// </summary>
    private bool m_IsShootWaiting;
    private bool m_hasTankEnter;

    /// <summary>
    /// Shots in the current burst; once it exceeds m_NumSpace (three shots with the value 2) firing
    /// pauses for m_ShootSpace seconds.
    /// </summary>
    private int m_CurrShootNum = 0;
    private float m_ShootSpaceTime;

    private float m_ShootSpace = 0.2f;
    private int m_NumSpace = 2;

    private bool m_bInShoot = false;

    void Awake()
    {
        ResCtrlSystem rcsys = CGameRoot.GetGameSystem<ResCtrlSystem>();
        conf.ResTank record = rcsys.resMapObject.GetRecord(m_TankResID);
        // A missing record only logs; the turret still runs with its TankBase left as it was.
        if (record == null)
        {
            Debug.Log("ResTank ID=" + m_TankResID.ToString() + "不存在");
            return;
        }

        TankBase tankbase = base.GetComponent<TankBase>();
        tankbase.InitTankAttrFromTable(record);
    }

    // Use this for initialization
    void Start()
    {
        // Each direction owns four consecutive animator values: DOWN (2) gives an offset of 8, so
        // warning 9, stand 10 and shoot 11.
        int dirInc = (int)m_FireDirect * 4;
        m_StandValue = (2 + dirInc);
        m_WaringValue = (1 + dirInc);
        m_ShootValue = (3 + dirInc);
        m_CurrValue = m_AnimatorController.GetInteger(m_StateName);
        m_WeaponMode = new WeaponMode(this.m_WeaponID);
        m_ShootCD = m_WeaponMode.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_CD] / 1000f; //子弹发射间隔
        m_ObjFirePoint = GetComponentInChildren<FirePoint>();

        m_LastShootTime = 0f;
        m_AnimatorController.SetInteger(m_StateName, m_StandValue);
        m_CurrValue = m_StandValue;

        m_hasTankEnter = false;
    }

    /// <summary>
    /// True when the player's tank is within m_HurtRange and its bearing in the XZ plane lies
    /// inside the m_Angle-wide sector centred on the firing direction.
    /// </summary>
    private bool PlayerIsEnter()
    {
        if (PlayerTankCreate.instance.SelfTank == null)
        {
            return false;
        }

        if (Vector3.Distance(this.gameObject.transform.position, PlayerTankCreate.instance.SelfTank.transform.position) > this.m_HurtRange)
        {
            return false;
        }

        Vector3 vecTankPos = PlayerTankCreate.instance.SelfTank.transform.position - this.gameObject.transform.position;
        vecTankPos.y = 0;

        //从右往逆时针,范围是0~360度
        Vector2 vecTankDir = Vector2.zero;
        vecTankDir.x = vecTankPos.x;
        vecTankDir.y = vecTankPos.z;
        // Vector3.Angle yields 0 to 180; the sign of z turns it into a full bearing, e.g. a tank
        // straight along −z gives 90, then 270.
        float flTankAngle = Vector3.Angle(Vector2.right, vecTankDir);
        if (vecTankPos.z < 0)
        {
            flTankAngle = 360f - flTankAngle;
        }

        float flGunToAngle = 0.0f;
        float flGunToAngle1 = 0f;
        float flHalfAngle = m_Angle * 0.5f;
        // Small positive bearings are lifted above 360 so the RIGHT sector, spanning 360 − half to
        // 360 + half, can match them: with m_Angle 25, a bearing of 5 becomes 365 and falls in
        // 347.5–372.5.
        if (flTankAngle > 0f && flTankAngle < flHalfAngle)
        {
            flTankAngle += 360f;
        }
        switch (this.m_FireDirect)
        {
            case SHOOT_DIRECT.UP:
                flGunToAngle = 90 - flHalfAngle;

                break;
            case SHOOT_DIRECT.LEFT:
                flGunToAngle = 180 - flHalfAngle;

                break;
            case SHOOT_DIRECT.DOWN:
                flGunToAngle = 270 - flHalfAngle;

                break;
            case SHOOT_DIRECT.RIGHT:
                flGunToAngle = 360 - flHalfAngle;

                break;
            default:
                break;
        }
        // Sector runs from centre − half to centre + half; for UP with m_Angle 25 that is 77.5 to
        // 102.5 degrees.
        flGunToAngle1 = flGunToAngle + this.m_Angle;
        if (flTankAngle >= flGunToAngle && flTankAngle <= flGunToAngle1)
        {
            return true;
        }

        return false;
    }

    void OnDisable()
    {
        if (AudioManager.instance != null)
        {
            AudioManager.instance.StopEffectSoundByType(ClipType.AUTOGUNSHOOT, this.gameObject.GetInstanceID());
        }
    }

    void Update()
    {
        if (PointsSystem.instance.IsInEndlessTower())
        {
            // In the endless tower the turret is removed once the camera is 12 or more units past
            // it along z.
            if(Camera.main.transform.position.z - base.transform.position.z >= 12)
            {
                Object.Destroy(this.gameObject);
                return;
            }
        }

        // The sector test runs only on every tenth frame; between samples the last result is
        // reused.
        if (Time.frameCount % 10 == 0)
        {
            m_hasTankEnter = PlayerIsEnter();
        }

        //处理离开的情况
        if (m_hasTankEnter == false && m_CurrValue == m_StandValue)
        {
            //离开状态
            if (m_bInShoot)
            {
                // Stops the looping sound once when the turret is back in stand with no target;
                // m_bInShoot prevents repeated stop calls.
                AudioManager.instance.StopEffectSoundByType(ClipType.AUTOGUNSHOOT, this.gameObject.GetInstanceID());
                m_bInShoot = false;
            }
            return;
        }

        // A frame with a target while standing starts the warning animation and its timer.
        if (m_CurrValue == m_StandValue)
        {
            m_CurrValue = m_WaringValue;
            m_AnimatorController.SetInteger(m_StateName, m_CurrValue);
            m_BeginWaringTime = Time.time;
        }

        if (m_CurrValue == m_WaringValue)
        {
            // After m_WaringTime seconds of warning, shooting begins with a fresh firing window
            // and the loop sound is started under this object's instance ID.
            if (Time.time - m_BeginWaringTime > m_WaringTime)
            {
                m_CurrValue = m_ShootValue;
                m_AnimatorController.SetInteger(m_StateName, m_CurrValue);
                m_LastShootTime = Time.time;
                m_IsShootWaiting = false;

                m_bInShoot = true;
                AudioManager.instance.PlayEffectSoundByType(ClipType.AUTOGUNSHOOT, true, this.gameObject.GetInstanceID());
            }
        }
        else if (m_CurrValue == m_ShootValue)
        {
            // Shooting lasts one m_ShootTime window: when it expires the flag flips to waiting,
            // and the next frame inside the new window takes the last branch and leaves the
            // shooting state.
            if (Time.time - m_LastShootTime > m_ShootTime)
            {
                m_LastShootTime = Time.time;
                m_IsShootWaiting = !m_IsShootWaiting;
            }
            else if (m_IsShootWaiting == false)
            {
                // The burst gap is measured from the previous reset, not from the last shot, so a
                // burst that took longer than m_ShootSpace resumes at once.
                if (m_CurrShootNum > m_NumSpace)
                {
                    if (Time.time - m_ShootSpaceTime > m_ShootSpace)
                    {
                        m_ShootSpaceTime = Time.time;
                        m_CurrShootNum = 0;
                        return;
                    }
                    else
                    {
                        //等待发射完成
                        return;
                    }
                }

                if (m_CurrShootNum <= m_NumSpace)
                {
                    // The timer and shot count carry over between shooting windows, so a new
                    // window may continue a partial burst.
                    m_ShootCDTimer = m_ShootCDTimer + Time.deltaTime;
                    if (m_ShootCDTimer >= m_ShootCD)
                    {
                        m_ShootCDTimer = 0;
                        m_ObjFirePoint.Fire(m_WeaponMode, false);
                        ++m_CurrShootNum;
                    } 
                }
            }
            else
            {
                // With the target still in the sector the cycle restarts at warning; otherwise it
                // returns to stand, where the leave branch stops the sound.
                if (m_hasTankEnter)
                {
                    m_CurrValue = m_WaringValue;
                    m_AnimatorController.SetInteger(m_StateName, m_CurrValue);
                    m_BeginWaringTime = Time.time;
                }
                else
                {
                    m_CurrValue = m_StandValue;
                    m_AnimatorController.SetInteger(m_StateName, m_CurrValue);
                }
            }
        }
    }
}
