/*
 * Handles the on-screen fire button. Each OnShoot call fires once. After the button has been held
 * for 0.8 s of real time, auto-fire turns on and Update shoots every second frame. OnReleaseMouse
 * ends the hold and restores the normal button image but does not clear m_AutoShoot; only the
 * first OnShoot of the next press does. The player's TankAction is found lazily through
 * PlayerTankCreate.
 */
using UnityEngine;
using conf;
using cs;

public class ShootControl : MonoBehaviour
{
    //按钮按下时间长度, 达到该时常后自动发射
    private float m_HoldTimesAuto = 0.8f;
    //自动发射开始计时
    private float m_HoldBeginTime;
    //是否正按住发射按钮
    private bool m_IsHold;
    //是否自动发射
    private bool m_AutoShoot;
    public bool AutoShoot
    {
        get
        {
            return m_AutoShoot;
        }
    }

    private TankAction m_tankAction;

    public GameObject m_FireBtn;
    public GameObject m_FireNormal;
    public GameObject m_FireClick;



    private void GetTankAction()
    {
        if (m_tankAction == null && PlayerTankCreate.instance != null)
        {
            GameObject oTank = PlayerTankCreate.instance.SelfTank;
            if (oTank != null)
            {
                m_tankAction = oTank.GetComponent<TankAction>();
            }
        }
    }

    void Update()
    {
        GetTankAction();
        if (m_AutoShoot && m_tankAction != null)
        {
            // Fires only on even frame counts, so at 60 fps about 30 shots are attempted per
            // second.
            if (Time.frameCount % 2 == 0)
            {
                m_tankAction.TryShoot();
                if (m_FireNormal && m_FireClick)
                {
                    m_FireNormal.SetActive(false);
                    m_FireClick.SetActive(true);
                }
            }
        }
    }

    public void OnReleaseMouse()
    {
        if (m_FireNormal && m_FireClick)
        {
            m_FireNormal.SetActive(true);
            m_FireClick.SetActive(false);
        }
        m_IsHold = false;

    }
    public void OnShoot()
    {
        GetTankAction();
        // The first call of a press starts the timer. For example, a press begun at 10.0 s turns
        // on auto-fire on a call at 10.8 s or later. realtimeSinceStartup ignores Time.timeScale.
        if (!m_IsHold)
        {
            m_AutoShoot = false;
            m_IsHold = true;
            m_HoldBeginTime = Time.realtimeSinceStartup;
        }

        if (Time.realtimeSinceStartup - m_HoldBeginTime >= m_HoldTimesAuto)
        {
            m_AutoShoot = true;
        }

        // Hold timing still updates when no tank has been found yet.
        if (m_tankAction == null)
        {
            return;
        }
        m_tankAction.TryShoot();
        if (m_FireNormal && m_FireClick)
        {
            m_FireNormal.SetActive(false);
            m_FireClick.SetActive(true);
        }
    }
}
