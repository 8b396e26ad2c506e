/*
 * Component that holds one BaseTeamAI chosen by type, ticks it and forwards collisions to it.
 * SetTeamAIType must come before SetTeamAIMoveDir and SetLockDistance, because it builds a fresh
 * AI with default settings that those calls write into. Ticking stays off until the tank comes
 * within the camera's view height plus 3 on z. Then every sibling under the same parent is
 * activated at once.
 */
using UnityEngine;

public class TeamAIStrategy : MonoBehaviour
{
	public TeamAIType m_TeamAIType;
	private BaseTeamAI m_CurTeamAI = null;
	
	private bool   m_bActive;
	
	public TeamAIStrategy()
	{
	}
	
	public void SetTeamAIType(TeamAIType iType)
	{
		m_TeamAIType = iType;
		GetCurTeamAI();
		m_CurTeamAI.SetTarget(base.gameObject);
		// The new AI waits to be reactivated; CheckAIActive turns it back on during the next
		// Update if the tank is still in range.
		m_bActive = false;
	}
	
	public void SetTeamAIMoveDir(int dir)
	{
		m_CurTeamAI.m_MoveDir = dir;
	}
	
	public void SetLockDistance(int dis)
	{
		m_CurTeamAI.m_iLockDistance = dis;
	}
	
	public void SetAIActive(bool bActive)
	{
		m_bActive = bActive;
	}
	
	private BaseTeamAI GetCurTeamAI()
	{
		switch (m_TeamAIType)
		{
		case TeamAIType.SINGLE:
			m_CurTeamAI = new TeamSingleAI();
			break;
		case TeamAIType.SIMPLELINE:
			m_CurTeamAI = new SimpleLineTeamAI();
			break;
		// Any other type leaves m_CurTeamAI as it was.
		default:
			return null;
		}
		
		return m_CurTeamAI;
	}
	
	private void CheckAIActive()
	{
		if(m_bActive)return ;
		
		float viewHight 	= Camera.main.orthographicSize;
		Vector3 cameraPos 	= Camera.main.transform.position;
		// With orthographicSize 10, a tank less than 13 units ahead of the camera is activated.
		if(base.transform.position.z - cameraPos.z < viewHight + 3)
		{
			ActiveTeamAI();
		}
	}
	
	private void ActiveTeamAI()
	{
		for(int i = 0; i < base.transform.parent.childCount; ++i)
		{
			GameObject obj = base.transform.parent.GetChild(i).gameObject;
			obj.SendMessage("SetAIActive", true, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void Update()
	{
		CheckAIActive();
		if(!m_bActive)
		{
			return ;
		}
		
		if(m_CurTeamAI != null)
		{
			m_CurTeamAI.Update();
		}
	}
	
	void OnCollisionEnter(Collision hit)
	{
		if(!m_bActive)
		{
			return ;
		}
		if(m_CurTeamAI != null)
		{
			m_CurTeamAI.OnCollisionEnter(hit);
		}
	}
	
	void OnCollisionStay(Collision hit)
	{
		if(!m_bActive)
		{
			return ;
		}
		if(m_CurTeamAI != null)
		{
			m_CurTeamAI.OnCollisionStay(hit);
		}
	}
	
	void OnCollisionExit(Collision hit)
	{
		if(m_CurTeamAI != null)
		{
			m_CurTeamAI.OnCollisionExit(hit);
		}
	}
	
	public void	AdjustDirection(Vector3		faceDir)
	{
		if(m_CurTeamAI != null)
		{
			m_CurTeamAI.AdjustDirection(faceDir);
		}
	}
}
