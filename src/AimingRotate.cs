/*
 * Turns the object about the vertical axis toward Target while keeping its starting pitch and
 * roll. Every fifth frame it recomputes the wanted yaw, and on other frames it eases toward that
 * yaw with SmoothDampAngle, carrying angular speed between frames in _yVelocity.
 */
using UnityEngine;

public class AimingRotate : MonoBehaviour 
{
	[Tooltip("要瞄准的目标对象")]
	public Transform Target;
	
	private Vector3 _originalEulerAngle;
	private float _targetAngleY;
	private float _yVelocity;
	
	void Start()
	{
		_originalEulerAngle = transform.eulerAngles;
		_yVelocity = 0;
		AimAtTarget();
	}
	
	void Update()
	{
		if ( (Time.frameCount % 5) == 0)
			AimAtTarget();
		else
		{
			//平滑旋转
			float lerp = Time.deltaTime * 4;
			// Smooth time is four frame durations, about 0.067 s at 60 fps, and easing starts from
			// the current yaw.
			float newAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, _targetAngleY, ref _yVelocity , lerp);
			transform.eulerAngles = new Vector3(_originalEulerAngle.x, newAngle, _originalEulerAngle.z);
		}
	}
	
	private void AimAtTarget()
	{
		if (Target != null)
		{
			Vector3 dir = Target.position - transform.position;
			dir.y = 0;
			Quaternion qua = Quaternion.LookRotation(dir);
			_targetAngleY = qua.eulerAngles.y;
		}
	}
}
