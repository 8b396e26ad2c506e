/// <summary>
/// 实现人质类怪物的相关逻辑行为
/// </summary>
using UnityEngine;

public class HostageAI : MonoBehaviour
{
	#region Private Field
		
	private PatrolMoveController			_pmv;
	
	#endregion Private Field

	#region Cycle

	void Start ()
	{
		_pmv = GetComponent<PatrolMoveController>();
	}
	
	void Update ()
	{
		// Once the patrol controller reports Reached, patrol is paused and OnTankArrive is
		// broadcast. This runs every frame, so the broadcast repeats while Reached stays true.
		if (_pmv.Reached)
		{
			_pmv.Paused = true;
			Messenger.Broadcast<GameObject>("OnTankArrive", gameObject);
			return;
		}
	}

	#endregion Cycle
}
