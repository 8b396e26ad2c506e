/*
 * Drives a stationary missile launcher. Awake loads tank stats from a resource table by ID and
 * disables the component if the record is missing. Start builds the weapon and reads its shoot
 * cooldown. While the player is inside the trigger, each cooldown expiry spawns a warning effect
 * at the player's position and schedules Shoot after the warning delay. Shoot fires a tracking
 * shot at the player and schedules Reset, which restarts the cooldown and allows the next cycle.
 */
using UnityEngine;

public class TrackMissile : MonoBehaviour
{
    [Tooltip("tank属性ID,用于给这个桶指定一些参数[怪物坦克属性]")]
    public int m_TankResID = 203026001;
    [Tooltip("武器ID")]
    public int m_WeaponID = 2016;
    [Tooltip("跟踪攻击半径]")]
    public float m_TrackRange = 10.0f;
    [Tooltip("动画控制器")]
    public Animator m_AnimatorController;
    [Tooltip("爆炸预警特效")]
    public GameObject m_WarningEffect;
    [Tooltip("警告到发射子弹的时间间隔")]
    public float m_WaringTime = 0.5f;

    private bool m_stateIsFire = false;
    private readonly int m_StateName = Animator.StringToHash("Fire");
    private FirePoint m_ObjFirePoint = null;
    private WeaponMode m_WeaponMode = null;
    private float m_ShootCD = 0;
    private float m_LastShootTime = 0;
    /// <summary>
    /// True from the moment a warning is spawned until Reset runs, so Update cannot start a second
    /// cycle while one is pending.
    /// </summary>
    private bool m_FireReadying = false;
    void Awake()
    {
        ResCtrlSystem pResCtrl = CGameRoot.GetGameSystem<ResCtrlSystem>();
        conf.ResTank ResTank = pResCtrl.resMapObject.GetRecord(m_TankResID);
        if (ResTank == null)
        {
            UnityEngine.Debug.Log("ResTank ID=" + m_TankResID + "不存在");
            enabled = false;
            return;
        }
        TankBase pTank = this.GetComponent<TankBase>();
        pTank.InitTankAttrFromTable(ResTank);
    }
    // Use this for initialization
    void Start()
    {
        m_WeaponMode = new WeaponMode(m_WeaponID);
        // The weapon's cooldown attribute is converted from milliseconds to seconds; for example,
        // 2000 becomes 2.0.
        m_ShootCD = m_WeaponMode.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_CD] / 1000.0f;
        m_ObjFirePoint = this.GetComponentInChildren<FirePoint>();
        m_LastShootTime = Time.time;
        m_stateIsFire = false;
        m_AnimatorController.SetBool(m_StateName, m_stateIsFire);
    }

    // Update is called once per frame
    void Update()
    {
        if (m_FireReadying == false && m_stateIsFire == true && (Time.time - m_LastShootTime) > m_ShootCD)
        {
            m_FireReadying = true;
            GameObject pPlayer = PlayerTankCreate.instance.SelfTank;
            if (pPlayer != null)
            {
                Instantiate(m_WarningEffect, pPlayer.transform.position, m_WarningEffect.transform.rotation);
                Invoke("Shoot", m_WaringTime);
            }
        }

        // 5帧检查一次清除逻辑
        if (Time.frameCount % 5 == 0 && PointsSystem.instance.IsInEndlessTower())
        {
            // In endless tower mode, checked every fifth frame, the launcher is destroyed once the
            // main camera is 12 or more units ahead of it along z.
            if ((Camera.main.transform.position.z - transform.position.z) >= 12)
            {
                Destroy(this.gameObject);
            }
        }
    }

    private void Shoot()
    {
        if (PlayerTankCreate.instance.SelfTank)
        {
            // Passing m_stateIsFire rather than true means that if the player left the trigger
            // during the warning, the animation stays off but the shot still fires.
            m_AnimatorController.SetBool(m_StateName, m_stateIsFire);
            m_WeaponMode.SetTrackMode(true, PlayerTankCreate.instance.SelfTank);
            m_ObjFirePoint.Fire(m_WeaponMode, false, null);
        }
        // Reset is scheduled whether or not the player still exists, so the readiness flag clears
        // 0.3 seconds later either way.
        Invoke("Reset", 0.3f);
    }

    private void Reset()
    {
        m_AnimatorController.SetBool(m_StateName, false);
        m_LastShootTime = Time.time;
        m_FireReadying = false;
    }

    void OnTriggerEnter(Collider hit)
    {
        if (null == hit.gameObject)
        {
            return;
        }

        string tag = hit.gameObject.tag;

        //过滤tag
        if (tag != "Player")
        {
            return;
        }


        if (m_stateIsFire == false)
        {
            // Entering only allows firing; the animator is switched on later in Shoot, not here.
            m_stateIsFire = true;
        }
    }

    void OnTriggerExit(Collider hit)
    {
        if (null == hit.gameObject)
        {
            return;
        }

        string tag = hit.gameObject.tag;

        //过滤tag
        if (tag != "Player")
        {
            return;
        }

        // Leaving turns the animation off at once, but a Shoot already scheduled by Invoke still
        // runs.
        m_stateIsFire = false;
        m_AnimatorController.SetBool(m_StateName, m_stateIsFire);
    }
}
