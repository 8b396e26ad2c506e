/*
 * Positions the joystick's base and knob objects and lights up the direction buttons, using the
 * state SimulateJoy pushes each frame. The setters only store values, and Show applies them. SetUI
 * must run before SetRadius, because both recompute the knob travel from the base and knob
 * objects.
 */
using UnityEngine;

public class SimulateJoyShow : ISimulateJoyShow
{
	private GameObject m_back;
	private GameObject m_pole;

	private GameObject m_left;
	private GameObject m_up;
	private GameObject m_right;
	private GameObject m_down;

	private bool m_isDrag;

	Vector2 m_centerPos = Vector2.zero;
	Vector2 m_curPos = Vector2.zero;
	float m_radius = 100;
	float _ratio;

	public void SetUI(GameObject back, GameObject pole, GameObject left, GameObject up, GameObject right, GameObject down)
	{
		m_back = back;
		m_pole = pole;
		m_left = left;
		m_up = up;
		m_right = right;
		m_down = down;

		CalculateRadius();
	}

	public void SetCenterPos(Vector3 pos)
	{
		m_centerPos.x = pos.x;
		m_centerPos.y = pos.y;
	}

	public void SetRadius(float r)
	{
		m_radius = r;
		CalculateRadius();
	}

	public void SetCurPos(Vector2 pos)
	{
		m_curPos.x = pos.x;
		m_curPos.y = pos.y;
	}

	public void SetStartDrag(bool drag)
	{
		m_isDrag = drag;
	}

	public void Hide()
	{
		if (HasGameObjects())
		{
			UISprite uISprite = m_back.GetComponent<UISprite>();
			m_back.SetActive(false);
			m_pole.SetActive(false);
		}
	}

	public void Show(Vector2 dir)
	{
		// While timeScale is 0 the display is left as it was.
		if (!HasGameObjects() || Time.timeScale == 0f)
		{
			return;
		}

		// All four buttons are turned off first, so only the current direction's button stays lit.
		ClearBtnHighlight();
        if (m_isDrag)
        {
            HighLightBtn(dir);
        }

		m_back.SetActive(true);
		m_pole.SetActive(true);

        m_back.transform.localPosition = new Vector3(m_centerPos.x, m_centerPos.y, 0);
        if(m_isDrag)
        {
            // The base is enlarged by 1.15 while dragging.
            m_back.transform.localScale = new Vector3(1.15f, 1.15f, 0f);
        }
        else
        {
            m_back.transform.localScale = new Vector3(1f, 1f, 0f);
        }

		if (m_isDrag == false || dir == Vector2.zero)
		{
			m_pole.transform.localPosition = new Vector3(m_centerPos.x, m_centerPos.y, 0);
			return;
		}

		// The direction is a unit axis vector, so the knob sits _ratio from the centre: ratio 100
		// and dir (0,1) put it 100 above.
		m_pole.transform.localPosition = new Vector3(m_centerPos.x + dir.x * _ratio, m_centerPos.y + dir.y * _ratio, 0);
	}

	void ClearBtnHighlight()
	{
        if (!HasGameObjects())
        { 
            return;
        }
        m_up.SetActive(false);
        m_down.SetActive(false);
        m_left.SetActive(false);
        m_right.SetActive(false);
    }

	/// <summary>
	/// A direction from GetFourDir has one nonzero axis, so at most one button lights.
	/// </summary>
	void HighLightBtn(Vector2 dir)
	{
		if (dir.x > 0)
		{
			m_right.SetActive(true);
		}

		if (dir.x < 0)
		{
			m_left.SetActive(true);
		}

		if (dir.y > 0)
		{
			m_up.SetActive(true);
		}

		if (dir.y < 0)
		{
			m_down.SetActive(true);
		}
	}

	private bool HasGameObjects()
	{
		return m_back != null && m_pole != null;
	}

	void CalculateRadius()
	{
		UISprite back = m_back.GetComponent<UISprite>();
		UISprite pole = m_pole.GetComponent<UISprite>();

		// Knob travel is half the base sprite's width when both objects carry a UISprite (width
		// 200 gives 100); otherwise it is the configured radius.
		_ratio = m_radius;
		if (pole != null && back != null)
		{
			_ratio = back.width * 0.5f;
		}
	}
}
