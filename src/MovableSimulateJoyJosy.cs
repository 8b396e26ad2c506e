/*
 * Implements a joystick whose base can follow the finger. MovableSimulateJoyCfg holds the
 * tunables, which every part reads live. Each frame, MovableSimulateJoy snaps the base back to its
 * rest position when idle or fixed. While dragging, it pulls the base so the finger stays within
 * radius, then hands the base to the clip object chosen by clipType. The plain clips bound the
 * base with a circle or a rectangle. The friction clips run a small simulation in which the base
 * jumps to its target but slides slowly along the boundary once it hits it.
 */
using UnityEngine;

public class MovableSimulateJoyCfg
{
	public bool isFixed = false;

	/// <summary>
	/// Rest position of the base; radius is the farthest the finger may get from the base before
	/// the base is dragged along.
	/// </summary>
	public Vector2 centerPos = new Vector2(150, 150);
	public int radius = 70;
	/// <summary>
	/// Radius of the dead zone around the base.
	/// </summary>
	public int noResponseRange = 30;

    public MovableSimulateJoyClipType clipType = MovableSimulateJoyClipType.Friction_CIRCLE;
	
	/// <summary>
	/// Screen rectangle for the rectangle clips; with these defaults and radius 70, the base centre
	/// stays within 70..230 on both axes.
	/// </summary>
	public int clipTop = 300;
	public int clipBottom = 0;
	public int clipLeft = 0;
	public int clipRight = 300;

	public Vector2 clipCenterPos = new Vector2(150, 150);
	public int clipRadius = 120;
    /// <summary>
    /// A drag starts only within this distance of the rest position.
    /// </summary>
    public int responseRange = 500;
}
/// <summary>
/// Simulated base position that chases a target point; subclasses define the boundary through
/// CheckCollided and LimitByBigShape.
/// </summary>
internal class CirlceInBigShapePhyMove
{
	protected MovableSimulateJoyCfg _cfg;
	protected Vector2 _smallCirclePos = Vector2.zero;
	protected float _smallCircleRadius;
	
	private bool _lastIsCollided;
	private float _startCollidedTime;

	private float _curTime;
	private float _startStationaryTime;
	private bool _lastTTouchStationary;

	// consts
	float _slowlyVelocity = 1.0f;
	float _fastlyVelocity = 1000.0f;
	/// <summary>
	/// The probe step length is _slowlyVelocity * deltaTime * 10; _fastlyVelocity makes free
	/// movement reach the target in one frame.
	/// </summary>
	float _checkInterval = 0.03f;

	Vector2 _velocity = new Vector2(0, 0);
	Vector2 _lastTouchPos = Vector2.zero;

	public void SetCfg(MovableSimulateJoyCfg cfg)
	{
		_cfg = cfg;
		SetSmallCircle(_cfg.centerPos, _cfg.radius);
	}

	public void SetSmallCircle(Vector2 pos, float radius) 
	{
		_smallCirclePos = pos;
		_smallCircleRadius = radius;
	}

	public Vector2 Update(Vector2 touchPos, Vector2 dragPos)
	{
		// Radius is re-read each call so config edits take effect, while the position carries over
		// between calls.
		SetSmallCircle(_smallCirclePos, _cfg.radius);

		_curTime += Time.deltaTime;

		// Probes a short step toward the target to tell whether the base is pressed against the
		// boundary or merely resting on it.
		bool smallStepCollided = CheckCollidedBySmallStepMove(dragPos);

		CalcMoveVelocity(dragPos, smallStepCollided);

		Move(touchPos, dragPos, smallStepCollided);

		return _smallCirclePos;
	}

	private bool CheckCollidedBySmallStepMove(Vector2 dragPos)
	{
		Vector2 smallStepVelocity = (dragPos - _smallCirclePos).normalized * _slowlyVelocity;
		Vector2 smallStepPos = _smallCirclePos + smallStepVelocity * Time.deltaTime * 10;

		return CheckCollided(smallStepPos);
	}

	private void CalcMoveVelocity(Vector2 dragPos, bool smallStepCollided)
	{
		Vector2 dist = dragPos - _smallCirclePos;

		// Pressed against the boundary two frames in a row: speed grows with the square of the
		// time since contact began. For example, 0.5 s in gives velocity dist*0.25, so the base
		// creeps along the edge like friction.
		if (smallStepCollided && _lastIsCollided)
		{
			float costTime = (getCurTime() - _startCollidedTime);
			_velocity = dist * (costTime * costTime);
		}
		else
		{
			// Free movement: any frame longer than 1 ms makes this step overshoot, and the
			// overshoot is snapped to the target below.
			_velocity = dist * _fastlyVelocity;
		}
	}

