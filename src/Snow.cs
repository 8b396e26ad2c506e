/*
 * Ground effect that makes a tank skid: on enter, it passes the stored factor to SetSkidTime and
 * turns skidding on; on exit, it turns skidding off.
 */
using UnityEngine;

public class Snow : BaseGround
{
    override public void OnEnterCollision(Collider hit)
    {
        TankMotor uMotor = hit.gameObject.GetComponent<TankMotor>();
        if(uMotor != null)
        {
            uMotor.SetSkidTime(GetFactor());
            uMotor.SetGroundSkid(true);
        }
    }

    override public void OnExitCollision(Collider hit)
    {
        TankMotor uMotor = hit.gameObject.GetComponent<TankMotor>();
        if(uMotor != null)
        {
            uMotor.SetGroundSkid(false);
        }
    }
}
