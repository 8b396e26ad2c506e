/*
 * Drives the player's tank from four fixed direction buttons. Start builds a StickBtnShow and a
 * BtnSimulateJoy centred at FixStickPos with a square dead zone, and moves this object to that
 * position. Update then follows the same path as the movable joystick. It waits for the player's
 * tank, reads a four-way direction and turns it into a tank move or stop.
 */
using UnityEngine;

public class StickBtnMove : MonoBehaviour {

    public GameObject m_BtnUp;
    public GameObject m_BtnDown;
    public GameObject m_BtnLeft;
    public GameObject m_BtnRight;

    [Tooltip("固定摇杆的起始响应位置(鼠标坐标，左下角为0,0)")]
    public Vector3 FixStickPos;
    [Tooltip("固定摇杆的响应区域半径，此区域外不响应固定摇杆功能（用于实际操作）")]
    public float FStickClickRd;
    [Tooltip("固定摇杆的横向/纵向响应范围（用于实际操作）")]
    public float FStickClickRange;
    [Tooltip("中间无响应区矩形的边长")]
    public float NoResponseEgdeLength;

    TankAction m_tankAction;
    TouchPrompt m_touchPrompt = null;
    ISimulateJoy m_joy;
    float _uiScale = 0;    
    void Start () {       
        StickBtnShow csi = new StickBtnShow();
        csi.SetUI(m_BtnUp, m_BtnDown, m_BtnLeft, m_BtnRight);

        m_joy = new BtnSimulateJoy();
        m_joy.SetJoyShow(csi);
        m_joy.SetCenterPos(FixStickPos);
        m_joy.SetRadius(FStickClickRd);
        // Passes half the edge length, because BtnSimulateJoy tests each axis against this value;
        // an edge of 40 gives a 40x40 dead square.
        m_joy.SetNoResponseRange(NoResponseEgdeLength / 2);

        transform.localPosition = FixStickPos;
        _uiScale = Common.GetScreenScale();
    }

    /// <summary>
    /// 设置中心无响应区的半径
    /// </summary>
    public void SetNoResponseRadius(float noResponseRadius)
    {
        if(m_joy!=null)
        {
            // Start always assigns a BtnSimulateJoy, so this cast holds once Start has run; before
            // that, the call does nothing.
            BtnSimulateJoy joy = (BtnSimulateJoy)m_joy;
            joy.SetNoResponseRange(noResponseRadius);
        }
    }

    void OnEnable()
    {
        _uiScale = Common.GetScreenScale();
    }

    bool TryGetTankAction()
    {
        // Binds the player's tank once and hands it this joystick as its JoyUI; returns false
        // until the tank exists.
        if (m_tankAction == null)
        {

            GameObject playerTank = PlayerTankCreate.instance.SelfTank;
            if (playerTank != null)
            {
                m_tankAction = playerTank.GetComponent<TankAction>();
                m_touchPrompt = playerTank.GetComponent<TouchPrompt>();
                m_tankAction.JoyUI = m_joy;
                return true;
            }
            return false;
        }

        return true;
    }

    void Update()
    {
        if (TryGetTankAction() == false)
        {
            m_joy.Hide();
            return;
        }

        // The scale must be set before the joystick's Update, which multiplies touch positions by
        // it.
        m_joy.SetScreenScale(_uiScale);

        Vector2 dir = m_joy.Update();
        if (m_joy.IsDraging() && dir != Vector2.zero)
        {
            if (m_touchPrompt != null)
                m_touchPrompt.SetVector(dir);

            Vector3 moveDir = Vector3.zero;
            // The direction has one nonzero axis: a nonzero x means left or right; otherwise
            // screen y becomes world back or forward.
            if (Mathf.Abs(dir.x) > float.Epsilon)
            {
                moveDir = dir.x < 0 ? Vector3.left : Vector3.right;
            }
            else
            {
                moveDir = dir.y < 0 ? Vector3.back : Vector3.forward;
            }

            m_tankAction.TryMove(moveDir, 1);

            m_tankAction.controllerType = 0;
        }
        else if (m_tankAction.controllerType == 0)
        {
            // Stops only a tank last driven by this control, which is marked by controllerType 0.
            m_tankAction.TryStop();
            if (m_touchPrompt != null)
                m_touchPrompt.SetVector(Vector3.zero);
        }
    }
}
