/*
 * Controls a helicopter that enters from above the camera, holds near the top edge of the view and
 * attacks the player tank. When it first reaches the line modelHeight below the top edge, it locks
 * onto the player and points MoveToTargetSide and each child weapon at it. A respawn message
 * retargets the new tank. A coroutine alternates between idling and moving, and the timeout
 * handlers end each move by disabling both movers and returning to IDLE.
 */
using UnityEngine;
using System.Collections;

public class HelicopterAI : MonoBehaviour 
{
	private enum StateMode
	{
		IDLE,
		MOVE
	}
	
	private StateMode m_CurState;
	private MoveToTargetSide m_TargetMove;
	private RandomMoveOnLine m_RandomMove;
	public float modelHeight = 3.0f;
	
	private bool	m_InCameraView;

	// Use this for initialization
	void Start () 
	{
		m_TargetMove = GetComponent<MoveToTargetSide>();
		m_RandomMove = GetComponent<RandomMoveOnLine>();
		m_CurState = StateMode.IDLE;
		m_InCameraView =false;
		StartCoroutine(HelicopterStateChange());
	}

	void OnEnable ()
	{
		Messenger.AddListener<GameObject>("CreatePlayerTank", OnPlayerReBorn);
	}
	
	void OnDisable ()
	{
		Messenger.RemoveListener<GameObject>("CreatePlayerTank", OnPlayerReBorn);
	}
	
	void Update()
	{
		AdjustRollPosition();
	}

	void			AdjustRollPosition()
	{
		Camera	mainCamera =Camera.main;
		float 	viewSize =mainCamera.orthographicSize;
		float	viewZ =mainCamera.transform.position.z +viewSize;
		// With camera z at 0 and orthographicSize 10 the top edge is at z 10, so with modelHeight
		// 3 the helicopter stops at z 7.
		float 	refZEnd =viewZ -modelHeight;
		Vector3	pos =gameObject.transform.position;
		if(pos.z>refZEnd)
		{
			m_InCameraView=false;
			return ;
		}
		if(m_InCameraView ==false)
		{
			SetAttackTarget();
			m_InCameraView =true;
		}
		// Inside the view it advances 2 units per second on z, but never past refZEnd.
		pos.z +=Time.deltaTime *2.0f;
		if(pos.z >refZEnd)
		{
			pos.z =refZEnd;
		}
		gameObject.transform.position =pos;
	}
	
	//得到玩家的tank，然后让螺旋桨跟随他，武器可以攻击之类的
	void SetAttackTarget(GameObject player = null)
	{
		if(player == null)
		{
			player = PlayerTankCreate.instance.SelfTank;
			if(player == null)
			{
				return;
			}
		}
		
		m_TargetMove.target = player.transform;
		
		// Only direct children are scanned for weapons.
		foreach(Transform children in transform)
		{
			BaseWeaponUnit bwu = children.GetComponent<BaseWeaponUnit>();
			if(bwu != null)
			{
				bwu.target = player;
				bwu.enabled = true;
				bwu.ImmediateAttack();
			}
		}
	}
	
	//两种状态, 要么跟随目标，要么随机移动
	IEnumerator HelicopterStateChange()
	{
		while(true)
		{	
			if(m_CurState == StateMode.MOVE)
			{
				yield return new WaitForEndOfFrame();
			}
			
			if(m_CurState == StateMode.IDLE)
			{
				float iRand = Random.value;
				// While idle, 20% of rolls wait, 60% follow the target if there is one (otherwise
				// random moves), and 20% move randomly; the loop then waits another second.
				if(iRand < 0.2f)
				{
					yield return new WaitForSeconds(1);
				}
				else if(iRand < 0.8f)
				{
					m_CurState = StateMode.MOVE;
					bool bTargetValid = m_TargetMove.target != null;
					m_TargetMove.enabled = bTargetValid;
					m_RandomMove.enabled = !bTargetValid;
					yield return new WaitForEndOfFrame();
				}
				else
				{
					m_CurState = StateMode.MOVE;
					m_TargetMove.enabled = false;
					m_RandomMove.enabled = true;
					yield return new WaitForEndOfFrame();
				}
			}
			
			yield return new WaitForSeconds(1);
		}
	}
	
	//条件触发回调，两种情况，hover target或者随机循环都有一个超时逻辑，超时后开始下一轮
	private void OnFollowingTimeout()
	{	
		StopMoving();
	}
	
	private void OnRandomMovingTimeout()
	{
		StopMoving();
	}
	
	private void StopMoving()
	{
		if(m_TargetMove != null)
		{
			m_TargetMove.enabled = false;
		}
		
		if(m_RandomMove != null)
		{
			m_RandomMove.enabled = false;
		}
		
		m_CurState = StateMode.IDLE;
	}

    private void OnPlayerReBorn(GameObject player)
    {
        SetAttackTarget(player);
    }
}
