/*
 * Destroys its object a given number of seconds after Init, broadcasting OnTankExit with that
 * object just before.
 */
using UnityEngine;

public class TankExit : MonoBehaviour
{

    public void Init(float exitInterval)
    {
        Invoke("Exit", exitInterval);
    }

    void Exit()
    {
		Messenger.Broadcast<GameObject>("OnTankExit", this.gameObject);
        Destroy(this.gameObject);
    }
}
