/*
 * Drives a tank along a route of points placed in the scene. PatrolRoute holds the ordered points
 * and the ping-pong flag. PatrolPoint caches its position in Awake and counts down an optional
 * stop time. PatrolMoveController puts the tank on point 0 in Start, steers it toward the next
 * point on each Update, waits at points that have a stop time, and pauses while the collision
 * detector reports a contact.
 */
using UnityEngine;
using System.Collections.Generic;

public class PatrolMoveController : MonoBehaviour 
{
	[Tooltip("沿着此路径自动前行")]
	public PatrolRoute					patrolRoute;
	[Tooltip("判断是否到达某个导航点的误差半径")]
	public float						patrolPointRadius 	= 0.1f;
	[Tooltip("是否只走一次")]
	public bool 						Once = true;

	TankMotor 							_motor;
	TankDetectCollision 				_tdc;
	/// <summary>
	/// Index of the point being steered toward. When Once is set, -1 means the route is finished.
	/// </summary>
	int 								_nextPatrolPoint;
	int 								_patrolDirection;
	PatrolPoint 						_waitAtPoint;
	
	bool 								_paused;
	
	void Awake()
	{
		if(patrolRoute == null || patrolRoute.patrolPoints.Count == 0) {
			enabled = false;
			return;
		}
	}
	void Start()
	{
		_motor 	= GetComponent<TankMotor>();
		_tdc 	= GetComponent<TankDetectCollision>();
		
		_nextPatrolPoint = 1;
		_patrolDirection = 1;

		transform.position = patrolRoute.patrolPoints[0].position;
		if(patrolRoute.patrolPoints[0].WaitForSeconds > 0) _waitAtPoint = patrolRoute.patrolPoints[0];
		else _waitAtPoint = null;
	}
	void FixedUpdate()
	{
		// The pause flag is recomputed on every physics step from the detector, so it overrides
		// any value set through Paused.
		if(_tdc != null && _tdc.curCollisionObj != null){
			_paused = true;
		}
		else {
			_paused = false;
		}
	}
	void Update()
	{
		if(_nextPatrolPoint < 0 && Once) return;
		if(_paused) return;
		
		if(_waitAtPoint != null && _waitAtPoint.WaitForCountDown()) return; // wait until sleeping is completed
		
		PatrolPoint nextPoint = patrolRoute.patrolPoints[_nextPatrolPoint];
		Vector3 point = nextPoint.position - transform.position;
		point.y = 0;

		bool bNeedMove = false;
		// Height is zeroed, so only horizontal distance counts. With a radius of 0.1 the limit is
		// 0.01; a horizontal distance of 0.05 gives 0.0025, so the point counts as reached.
		if (point.sqrMagnitude < (patrolPointRadius * patrolPointRadius))
		{
			// advance to next patrol point
			_nextPatrolPoint += _patrolDirection;
			// if there is no more patrol points
			if(_nextPatrolPoint < 0)  {
				// The index drops below zero only while a ping-pong route runs backward. The tank
				// then heads forward again to point 1, or stops if Once is set.
				_nextPatrolPoint = Once ? -1 : 1;
				_patrolDirection = 1;
			}
			else if(_nextPatrolPoint >= patrolRoute.patrolPoints.Count) {
				// if pingpong
				if(patrolRoute.pingPong) {
					_patrolDirection = -1;
					// With 4 points, reaching index 3 makes point 2 the next target, and the tank
					// then travels backward.
					_nextPatrolPoint = patrolRoute.patrolPoints.Count - 2;
				}
				// else return to the first one
				else
					_nextPatrolPoint = Once?-1:0;
			}

			// The stop time belongs to the point just reached. Its countdown is restarted so that
			// Update returns early until it runs out.
			if(nextPoint.WaitForSeconds > 0) {
				_waitAtPoint = nextPoint;
				_waitAtPoint.ResetCountDown();
			}
			else _waitAtPoint = null;

			if(_nextPatrolPoint != -1)
				bNeedMove = true;
		}
		
		// && binds tighter than ||. A move is issued while heading forward to point 1, right after
		// advancing, or on every 10th frame; on other frames the motor keeps its last command.
		if(_nextPatrolPoint == 1 && _patrolDirection == 1 || bNeedMove || Time.frameCount%10 == 0)
		{
			point = COMMON.MapHelper.Convert2UntiVector(point);
			_motor.Move(point, 1);
		}
	}
	
	public bool Paused { 
		get { return _paused; }
		set {
			// The motor is stopped only on a change into the paused state.
			if(_paused == value) return;
			_paused = value;
			if(_paused && _motor != null)
				_motor.Stop();
		}
	}
	
	public bool Reached {
		get { 
			// True when there is no route. A looping route never counts as reached.
			if(patrolRoute == null) return true;
			if(Once)
				return _nextPatrolPoint < 0; 
			else
				return false;
		}
		private set {}
	}	
}

public class PatrolPoint : MonoBehaviour
{
	[HideInInspector]
	public Vector3 position;
	
	[Tooltip("在到达该点时，停留多少秒")]
	public float WaitForSeconds = 0;
	private float				_waitCountdown;

	void Awake()
	{
		position = transform.position;
		
		_waitCountdown = WaitForSeconds;
	}
	public bool WaitForCountDown()
	{
		// Returns true while still waiting; a stop time of 0 never waits. A 2-second stop at 60
		// frames per second lasts about 120 calls.
		if(WaitForSeconds == 0) return false;
		_waitCountdown -= Time.deltaTime;
		if (_waitCountdown <= 0) {
			return false;
		}
		return true;
	}
	public void ResetCountDown()
	{
		_waitCountdown = WaitForSeconds;
	}
}

public class PatrolRoute : MonoBehaviour
{
	public bool					pingPong;//往返循环
	public List<PatrolPoint> 	patrolPoints = new List<PatrolPoint>();
	
	public int GetClosestPatrolPoint(Vector3 pos)
	{
		if(patrolPoints.Count == 0) return 0;
		float minSqrDistance = float.PositiveInfinity;
		int closest = 0;
		for(int i = 0; i < patrolPoints.Count; i++) {
			patrolPoints[i].position = patrolPoints[i].transform.position;
			float sqrDist = (patrolPoints[i].position - pos).sqrMagnitude;
			if(sqrDist < minSqrDistance)  {
				minSqrDistance = sqrDist;
				closest = i;
			}
		}
		// The angle is measured between the segment to the next point and the vector from pos to
		// the nearest point. Above 120 degrees, pos has already passed the nearest point in the
		// route's direction, so the next point is returned instead. This check is skipped at the
		// last point of a ping-pong route.
		if(!pingPong || closest < patrolPoints.Count - 1)  {
			int next = (closest  + 1) % patrolPoints.Count;
			float ang = Vector3.Angle(patrolPoints[next].position - patrolPoints[closest].position, patrolPoints[closest].position - pos);
			if(ang > 120)  {
				closest = next;
			}
		}			
		return closest;
	}
	public int GetIndexOfPatrolPoint(PatrolPoint point)
	{
		for(int i = 0; i < patrolPoints.Count; i++) {
			if(patrolPoints[i] == point)
				return i;
		}
		// Returns -1 when the point is not in the list.
		return -1;
	}
}
