/*
 * Moves an enemy tank toward the player's tank along one axis at a time and keeps firing with a
 * random delay. Update runs every fifth frame. It picks an axis direction toward the target and
 * issues a move only when bChangeDir is set. Collision handlers switch to the other axis, or stop,
 * when blocked head-on by a wall or enemy, and leaving such a contact forces a new move.
 */
using UnityEngine;

public class TeamSingleAI : BaseTeamAI 
{
	bool bChangeDir =true;
	public override void Update()
	{
		if(Time.frameCount%5 != 0) return;
		
        base.Update();

		GetValidDirection();
		// Resetting lastRandomDelayTime after a turn restarts the random shooting delay.
		if(bChangeDir)		{
			Vector3 dir = Common.GetVectorByType(m_MoveDir);
			tankAction.TryMove(dir, 1f);
			tankAction.lastRandomDelayTime = 0;
			bChangeDir = false;
		}
        
		tankAction.RandomDelayShoot(); 

	}
	void GetValidDirection()
	{
		GameObject target = PlayerTankCreate.instance.SelfTank;
		if (target == null) return;
		Vector3 dis = target.transform.position - selfObject.transform.position;
		// Holds one candidate direction from the x offset and one from the z offset. Offsets are
		// rounded, and an entry of -1 is handled as no usable direction on that axis.
		int[] expMoveDir = new int[]{ (int)Common.ToFaceDirection(new Vector3(Mathf.Round(dis.x), 0, 0)), (int)Common.ToFaceDirection(new Vector3(0, 0, Mathf.Round(dis.z))) };
		// The current direction is kept if it already points toward the target on either axis.
		if (expMoveDir[0] == m_MoveDir || expMoveDir[1] == m_MoveDir || (expMoveDir[0] == -1 && expMoveDir[1] == -1))	{
			return;
		}
		int index = 0;
		if (expMoveDir[0] == -1)
		{
			index = 1;
		}
		else if (expMoveDir[1] == -1)
		{
			index = 0;
		}
		else{
			// When both axes are usable, one is picked at random.
			index = UnityEngine.Random.Range(0, 2);
		}
		if (expMoveDir[index] != m_MoveDir)
		{
			m_MoveDir = expMoveDir[index];
			bChangeDir = true;
		}
	}


    //*****************************
    //撞击相关的处理
    //*****************************
	public override void OnCollisionEnter(Collision hit)
	{
		// A new contact is handled the same way as a continuing one.
		OnCollisionStay(hit);
	}
    public override void OnCollisionStay(Collision hit)
    {
		if(hit.contacts == null || hit.contacts.Length == 0)  return;

		Vector3 hitNormal = hit.contacts[0].normal;
		Vector3 dir = Common.GetVectorByType(m_MoveDir);
		// Only contacts that face the movement are handled: a dot product at or below -0.75 means
		// within about 41 degrees of head-on.
		if(Vector3.Dot(dir, hitNormal) > -0.75f) //失去碰撞目标
			return;

		if(hit.gameObject.CompareTag("Wall") || hit.gameObject.CompareTag("Enemy") )
		{
			GameObject target = PlayerTankCreate.instance.SelfTank;
			if (target == null) return;
            Vector3 dis = target.transform.position - selfObject.transform.position;
			int[] expMoveDir = new int[]{ (int)Common.ToFaceDirection(new Vector3(dis.x, 0, 0)), (int)Common.ToFaceDirection(new Vector3(0, 0, dis.z)) };
			int curDirToRemove = -1;
			// If the tank already moves along one target axis, the other axis becomes the
			// candidate.
			if(expMoveDir[0] == m_MoveDir) curDirToRemove = expMoveDir[1];
			else if(expMoveDir[1] == m_MoveDir) curDirToRemove = expMoveDir[0];
			RaycastHit sweepHit;
			// The tank stops if a sweep of 1 unit along the candidate direction hits something.
			if(selfObject.rigidbody != null && curDirToRemove != -1 && 
               selfObject.rigidbody.SweepTest(Common.GetVectorByType(curDirToRemove), out sweepHit, 1f))
			{
				tankAction.TryStop();		
				return ;
			}
			else
			{
				if(m_MoveDir != curDirToRemove) 	{
					m_MoveDir = curDirToRemove;		
					bChangeDir=true; 
				}
			}
		}
    }
	public override void OnCollisionExit(Collision hit)
	{
		if(hit.gameObject.CompareTag("Wall") || hit.gameObject.CompareTag("Enemy") )
		{
			// Leaving a wall or enemy makes the next processed Update reissue the move.
			bChangeDir=true; 
		}
    }
}
