/*
 * Fires a weapon at a fixed interval regardless of targets. Awake loads tank attributes, and Start
 * builds the WeaponMode and finds the FirePoint. Update raises the animator's Fire flag, fires 0.3
 * seconds later through Invoke and lowers the flag after 0.5 seconds.
 */
using UnityEngine;

public class FixTimeGun : MonoBehaviour
{
    public enum FIRE_DIRECT
    {
        LEFT = 0,
        RIGHT,
        UP,
        DOWN,
    }

    [Tooltip("物件参数[怪物坦克属性]")]
    public int m_TankResID = 0;

    [Tooltip("动画控制器")]
    public Animator m_AnimatorController;
    private readonly int m_StateName = Animator.StringToHash("Fire");

    [Tooltip("开火方向")]
    public FIRE_DIRECT m_FireDirect;
    private bool m_IsFireState = false;

    private FirePoint m_ObjFirePoint;
    private WeaponMode m_WeaponMode;

    private float m_ShootCD;

    private float m_LastShootTime;
    private float m_FireTime;

    [Tooltip("武器ID")]
    public int m_WeaponID = 2001;

    [Tooltip("射击时间间隔")]
    public float m_TimeSpace = 1.0f;

    

    void Awake()
    {
        ResCtrlSystem rcsys = CGameRoot.GetGameSystem<ResCtrlSystem>();
        conf.ResTank record = rcsys.resMapObject.GetRecord(m_TankResID);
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
        m_WeaponMode = new WeaponMode(this.m_WeaponID);
        m_ShootCD = m_WeaponMode.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_CD] / 1000f; //子弹发射间隔
        m_ObjFirePoint = GetComponentInChildren<FirePoint>();

        m_LastShootTime = 0f;

        m_IsFireState = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The interval counts from the last shot. With m_TimeSpace 1: animation at 1.0, shot at
        // 1.3, flag cleared at 1.5, next animation at 2.3.
        if (m_IsFireState == false && Time.time - m_LastShootTime >= m_TimeSpace)
        {
            //开始准备发射
            m_AnimatorController.SetBool(m_StateName, true);
            m_FireTime = Time.time;
            m_IsFireState = true;
            Invoke("Shoot", 0.3f);
        }

        if (m_IsFireState == true && Time.time - m_FireTime >= 0.5f)
        {
            m_IsFireState = false;
            m_AnimatorController.SetBool(m_StateName, false);
        }

    }

    void Shoot()
    {
        m_ObjFirePoint.Fire(m_WeaponMode, false);
        // Taking the time here rather than at animation start adds the 0.3-second delay to every
        // period.
        m_LastShootTime = Time.time;
    }
}
