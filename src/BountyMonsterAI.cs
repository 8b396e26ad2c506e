/*
 * A bounty monster walks, stops briefly when hurt, runs off in a random clear direction, then
 * walks again. After m_EscapeTime seconds from birth it leaves the screen. Update sets the
 * rigidbody velocity for the current state each frame. Head-on collisions outside escape pick a
 * new unblocked direction, and animations are named by action plus direction.
 */
using UnityEngine;
using System.Collections.Generic;

public class BountyMonsterAI : MonoBehaviour
{
	private enum StateMode
	{
		NONE,
		MOVE,
		HIT,
		RUN,
		ESCAPE
	}
	
	private const int MOVE_DIR_UP = 2;
	private const int MOVE_DIR_DOWN = 3;
	private const int MOVE_DIR_LAST = 3;
	
	public int m_MoveSpeed;
	public int m_RunSpeed;
	public float m_RunTime;
	public float m_EscapeTime;
	private int m_MoveDir;
	
	private StateMode m_CurState;
	private TankBase m_TankBase;
	private Animator m_Animator;
	
	private float m_HurtTime;
	private float m_StartRunTime;
	
	private float m_BornTime;
	
	void Start ()
	{
		m_CurState = StateMode.MOVE;
		
		m_TankBase = gameObject.GetComponent<TankBase>();
		m_Animator = gameObject.GetComponentInChildren<Animator>();
		
		SetMoveDir(MOVE_DIR_DOWN);
		
		m_BornTime = Time.time;
	}
	
	void Update ()
	{
		float curTime = Time.time;
		// Escape takes over from any state once the monster has lived longer than m_EscapeTime;
		// the state check makes this happen once.
		if(curTime - m_BornTime > m_EscapeTime && m_CurState != StateMode.ESCAPE)
		{
			SetEscapeState();	
		}
		
		if(m_CurState == StateMode.MOVE)
		{
			Vector3 dirVec = Common.GetVectorByType(m_MoveDir);
			// Speeds are in hundredths of a unit per second, so 150 gives 1.5.
			rigidbody.velocity = dirVec * (float)m_MoveSpeed/100.0f;
		}
		else if(m_CurState == StateMode.HIT)
		{
			rigidbody.velocity = Vector3.zero;
			// The monster stands still for 0.5 seconds after being hurt before it starts running.
			if(curTime - m_HurtTime < 0.5f)
			{
				return;	
			}
			
			SetCurState(StateMode.RUN);
			
			m_StartRunTime = Time.time;
			
			int dir = GetMoveAbleDirection();
			
			if(dir != -1)
			{
				SetMoveDir(dir);
			}
		}
		else if(m_CurState == StateMode.RUN)
		{
			Vector3 dirVec = Common.GetVectorByType(m_MoveDir);
			rigidbody.velocity = dirVec * (float)m_RunSpeed/100.0f;
			
			if(curTime - m_StartRunTime < m_RunTime)
			{
				return;	
			}
			
			SetCurState(StateMode.MOVE);
		}
		else if(m_CurState == StateMode.ESCAPE)
		{
			Vector3 dirVec = Common.GetVectorByType(m_MoveDir);
			rigidbody.velocity = dirVec * (float)m_RunSpeed/100.0f;
		}
	}
	
	private void SetMoveDir(int dir)
	{
		m_MoveDir = dir;
		PlayStateAnim();
	}
	
	private void SetCurState(StateMode state)
	{
		m_CurState = state;
		PlayStateAnim();
	}
	
	private void PlayStateAnim()
	{
		if(m_Animator == null)
		{
			m_Animator = gameObject.GetComponentInChildren<Animator>();
		}
		
		if(!m_Animator)
		{
			return;	
		}
		
		// ESCAPE has no branch here, so an escaping monster plays the walk animation while moving
		// at run speed.
		string act = "walk";
		if(m_CurState == StateMode.MOVE)
		{
			act = "walk";
		}
		else if(m_CurState == StateMode.HIT)
		{
			act = "hit";
		}
		else if(m_CurState == StateMode.RUN)
		{
			act = "run";
		}
		
		string animName = act+m_MoveDir;
		if(!m_Animator.GetCurrentAnimatorStateInfo(0).IsName(animName))
		{
			m_Animator.Play(animName, 0, 0);
		}
	}
	