	private void Move(Vector2 touchPos, Vector2 dragPos, bool smallStepCollided)
	{
		Vector2 pos = _smallCirclePos + _velocity * Time.deltaTime;
		// Overshooting or hitting the target ends the move there and restarts the contact timer.
		if (IsArrivedDragPos(pos, dragPos))
		{
			pos = dragPos;
			ResetCollidedInfo();
		}

		if (IsTouchStationary(touchPos))
		{
			_lastTTouchStationary = true;
		}
		else if (_lastTTouchStationary == true)
		{
			// A finger that rests for over 0.5 s and then moves again restarts the contact timer,
			// so sliding begins slowly again.
			_lastTTouchStationary = false;
			ResetCollidedInfo();
		}

		if (CheckCollided(pos) == false)
		{
			_smallCirclePos = pos;
			_lastIsCollided = false;
			return;
		}

		// A fresh contact restarts the timer before the position is pushed back inside the
		// boundary.
		if (_lastIsCollided == false || smallStepCollided == false)
		{
			// 第一次碰撞
			ResetCollidedInfo();
		}

		_smallCirclePos = LimitByBigShape(pos);
		_lastIsCollided = true;
	}

	protected virtual Vector2 LimitByBigShape(Vector2 pos) 
	{
		return pos;
	}

	protected virtual bool CheckCollided(Vector2 pos) 
	{
		return false;
	}

	private float getCurTime()
	{
		return _curTime;
	}

	private bool IsArrivedDragPos(Vector2 pos, Vector2 dragPos)
	{
		// Arrival means this frame's step is at least as long as the remaining distance.
		return (pos - _smallCirclePos).sqrMagnitude >= (dragPos - _smallCirclePos).sqrMagnitude;
	}

	private bool IsTouchStationary(Vector2 touchPos)
	{
		// Moves of 2 pixels or less (squared distance 4) count as standing still.
		if ((touchPos - _lastTouchPos).sqrMagnitude > 4)
		{
			_lastTouchPos = touchPos;
			_startStationaryTime = getCurTime();
		}

		return (getCurTime() - _startStationaryTime) > 0.5f;
	}

	private void ResetCollidedInfo()
	{
		_velocity.x = _velocity.y = 0;
		_startCollidedTime = getCurTime();
	}
}
/// <summary>
/// Circle boundary: the base centre may lie at most clipRadius minus the base radius from
/// clipCenterPos, which is 50 with the defaults.
/// </summary>
internal class CirlceInCirlcePhyMove : CirlceInBigShapePhyMove
{
	protected override Vector2 LimitByBigShape(Vector2 pos)
	{
		Vector2 dist = (pos - _cfg.clipCenterPos);
		float dist_m = dist.magnitude;

		// Projects the point radially onto that limit circle.
		return _cfg.clipCenterPos + dist * ((_cfg.clipRadius - _smallCircleRadius) / dist_m);
	}

	protected override bool CheckCollided(Vector2 pos)
	{
		float radius = _cfg.clipRadius - _smallCircleRadius;
		return (pos - _cfg.clipCenterPos).sqrMagnitude >= radius * radius;
	}
}
/// <summary>
/// Rectangle boundary: the base centre must stay at least its radius away from every clip edge.
/// </summary>
internal class CirlceInRectPhyMove : CirlceInBigShapePhyMove
{
	protected override Vector2 LimitByBigShape(Vector2 pos)
	{
		pos.x = MathEx.Clampf(pos.x, _cfg.clipLeft + _smallCircleRadius, _cfg.clipRight - _smallCircleRadius);
		pos.y = MathEx.Clampf(pos.y, _cfg.clipBottom + _smallCircleRadius, _cfg.clipTop - _smallCircleRadius);

		return pos;
	}

	protected override bool CheckCollided(Vector2 pos)
	{
		return 
			pos.x - _smallCircleRadius <= _cfg.clipLeft || 
			pos.x + _smallCircleRadius >= _cfg.clipRight ||
			pos.y - _smallCircleRadius <= _cfg.clipBottom ||
			pos.y + _smallCircleRadius >= _cfg.clipTop;
	}
}
/// <summary>
/// Strategy for bounding the base; this base version leaves the dragged position unchanged.
/// </summary>
internal class MovableSimulateJoyClip
{
	protected MovableSimulateJoyCfg _cfg;
	protected Vector2 _lastCenterPos = Vector2.zero;

	public virtual void SetCfg(MovableSimulateJoyCfg cfg) 
	{
		_cfg = cfg;
	}

	public void SetLastCenterPos(Vector2 pos)
	{
		_lastCenterPos = pos;
	}

