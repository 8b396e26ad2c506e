/// <summary>
/// 导弹飞行器
/// </summary>
using UnityEngine;
using System.Collections;

public class MissleVehicleAI : MonoBehaviour
{
	#region Public Field

	/// <summary>
	/// 可发射的导弹的数量
	/// </summary>
	[Tooltip ("可发射的导弹的数量")]
	public int			MissleCount;
	
	public int			WeaponID;
	public float		StartWaitTime;

	#endregion Public Field
	
	#region Private Field
	
	private TankBase			_tb;
	private Health				_health;
	private FirePoint			_fp;
	private Animator			_anim;
	private bool				_started;
	private bool				_isEmpty;
	
	#endregion Private Field

	#region Cycle
		
	// Use this for initialization
	void Awake ()
	{
		_tb 					= GetComponent<TankBase>();
		_health					= GetComponent<Health>();
		_fp						= GetComponentInChildren<FirePoint>();
		_anim					= GetComponentInChildren<Animator>();
		if (_tb == null)
			enabled				= false;
		_started				= false;
	}
	
	void Start()
	{
		_started = true;
	}

	void OnEnable ()
	{
		// The first OnEnable runs before Start, so _started skips the reset there; later
		// re-enables reset the animator and the empty flag.
		if (_anim != null && _started)
		{
			_anim.SetTrigger("Reset");
			_isEmpty = false;
		}
		StartCoroutine(BrainCo());
	}

	void OnDisable ()
	{
		// Stopping the coroutines means each re-enable runs BrainCo again from its start delay.
		StopAllCoroutines();
	}

	#endregion Cycle
	
	#region Private Method
	
	private IEnumerator BrainCo()
	{
		if (StartWaitTime > 0f)
			yield return new WaitForSeconds(StartWaitTime);

		// Firing waits until the vehicle is inside the main camera view.
		while (!COMMON.MapHelper.PosInMainCameraView(transform.position))
			yield return null;
		
		if (WeaponID == 0)
		{
			yield return StartCoroutine(LaunchMissle ());

		}
		else
		{	
			WeaponMode wm 			= new WeaponMode(WeaponID);
			// The shot cooldown is stored in milliseconds, so 1500 gives 1.5 seconds; 0 or less
			// falls back to 2 seconds.
			float ShootCD			= wm.ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_CD]/ 1000.0f;
			if (ShootCD <= 0.0f)
				ShootCD = 2.0f;
			
			// Fires one shot per cooldown until MissleCount runs out; the count is not restored
			// when the component is re-enabled.
			while (MissleCount > 0)
			{
				if (_fp != null)
					_fp.Fire(wm, false, null);
				
				if (MissleCount > 0)
					MissleCount --;
				
				yield return new WaitForSeconds(ShootCD);
			}
		}
	}
	
	/// <summary>
	/// After a 0.4 to 0.8 second delay, straight-line movement is paused for 2.5 to 3 seconds
	/// around the Fire animation.
	/// </summary>
	private IEnumerator LaunchMissle()
	{
		yield return new WaitForSeconds(Random.Range(0.4f,0.8f));
		
		// 停止 MoveAlongDirection
		MoveAlongDirection md = GetComponent<MoveAlongDirection>();
		if (md != null)
			md.enabled = false;
		
		if (_anim != null)
		{
			_anim.SetTrigger("Fire");
			// After firing, the movement triggers switch to their empty variants.
			_isEmpty = true;
		}
		
		yield return new WaitForSeconds(Random.Range(2.5f,3.0f));
		if (md != null)
			md.enabled = true;
	}
	
	private void OnStartMoving()
	{
		if (_anim != null)
			_anim.SetTrigger(_isEmpty ? "Move Empty" : "Move");
	}
	
	private void OnStopMoving()
	{
		if (_anim != null)
			_anim.SetTrigger(_isEmpty ? "Stand Emtpy" : "Stand");
	}

	#endregion Private Method
}
