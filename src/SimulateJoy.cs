/*
 * Turns touches into a four-way joystick direction and pushes the result to a view. Each Update
 * resets the drag flag and scans touches until one lands in the drag area. It then lets subclasses
 * move the base through AdjustCenterPos and sends the base, finger and drag state to the
 * ISimulateJoyShow. It returns a unit axis vector or zero. Subclasses change behaviour through
 * InDragArea, InNoResponseRange and AdjustCenterPos.
 */
using UnityEngine;

public interface ISimulateJoyShow
{
	void SetCenterPos(Vector3 pos);
	void SetRadius(float r);
	void SetCurPos(Vector2 pos);
	void SetStartDrag(bool drag);
	void Hide();
	void Show(Vector2 dir);
}
/// <summary>
/// Do-nothing view used until a real one is set, so the joystick runs without null checks.
/// </summary>
public class NullSimulateJoyShow : ISimulateJoyShow
{
	public void SetCenterPos(Vector3 pos) { }
	public void SetRadius(float r) { }
	public void SetCurPos(Vector2 pos) { }
	public void SetStartDrag(bool drag) { }
	public void Hide() { }
	public void Show(Vector2 dir) { }
}
public class SimulateJoy : ISimulateJoy
{
	protected bool _isDrag;
	bool _isMouseDown;
	
	ISimulateJoyShow _joyShow = new NullSimulateJoyShow();
	
	protected Vector2 _defaultCenterPos = Vector2.zero;
	protected Vector2 _curPos = Vector2.zero;
	protected Vector2 _centerPos = Vector2.zero;
	protected float _screenScale = 1;

	protected float _radius = 350;
	protected float _noResponseRange = 10;

	public bool IsDraging()
	{
		return _isDrag;
	}

	public void SetJoyShow(ISimulateJoyShow joyShow)
	{
		_joyShow = joyShow;
		if (_joyShow == null)
		{
			_joyShow = new NullSimulateJoyShow();
		}
	}

	public void SetScreenScale(float scale)
	{
		_screenScale = scale;
	}

	public void SetCenterPos(Vector3 pos)
	{
		_centerPos.x = pos.x;
		_centerPos.y = pos.y;

		// Also becomes the rest position the base returns to when a drag ends.
		_defaultCenterPos = _centerPos; 
	}

	public void SetRadius(float r)
	{
		_radius = r;

		_joyShow.SetRadius(r);
	}

    public void SetNoResponseRange(float range)
    {
        _noResponseRange = range;
    }

	public Vector2 GetFourDir()
	{
		Vector2 dir = GetDir();

		// Keeps only the larger axis, and a tie keeps y: for example, (30,-10) becomes (1,0).
		if (Mathf.Abs(dir.x) > Mathf.Abs(dir.y))
		{
			dir.y = 0;
		}
		else
		{
			dir.x = 0;
		}

		return dir.normalized;
	}

    public void Hide()
    {
        _joyShow.Hide();
    }

	public Vector2 Update()
	{
		// _isDrag is rebuilt from scratch here, so the drag state never survives a frame without a
		// qualifying touch.
		UpdateMouseInfoInPhone();

		AdjustCenterPos();

		_joyShow.SetCenterPos(_centerPos);
		_joyShow.SetCurPos(_curPos);
		_joyShow.SetStartDrag(_isDrag);

		Vector2 dir = GetFourDir();
		_joyShow.Show(dir);
		return dir;
	}

	protected virtual void AdjustCenterPos()
	{
		
	}

	Vector2 GetFitScreenPos(Vector3 pos)
	{
		Vector2 pixPos = new Vector2(pos.x, pos.y);
		// Converts pixel coordinates into UI units using the scale set by the owner.
		return pixPos * _screenScale;
	}

	void UpdateMouseInfoInEditor()
	{
		if (Input.GetMouseButtonUp(0))
		{
			DragEnded();
			_isMouseDown = false;
			return;
		}

		if (Input.GetMouseButtonDown(0) || _isMouseDown)
		{
			DragHandle(Input.mousePosition);
			_isMouseDown = true;
		}
	}

	private void UpdateMouseInfoInPhone()
	{
		_isDrag = false;

		// Scanning stops at the first touch inside the drag area, but _curPos still holds the last
		// touch examined.
		for (int i = 0; _isDrag == false && i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			DragHandle(touch.position);
		}

		if (_isDrag == false)
		{
			// No touch qualified, so the base returns to its rest position.
			DragEnded();
		}
	}

	private void DragEnded()
	{
		_centerPos = _defaultCenterPos;
		_isDrag = false;
	}

	private void DragHandle(Vector3 touchPosition)
	{
		_curPos = GetFitScreenPos(touchPosition);

		if (InDragArea(_curPos))
		{

			_isDrag = true;
		}
	}

	private Vector2 GetDir()
	{
		Vector2 dist = _curPos - _centerPos;
		// No direction while idle or inside the dead zone, so a resting thumb produces no
		// movement.
		if (_isDrag == false || InNoResponseRange(dist))
		{
			return Vector2.zero;
		}

		return dist;
	}

    protected virtual bool InDragArea(Vector2 pos)
    {
        return (pos - _defaultCenterPos).sqrMagnitude < _radius * _radius;
    }

	protected virtual bool InNoResponseRange(Vector2 dist)
	{
		return dist.sqrMagnitude < _noResponseRange * _noResponseRange;
	}
}
