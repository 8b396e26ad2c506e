/*
 * Watches this tank's collisions to stop it driving head-on into another tank and to notify the
 * enemy AI state machine. A live Player or Enemy tank hit head-on blocks movement in the facing
 * direction through TankMotor.cantMoveDirection and is remembered. Update or OnCollisionExit
 * clears the block once that tank leaves or is inactive. Enemy-tagged tanks send "CollisionEnter"
 * to the "EnemyAI" FSM at most once per collisionStaySendEventCD seconds, unless freeze buffs
 * apply.
 */
using UnityEngine;
using conf;

public class TankDetectCollision : MonoBehaviour
{
	[HideInInspector] public GameObject curCollisionObj = null;

	private float _collisionStayTimer = 0;
	private TankAction _ta;
	private TankMotor _tm;

	[Tooltip("持续监测到碰撞时，前后两次发送FSM通知之间的时间间隔，防止频繁发送重复消息")]
	public float collisionStaySendEventCD = 1;

	void Awake()
	{
		_ta = GetComponent<TankAction>();
		_tm = GetComponent<TankMotor>();
	}

	void Update()
	{
		// Keeps growing until an FSM event is sent and resets it.
		_collisionStayTimer += Time.deltaTime;

		// This also clears a block set by a head-on hit on a dead tank, because no curCollisionObj
		// was stored for it.
		if (curCollisionObj == null || !curCollisionObj.activeInHierarchy)
		{
			_tm.cantMoveDirection = Vector3.zero;
		}
	}

	void OnEnable()
	{
		curCollisionObj = null;
		// Starting at the cooldown lets the first collision after enabling send its event at once.
		_collisionStayTimer = collisionStaySendEventCD;
	}

	void OnCollisionEnter(Collision hit)
	{
		// Handled the same as a stay, so the first contact frame also counts.
		OnCollisionStay(hit);
	}

	void OnCollisionStay(Collision hit)
	{
		if (0 >= hit.contacts.Length)
		{
			return;
		}

		float dot = Vector3.Dot(hit.contacts[0].normal, _tm.faceDirection);
		string hitTag = hit.gameObject.tag;

		if (hitTag == "Player" || hitTag == "Enemy")
		{
			// A dot product within 0.05 of -1 means the contact normal points against the facing
			// direction. With unit vectors, that is about 18 degrees or less off head-on.
			if (Mathf.Abs(dot - (-1)) <= 0.05f)
			{
				_tm.cantMoveDirection = _tm.faceDirection;

				Health otherHealth = hit.gameObject.GetComponent<Health>();
				if (otherHealth != null && !otherHealth.Died)
				{
					curCollisionObj = hit.gameObject;
				}
			}
		}

		// If either tank is frozen or the player has the freeze buff, the method returns without
		// sending and without resetting the timer.
		if (gameObject.tag == "Enemy" && _collisionStayTimer >= collisionStaySendEventCD)
		{
            BuffOnTank pOtherBuff = gameObject.GetComponent<BuffOnTank>();
            if (pOtherBuff)
            {
                if (pOtherBuff.CheckBuffType(BuffType.BUFF_TYPE_FREEZE) || pOtherBuff.CheckBuffType(BuffType.BUFF_TYPE_PLAYER_ICE_FREEZE))
                {
                    return;
                }
            }
            pOtherBuff = hit.gameObject.GetComponent<BuffOnTank>();
            if (pOtherBuff)
            {
                if (pOtherBuff.CheckBuffType(BuffType.BUFF_TYPE_FREEZE) || pOtherBuff.CheckBuffType(BuffType.BUFF_TYPE_PLAYER_ICE_FREEZE))
                {
                    return;
                }
            }
            if (PlayerTankCreate.instance.PlayerHasBuff(BuffType.BUFF_TYPE_FREEZE))
            {
                return;
            }

            if (hitTag == "Player" || hitTag == "Enemy" || hitTag == "Wall" ||
			    hitTag == "Home" || hitTag == "Truck" || hitTag == "Hostage")
			{
				if (Mathf.Abs(dot - (-1)) <= 0.05f)
				{
					_collisionStayTimer = 0;
					_ta.SendEventToFSM("EnemyAI", "CollisionEnter", true);
				}
			}
			else if (hitTag == "Border")
			{
				// Border hits send the event whatever the contact angle.
				_collisionStayTimer = 0;
				_ta.SendEventToFSM("EnemyAI", "CollisionEnter", true);
			}
		}
	}

	void OnCollisionExit(Collision hit)
	{
		if (hit.gameObject.tag == "Enemy" || hit.gameObject.tag == "Player")
		{
			// Only leaving the remembered tank clears the block.
			if (hit.gameObject == curCollisionObj)
			{
				_tm.cantMoveDirection = Vector3.zero;
				curCollisionObj = null;
			}
		}
	}
}
