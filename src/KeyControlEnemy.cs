/*
 * Moves a second tank along world axes with keypad 8, 2, 4 and 6, and shoots with keypad 0.
 */
using UnityEngine;

public class KeyControlEnemy : MonoBehaviour 
{
	void Update()
	{
		TankAction tankAction;

		tankAction = base.gameObject.GetComponent<TankAction>();

		// Only one action runs per frame, so shooting happens only while no move key is held.
		if(Input.GetKey(KeyCode.Keypad8))
		{
			tankAction.Move(new Vector3(0, 0, 1), 1f);
		}
		else if(Input.GetKey(KeyCode.Keypad2))
		{
			tankAction.Move(new Vector3(0, 0, -1), 1f);
		}
		else if(Input.GetKey (KeyCode.Keypad4))
		{
			tankAction.Move(new Vector3(-1, 0, 0), 1f);
		}
		else if(Input.GetKey(KeyCode.Keypad6))
		{
			tankAction.Move(new Vector3(1, 0, 0), 1f);
		}
		else if(Input.GetKey (KeyCode.Keypad0))
		{
			tankAction.Shoot ();
		}
	}
}
