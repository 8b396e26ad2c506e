/*
 * Team behaviour that marches the group in a straight line. When the player lines up within lock
 * range, or the tank hits an obstacle, it switches every tank in the group to the single AI. It
 * runs every fifth frame, and the first run moves back on z.
 */
using UnityEngine;

public class SimpleLineTeamAI : BaseTeamAI
{
	private bool m_bInitDir;
	
	public SimpleLineTeamAI()
	{
	}
	
	public override void Update()
	{
		if(Time.frameCount % 5 != 0) 
		{
			return ;
		}
		
		base.Update();
		
		if(!m_bInitDir)
		{
			tankAction.TryMove(Vector3.back, 0);
			m_bInitDir = true;
		}
		
		if(CheckInPlayerRay() && CheckInLockDistance())
		{
			if(m_MoveDir < 0)
			{
				tankAction.RandomDelayShoot();
			}
			else
			{
				StartTeamSingleAI();
			}
		}
		else if(m_MoveDir >= 0)
		{
			Vector3 dir = Common.GetVectorByType(m_MoveDir);
			tankAction.TryMove(dir, 1);
		}
	}
	
	public override void OnCollisionEnter(Collision hit)
	{
		OnCollisionStay(hit);
	}
	
	public override void OnCollisionStay(Collision hit)
	{
		if (hit.gameObject.CompareTag("Wall") || hit.gameObject.CompareTag("Border") ||
			(hit.gameObject.CompareTag("Enemy") && hit.transform.parent != selfObject.transform.parent))
		{
			StartTeamSingleAI();
		}
	}
	
	private bool CheckInPlayerRay()
	{
		GameObject target = PlayerTankCreate.instance.SelfTank;
		if(target == null)
		{
			return false;
		}
			
		Vector3 dirVec = selfObject.transform.position - target.transform.position;
		// The player counts as lined up when within 0.5 units on either axis, that is, in the same
		// row or column.
		if(Mathf.Abs(dirVec.x) < 0.5f || Mathf.Abs(dirVec.z) < 0.5f)
		{
			return true;
		}
		
		return false;
	}
	
	private void StartTeamSingleAI()
	{
		Transform father = selfObject.transform.parent;
		for(int i = 0; i < father.childCount; ++i)
		{
			GameObject obj = father.GetChild(i).gameObject;
			if(obj != null)
			{
				TeamAIStrategy tas = obj.GetComponent<TeamAIStrategy>();
				if(tas != null)
				{
					tas.SetTeamAIType(TeamAIType.SINGLE);
				}
			}
		}
	}
}
