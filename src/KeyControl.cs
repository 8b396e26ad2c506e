/*
 * Drives the player's TankAction from the keyboard each frame: W, S, A and D move along one world
 * axis, Space shoots, and P and R disconnect and recover the network. In PvP mode a still-held
 * last direction key keeps priority over other keys.
 */
using UnityEngine;

public class KeyControl : MonoBehaviour 
{
	KeyCode lastKeyCode;

	bool bIsPvpMode = false;

	void Start()
	{
		if(PointsSystem.IsPvpPoint)
		{
			bIsPvpMode = true;
		}

		tankAction = base.gameObject.GetComponent<TankAction>();
	}

	bool bIsGetMoveKeyDown = false;

	Vector3 movingDirection = Vector3.zero;

	TankAction tankAction;

	void Update()
	{
		if(Input.anyKey)
		{
			if(bIsPvpMode)
			{
				if(Input.GetKey(lastKeyCode))
				{
					// Jumps past both the direction scan and TryMove, so movingDirection keeps its
					// value.
					goto CheckActionKeys;
				}
			}

			bIsGetMoveKeyDown = true;
			
			// The if-chain sets priority when several keys are held: W, then S, then A, then D.
			// For example, W+D gives (0,0,1).
			if(Input.GetKey(KeyCode.W))
			{
				movingDirection = new Vector3(0, 0, 1);
				lastKeyCode = KeyCode.W;
			}
			else if(Input.GetKey(KeyCode.S))
			{
				movingDirection = new Vector3(0, 0, -1);
				lastKeyCode = KeyCode.S;
			}
			else if(Input.GetKey(KeyCode.A))
			{
				movingDirection = new Vector3(-1, 0, 0);
				lastKeyCode = KeyCode.A;
			}
			else if(Input.GetKey(KeyCode.D))
			{
				movingDirection = new Vector3(1, 0, 0);
				lastKeyCode = KeyCode.D;
			}
			else
			{
				// Another key is held without a direction key, so the tank does not move and
				// lastKeyCode is kept.
				bIsGetMoveKeyDown = false;
			}
			
			if(bIsGetMoveKeyDown)
			{
				tankAction.TryMove(movingDirection, 1f);
				tankAction.controllerType = 1;
			}
		}
		else
		{
			// Stops only when the keyboard was the last controller. Resetting lastKeyCode to 0
			// makes the stop fire once per release.
			if(tankAction.controllerType == 1)
				if (lastKeyCode != 0)
				{
					tankAction.TryStop();
					lastKeyCode = (KeyCode)0;
				}
		}
		
		CheckActionKeys:
		if(Input.GetKeyDown(KeyCode.Space))
		{
			tankAction.TryShoot();
		}

		if(Input.GetKeyDown(KeyCode.P))
		{
                Debug.Log("Stop Connection!!! 可以按R恢复网络");
                NetworkSystem pSys = CGameRoot.GetGameSystem<NetworkSystem>();
                pSys.Disconnect();
		}
		if(Input.GetKeyDown(KeyCode.R))
		{
                Debug.Log("Resume Connection!!! 可按P 中断网络");
                NetworkSystem pSys = CGameRoot.GetGameSystem<NetworkSystem>();
                pSys.RecoverConnector();
		}
	}
}
