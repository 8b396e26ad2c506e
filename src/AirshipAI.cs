/*
 * Drives a bombing airship. It moves at a fixed speed in the direction set through SetMoveDir and
 * drops a pooled bomb effect on its first frame, then again each time it gets more than 3 units
 * from the last drop. Start reads the speed and bomb damage from the TankBase and its tank record.
 * The direction stays 0 until SetMoveDir is called, which also switches to the matching "move"
 * animation.
 */
using UnityEngine;
using conf;

public class AirshipAI : MonoBehaviour
{
	private int m_MoveDir;
	private float m_MoveSpeed;
	private Animator m_Animator;
	
	private bool m_Bombed;
	private Vector3 m_LastBombPos;
	private int m_BombDamage;

	void Start ()
	{
		TankBase tb = GetComponent<TankBase>();
		if(tb != null)
		{
			// iMoveSpeed is in hundredths of a unit, so 300 gives 3 units per second; Translate
			// moves in local space.
			m_MoveSpeed = tb.iMoveSpeed * 0.01f;
			m_BombDamage = GetBombDamage(tb.iTankResID);
		}
		
		m_Animator = gameObject.GetComponentInChildren<Animator>();
	}

	void Update ()
	{
		Vector3 dirVec = Common.GetVectorByType(m_MoveDir);
		transform.Translate(dirVec * m_MoveSpeed * Time.deltaTime);
		
		if(!m_Bombed || Vector3.Distance(transform.position, m_LastBombPos) > 3f)
		{
			CreateBomb(transform.position);
			m_LastBombPos = transform.position;
			m_Bombed = true;
		}
	}
	
	public void SetMoveDir(int dir)
	{
		m_MoveDir = dir;
		PlayAnim();
	}
	
	void PlayAnim()
	{
		if(m_Animator == null)
		{
			m_Animator = gameObject.GetComponentInChildren<Animator>();
		}
		
		if(!m_Animator)
		{
			return;	
		}
		
		string animName = "move"+m_MoveDir;
		if(!m_Animator.GetCurrentAnimatorStateInfo(0).IsName(animName))
		{
			m_Animator.Play(animName, 0, 0);
		}
	}
	
	public GameObject CreateBomb(Vector3 pos)
	{	
		PathologicalGames.SpawnPool cache = PathologicalGames.PoolManager.Pools["EffectCache"];
		if(cache != null)
		{
			Transform tran = cache.Spawn("4007zidan", pos, Quaternion.identity, BattleFieldControl.FIRE_ROOT);
			if(tran != null)
			{
				TouchHurt th = tran.GetComponent<TouchHurt>();
				// A damage of 0, as when no record is found, leaves the pooled bomb's own damage
				// in place.
				if(th != null && m_BombDamage > 0)
				{
					th.Damage = m_BombDamage;
				}
			}
			return tran.gameObject;
		}
		
		return null;
	}
	
	private int GetBombDamage(int id)
	{
		ResCtrlSystem rcs = CGameRoot.GetGameSystem<ResCtrlSystem>();
		if(rcs != null)
		{
			conf.ResTank tank = rcs.resTank.GetRecord(id);
			if(tank != null)
			{
				return tank.iAttack;
			}
		}
		
		return 0;
	}
}
