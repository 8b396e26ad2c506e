/*
 * Moves the object back and forth along x between pointLeft and pointRight, reversing each time it
 * passes a bound. During the first BirthTimer seconds it moves three times faster. After a random
 * span it stops moving and sends "OnRandomMovingTimeout" every frame until it is re-enabled. Each
 * turn sends "OnMoving" with -1 for left and 1 for right.
 */
using UnityEngine;

public class RandomMoveOnLine : MonoBehaviour
{
	[Tooltip("出生阶段的时长，此时间段内移动速度加倍")]
	public float BirthTimer = 3.0f;
	[Tooltip("可移动的左边界")]
	public float pointLeft = - 10.0f;
	[Tooltip("可移动的右边界")]
	public float pointRight = 10.0f;
	[Tooltip("移动的速度")]
	public float moveSpeed = 1.0f;
	[Tooltip("朝某一方向移动的最大时长")]
	public float moveTimeSpan = 10.0f;
	
	[HideInInspector]
	public bool MoveLeft;
	[HideInInspector]
	public float speedRatio;
	private Vector3 _velocity;
	private float _moveTimer;
	private float _randomTimespan;
	
	void OnEnable()
	{
		if (moveSpeed <= 0.0)
		{
			moveSpeed = 1.0f;
		}
		
		speedRatio = 1.0f;
		_moveTimer = 0.0f;
		// The span is 50% to 100% of moveTimeSpan, which is 5 to 10 s with the default.
		_randomTimespan = Random.Range(0.5f, 1.0f) * moveTimeSpan;
		Turn();
	}
	
	void Update()
	{
		_moveTimer += Time.deltaTime;
		if (_moveTimer >= _randomTimespan)
		{
			SendMessage("OnRandomMovingTimeout", SendMessageOptions.DontRequireReceiver);
			return;
		}
		
		if (_moveTimer <= BirthTimer)
		{
			transform.Translate(_velocity * Time.deltaTime * 3.0f);
		}
		else
		{
			// A negative value keeps the speed boost from returning when the component is enabled
			// again and the timer restarts.
			BirthTimer = -1;
			transform.Translate(_velocity * Time.deltaTime);
		}
		
		// Checks only the bound ahead: moving right with pointRight 10 at x 10.3 gives 0.3, which
		// triggers a turn.
		float howMuchOver = transform.position.x - (_velocity.x > 0 ? pointRight : pointLeft);
		if ((_velocity.x > 0 && howMuchOver > 0) || (_velocity.x < 0 && howMuchOver < 0))
		{
			Turn();
		}
	}
	
	private void Turn()
	{
		// On a later enable, _velocity still holds the last direction, so the object reverses;
		// only the very first call picks a random side. speedRatio is read only here.
		if (_velocity.x > 0)
		{
			_velocity = Vector3.left * moveSpeed * speedRatio;
			MoveLeft = true;
		}
		else if (_velocity.x < 0)
		{
			_velocity = Vector3.right * moveSpeed * speedRatio;
			MoveLeft = false;
		}
		else 
		{
			MoveLeft = Random.value < 0.5f;
			_velocity = (MoveLeft ? Vector3.left : Vector3.right) * moveSpeed * speedRatio;
		}
		SendMessage("OnMoving", MoveLeft ? -1:1, SendMessageOptions.DontRequireReceiver);
	}
}