	/// <summary>
	/// Tries weighted random directions and drops each one whose rigidbody sweep hits something
	/// within 1 unit. It returns the first clear direction, or -1 when all are blocked;
	/// iCantMoveDir is excluded before the search starts.
	/// </summary>
	private int GetMoveAbleDirection(int iCantMoveDir = -1)
	{
		List<int> DirList = new List<int>();
		for (int i = 0; i <= MOVE_DIR_LAST; ++i)
		{
			DirList.Add(i);
		}
		
		if  (iCantMoveDir != -1)
		{
			DirList.Remove(iCantMoveDir);
		}
		
		while (DirList.Count > 0)
		{
			int directional = GetRandomMoveDir(DirList);
			if (directional == -1)
			{
				break;
			}
			Vector3 MoveDir = Common.GetVectorByType(directional);
			RaycastHit outHit;
			if (rigidbody.SweepTest(MoveDir, out outHit, 1))
			{
				DirList.Remove(directional);
			}
			else
			{
				return directional;	
			}			
		}
		
		return -1;
	}
	
	private int GetRandomMoveDir(List<int> moveDirList)
	{
		// Weights per direction code: 0 and 1 get 150 each, 3 gets 700, and 2 (up) gets 0, so up
		// is never picked here.
		int[] DirWeight = new int[] {150, 150, 0, 700};
		int  MoveAbleCount = 0;
		int  totalWeight = 0;
		int  MoveCount = moveDirList.Count;
		
		int[] MoveRange = new int[MoveCount+1];
		
		for (int i = 0; i < MoveCount; ++i)
		{
			int nowdir = moveDirList[i];
			if (DirWeight[nowdir] >= 0)
			{
				totalWeight += DirWeight[nowdir];
				++MoveAbleCount;
				MoveRange[MoveAbleCount] = totalWeight;
			}
		}
		
		// With all four directions the ranges are 0, 150, 300, 300 and 1000. A roll under 150
		// gives 0, 150 to 299 gives 1, and 300 or more gives 3.
		MoveRange[MoveCount] = totalWeight;
		
		int dir = -1;
		int rand = Random.Range(0, totalWeight-1);
		for (int i = 0; i < MoveAbleCount; ++i)
		{
			if (rand >= MoveRange[i] && rand < MoveRange[i+1])
			{
				dir = moveDirList[i];	
				break;
			}
		}
		
		return dir;
	}
	
	void OnCollisionEnter(Collision hit)
	{
		OnCollisionStay (hit);
	}
	
	void OnCollisionStay (Collision hit)
	{
		if (m_CurState == StateMode.ESCAPE)
		{
			return;
		}
		
		if (hit.contacts == null || hit.contacts.Length == 0)
		{
			return;
		}

		Vector3 hitNormal = hit.contacts[0].normal;
		
		Vector3 MovingDirVec = Common.GetVectorByType(m_MoveDir);
		// Only contacts that oppose the movement count, where the dot product of move direction
		// and normal is -0.75 or lower; side contacts are ignored.
		if (Vector3.Dot(MovingDirVec, hitNormal) > -0.75f)
		{
			return ;
		}
		
		hitNormal = COMMON.MapHelper.Convert2UntiVector(hitNormal);
		
		if (hit.gameObject.CompareTag ("Wall") || hit.gameObject.CompareTag ("Enemy") || hit.gameObject.CompareTag ("Border")) 
		{
			Vector3 reaction = new Vector3(-hitNormal.x, -hitNormal.y, -hitNormal.z);			
			// The negated normal points into the obstacle, so its face direction is the blocked
			// one and is excluded from the new choice.
			int faceDir = (int)Common.ToFaceDirection(reaction);
			int dir = GetMoveAbleDirection(faceDir);
			if (dir != -1)
			{
				SetMoveDir(dir);
			}
		}
	}
	
	public void OnHurt(int iHurtVal)
	{
		if(m_CurState == StateMode.MOVE)
		{
			SetCurState(StateMode.HIT);
			m_HurtTime = Time.time;
		}
	}
	
	public void SetEscapeState()
	{
		FindNearEscapeSide();
		SetCurState(StateMode.ESCAPE);
		
		// The child DestroyOutCamera is enabled only from here, when escape begins.
		DestroyOutCamera dest = gameObject.GetComponentInChildren<DestroyOutCamera>();
		if(dest != null)
		{
			dest.enabled = true;
		}
	}
	
	private void FindNearEscapeSide()
	{	
		Vector3 myPos = this.transform.position;
		Vector3 camPos = Camera.main.transform.position;
		
		// Escapes toward the nearer screen edge on z: up if the monster is ahead of the camera,
		// down otherwise.
		if(myPos.z > camPos.z)
		{
			SetMoveDir(MOVE_DIR_UP);
		}
		else
		{
			SetMoveDir(MOVE_DIR_DOWN);
		}
	}
}
