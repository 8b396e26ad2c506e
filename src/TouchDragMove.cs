/*
 * Turns a one-finger swipe into four-way movement of the player's tank. Each frame,
 * UpdateMouseInfoInPhone records the start, current and pause positions of one tracked finger.
 * Update turns the offset from the start into its dominant axis and passes it to TouchPrompt and
 * TankAction.TryMove, or calls TryStop when no drag is under way.
 */
using UnityEngine;

public class TouchDragMove : MonoBehaviour
{
    [Tooltip("容限距离，小于此则不视为拖动了")]
    public float Deviation = 4.0f;  // 容限距离，小于此则不视为拖动了
    private TankAction m_tankAction;
	private TouchPrompt m_touchPrompt;

    private Vector2 m_startPos = Vector2.zero;   // 触碰开始时的位置
    private Vector2 m_stopPos = Vector2.zero;    // 滑动结束时的位置
    private Vector2 m_curPos = Vector2.zero;     // 当前位置

    /// <summary>
    /// Id of the tracked finger, or -1 when none. Other fingers are ignored while one is tracked.
    /// </summary>
    private int _finger;
    private bool _isDrag;
    /// <summary>
    /// Set while the finger holds still. The next move then restarts the offset from m_stopPos, so
    /// after a pause the direction follows the newest swipe.
    /// </summary>
    private bool _stop;

    void Start()
    {
        _finger = -1;
        _isDrag = false;
        _stop = false;
    }

    void Update()
    {
        if (!TryGetTankAction()) return;

        UpdateMouseInfoInPhone();

        if (_isDrag)
        {
            var vector = m_curPos - m_startPos;
            if (vector.SqrMagnitude() < Deviation * Deviation)
                return;

            // Snaps to the larger axis, e.g. (10, -3) becomes (10, 0) and moves right. An exact
            // diagonal does nothing this frame, neither moving nor stopping.
            if (Mathf.Abs(vector.x) > Mathf.Abs(vector.y))
            {
                vector.y = 0.0f;
            }
            else if (Mathf.Abs(vector.x) == Mathf.Abs(vector.y))
            {
                return;
            }
            else
            {
                vector.x = 0.0f;
            }

            if (m_touchPrompt != null)
            {
                m_touchPrompt.SetVector(vector);
            }

            var direction = Vector3.zero;
            if (Mathf.Abs(vector.x) > float.Epsilon)
            {
                direction = (vector.x < 0.0f) ? Vector3.left : Vector3.right;
            }
            else
            {
                direction = (vector.y < 0.0f) ? Vector3.back : Vector3.forward;
            }

            m_tankAction.TryMove(direction, 1);

            m_tankAction.controllerType = 0;
        }
        else
        {
            m_tankAction.TryStop();

			if (m_touchPrompt != null)
			{
				m_touchPrompt.SetVector(Vector2.zero);
			}
        }
    }

    /// <summary>
    /// Caches the player's TankAction and TouchPrompt once the player tank exists; Update does
    /// nothing until then.
    /// </summary>
    private bool TryGetTankAction()
    {
        if (m_tankAction == null && PlayerTankCreate.instance != null)
        {
            var player = PlayerTankCreate.instance.SelfTank;
            if (player != null)
            {
                m_tankAction = player.GetComponent<TankAction>();
				m_touchPrompt = player.GetComponent<TouchPrompt>();

                return true;
            }

            return false;
        }

        return m_tankAction != null;
    }

    private Vector2 GetFitScreenPos(Vector3 pos)
    {
        Vector2 vec2 = new Vector2(pos.x, pos.y);
        // Positions are scaled by Common.GetScreenScale before they are stored or compared.
        return vec2 * Common.GetScreenScale();
    }

    private void UpdateMouseInfoInPhone()
    {
        if (Input.touchCount == 0)
        {
            _isDrag = false;
            return;
        }

        bool changed = false;
        for (int i = 0; i < Input.touchCount; ++i)
        {
            Touch touch = Input.GetTouch(i);
            Vector2 pos;

            // Touches in the bottom-right quarter are skipped, since Unity measures touch
            // positions from the bottom-left corner.
            if (touch.position.x >= Screen.width * 0.5f && touch.position.y <= Screen.height * 0.5f)
            {
                continue;
            }
            else if (_finger >= 0 && touch.fingerId != _finger)
            {
                continue;
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                // An ending or cancelled touch that gets this far resets every position and flag.
                m_startPos = m_curPos = m_stopPos = Vector2.zero;
                _finger = -1;
                _isDrag = false;
                _stop = false;
                break;
            }

            pos = GetFitScreenPos(touch.position);

            if (touch.phase == TouchPhase.Began)
            {
                changed = true;

                if (_finger == -1)
                {
                    _finger = touch.fingerId;
                }

                _isDrag = false;
                _stop = false;

                m_startPos = pos;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                changed = true;
                _isDrag = true;

                m_curPos = pos;

                if (_stop)
                {
                    m_startPos = m_stopPos;
                    _stop = false;
                }
            }
            else if (touch.phase == TouchPhase.Stationary)
            {
                changed = true;
                _stop = true;

                m_curPos = pos;
                m_stopPos = pos;
            }

            // Only the first touch that updates state is processed each frame.
            if (changed)
            {
                break;
            }
        }
    }
}
