/*
 * Drives the player's tank from an on-screen movable joystick. Start wires a SimulateJoyShow view
 * and a MovableSimulateJoy together. Each frame, Update waits until the player's tank exists and
 * feeds the current screen scale into the joystick. It then reads the joystick's four-way
 * direction and turns it into a world move or a stop on the tank's TankAction.
 */
using UnityEngine;

public class JoyStickMove : MonoBehaviour
{
    public GameObject m_StickBK;
    public GameObject m_StickPole;
    public GameObject m_BtnUp;
    public GameObject m_BtnDown;
    public GameObject m_BtnLeft;
    public GameObject m_BtnRight;

    [Tooltip("固定摇杆的起始响应位置(鼠标坐标，左下角为0,0)")]
    public Vector3 FixStickPos;
    [Tooltip("固定摇杆的起始响应区域半径，此区域外不响应固定摇杆功能（用于实际操作）")]
    public float FStickClickRd;    
    [Tooltip("固定摇杆的横向/纵向响应范围（用于实际操作）")]
    public float FStickClickRange;

    TankAction m_tankAction;
    TouchPrompt m_touchPrompt = null;
    ISimulateJoy m_joy;
    float _uiScale;

    /// <summary>
    /// Shared by reference with the joystick, so edits made through GetJoyCfg apply on the next
    /// frame.
    /// </summary>
    MovableSimulateJoyCfg m_joyCfg = new MovableSimulateJoyCfg();

    void Start ()
    {      
		SimulateJoyShow csi	= new SimulateJoyShow();
		csi.SetUI (m_StickBK, m_StickPole, m_BtnLeft, m_BtnUp, m_BtnRight, m_BtnDown);

		MovableSimulateJoy stick = new MovableSimulateJoy();
		stick.SetJoyShow(csi);
		stick.SetCenterPos(FixStickPos);
		stick.SetRadius(FStickClickRd);
		stick.SetCfg(m_joyCfg);

        m_joy = stick;
        _uiScale = Common.GetScreenScale();
    }

	public MovableSimulateJoyCfg GetJoyCfg()
	{
		return m_joyCfg;
	}

	void OnEnable()
	{
        _uiScale = Common.GetScreenScale();
    }

    /// <summary>
    /// Binds the tank once and hands it this joystick as its JoyUI; returns false while there is no
    /// creator instance or no tank yet.
    /// </summary>
    bool TryGetTankAction()
    {
        if (m_tankAction == null && PlayerTankCreate.instance != null)
        {
            GameObject playerTank = PlayerTankCreate.instance.SelfTank;
            if(playerTank != null)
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

    void Update ()
    {
        if (m_joy == null) return;

        if (TryGetTankAction() == false)
        {
            m_joy.Hide();
            return;
        }

        if (m_tankAction == null) return;

        // The joystick multiplies touch positions by this scale, so it must be set before reading
        // the joystick.
        m_joy.SetScreenScale(_uiScale);


		Vector2 dir = m_joy.Update();
		if (m_joy.IsDraging() && dir != Vector2.zero)
		{
			if (m_touchPrompt != null)
				m_touchPrompt.SetVector(dir);

			Vector3 moveDir = Vector3.zero;
			// The direction has only one nonzero axis, so a nonzero x means horizontal; otherwise
			// screen y maps to world z.
			if (Mathf.Abs(dir.x) > float.Epsilon)
			{
				moveDir = dir.x < 0 ? Vector3.left : Vector3.right;
			}
			else
			{
				moveDir = dir.y < 0 ? Vector3.back : Vector3.forward;
			}

			m_tankAction.TryMove(moveDir, 1);
			// controllerType 0 marks this joystick as the tank's current driver.
			m_tankAction.controllerType = 0;
		}
		else if(m_tankAction.controllerType == 0)
		{
            // Stops only a tank this joystick was driving, leaving moves made under any other
            // controllerType alone.
            m_tankAction.TryStop();
            if(m_touchPrompt != null)
                m_touchPrompt.SetVector(Vector3.zero);
		}
	}
}