	public virtual Vector2 clip(Vector2 curPos, Vector2 centerPos) 
	{
		return centerPos;
	}
}
/// <summary>
/// Judges by the finger, not the base. If the finger is outside clipRadius, the base is placed on
/// the clip circle in the finger's direction: centre (150,150), radius 120 and finger (450,150)
/// give (270,150).
/// </summary>
internal class MovableSimulateJoyCommCircleClip : MovableSimulateJoyClip
{
	public override Vector2 clip(Vector2 curPos, Vector2 centerPos)
	{
		Vector2 dist = (curPos - _cfg.clipCenterPos);
		float dist_m = dist.magnitude;

		if (dist_m > _cfg.clipRadius)
		{
			centerPos = _cfg.clipCenterPos + dist * (float)_cfg.clipRadius / dist_m;
		}

		return centerPos;
	}
}

/// <summary>
/// Friction clips take the finger as touch input and the dragged base position as the target; the
/// returned position is the simulated one.
/// </summary>
internal class MovableSimulateJoyFrictionCircleClip : MovableSimulateJoyClip
{
	CirlceInCirlcePhyMove _phy = new CirlceInCirlcePhyMove();

	public override void SetCfg(MovableSimulateJoyCfg cfg)
	{
		base.SetCfg(cfg);
		_phy.SetCfg(_cfg);
	}

	public override Vector2 clip(Vector2 curPos, Vector2 centerPos)
	{
		return _phy.Update(curPos, centerPos);
	}
}

/// <summary>
/// Clamps the base into the clip rectangle shrunk by radius on every side.
/// </summary>
internal class MovableSimulateJoyCommRectClip : MovableSimulateJoyClip
{
	public override Vector2 clip(Vector2 curPos, Vector2 centerPos)
	{
		centerPos.x = MathEx.Clampf(centerPos.x, _cfg.clipLeft + _cfg.radius, _cfg.clipRight - _cfg.radius);
		centerPos.y = MathEx.Clampf(centerPos.y, _cfg.clipBottom + _cfg.radius, _cfg.clipTop - _cfg.radius);

		return centerPos;
	}
}
internal class MovableSimulateJoyFrictionRectClip : MovableSimulateJoyClip
{
	CirlceInRectPhyMove _phy = new CirlceInRectPhyMove();

	public override void SetCfg(MovableSimulateJoyCfg cfg)
	{
		base.SetCfg(cfg);
		_phy.SetCfg(_cfg);
	}

	public override Vector2 clip(Vector2 curPos, Vector2 centerPos)
	{
		return _phy.Update(curPos, centerPos);
	}
}
public class MovableSimulateJoy : SimulateJoy
{
	MovableSimulateJoyCfg _cfg;

    /// <summary>
    /// Indexed by the numeric value of clipType, so this order must match that enum's values.
    /// </summary>
    MovableSimulateJoyClip[] _clips = new MovableSimulateJoyClip[] {	new MovableSimulateJoyCommCircleClip(),
																		new MovableSimulateJoyFrictionCircleClip(),
																		new MovableSimulateJoyCommRectClip(),
																		new MovableSimulateJoyFrictionRectClip()
	};

	public void SetCfg(MovableSimulateJoyCfg cfg)
	{
		_cfg = cfg;

		foreach (MovableSimulateJoyClip clip in _clips)
		{
			clip.SetCfg(_cfg);
		}
	}

	protected override bool InDragArea(Vector2 pos)
	{
        // Measured from _defaultCenterPos, which AdjustCenterPos refreshes from the config each
        // frame.
        return (pos - _defaultCenterPos).SqrMagnitude() < (_cfg.responseRange * _cfg.responseRange);
	}

	protected override bool InNoResponseRange(Vector2 dist)
	{
		return dist.SqrMagnitude() < _cfg.noResponseRange * _cfg.noResponseRange;
	}

	protected override void AdjustCenterPos()
	{
		// Stores the centre on the active clip before anything moves it this frame.
		GetClipHandler().SetLastCenterPos(_centerPos);
		_defaultCenterPos = _cfg.centerPos;

		if (_isDrag == false || _cfg.isFixed)
		{
			ResetCenterPosToDefaultPos();
			return;
		}

		DragCenterPos();

		ClipCenterPos();
	}

	private void ResetCenterPosToDefaultPos()
	{
		_centerPos = _defaultCenterPos;
	}

	private void DragCenterPos()
	{
		// When the finger is farther than radius, the base is pulled onto the line to the finger
		// at exactly radius: base (150,150), finger (300,150) and radius 70 give (230,150).
		Vector2 dist = _centerPos - _curPos;
		float mgnitude = dist.magnitude;
        float r = _cfg.radius;
		if (mgnitude > r)
		{
			_centerPos.x = _curPos.x + dist.x * r / mgnitude;
			_centerPos.y = _curPos.y + dist.y * r / mgnitude;
		}
	}

	private void ClipCenterPos()
	{
		_centerPos = GetClipHandler().clip(_curPos, _centerPos);
	}

	private MovableSimulateJoyClip GetClipHandler()
	{
		return _clips[(int)_cfg.clipType];
	}
}
