/*
 * Base for the team behaviours that TeamAIStrategy creates and ticks. It is not a component, so
 * SetTarget must bind the controlled object before Update or the lock check runs. Update destroys
 * the tank once MapHelper reports it below the camera view height, and stops it while a stopping
 * buff is on it.
 */
using UnityEngine;

public class BaseTeamAI
{
	public int		m_MoveDir;
	public int		m_iLockDistance ;
	
	protected GameObject selfObject;
	protected TankAction tankAction;
	
	public BaseTeamAI()
	{
	}
	
	public void SetTarget(GameObject go)
	{
		selfObject = go;
		tankAction = go.GetComponent<TankAction>();
	}
	
	protected bool		CheckInLockDistance()
	{
		GameObject target = PlayerTankCreate.instance.SelfTank;
		if(target == null)
		{
			return false;
		}
			
		Vector3 dirVec = selfObject.transform.position - target.transform.position;
		// The lock zone is a square in which both axis gaps must be under m_iLockDistance, so a
		// distance of 0 never locks.
		if(Mathf.Abs(dirVec.x) < m_iLockDistance && Mathf.Abs(dirVec.z) < m_iLockDistance)
		{
			return true;
		}
		
		return false;
	}
	
	public virtual void Update()
	{
		bool bInMapHeight =COMMON.MapHelper.PosLowerMainCameraViewHeight(selfObject.transform.position);
		if(bInMapHeight)
		{
			Health health = selfObject.GetComponent<Health>();
			if(health != null)
			{
				health.DestroySelf();
			}
			return;
		}

		if(PlayerTankCreate.instance.HasBuffNeedToStopUpdate(selfObject))
		{
			tankAction.Stop();
			return;
		}
	}
	
	public virtual void OnCollisionEnter(Collision hit)
	{
	}
	
	public virtual void OnCollisionStay(Collision hit)
	{
	}
	
	public virtual void OnCollisionExit(Collision hit)
	{
	}
	
	public virtual void AdjustDirection(Vector3 faceDir)
	{
	}
}
