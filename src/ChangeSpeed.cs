/*
 * Ground effect for tanks: when a collider with a TankMotor enters, its ground speed ratio is set
 * to the stored factor, and it is reset to 1 when the collider leaves.
 */
using UnityEngine;

public class ChangeSpeed : BaseGround
{
    override public void OnEnterCollision(Collider hit)
    {
        TankMotor uMotor = hit.gameObject.GetComponent<TankMotor>();
        if(uMotor != null)
        {
            uMotor.SetGroundSpeedRation(GetFactor());
        }
    }

    override public void OnExitCollision(Collider hit)
    {
        TankMotor uMotor = hit.gameObject.GetComponent<TankMotor>();
        if(uMotor != null)
        {
            uMotor.SetGroundSpeedRation(1);
        }
    }
}
