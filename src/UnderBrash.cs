/*
 * Brush ground effect: for any tank not tagged Player, both entering and leaving call the
 * TankMotor's OnCheckTankInUB with the stored factor.
 */
using UnityEngine;

public class UnderBrash : BaseGround
{
    override public void OnEnterCollision(Collider hit)
    {
        if(hit.gameObject.tag == "Player")
        {
            return;
        }
        //如果是AI查找范围内玩家的可见情况
        TankMotor uMotor = hit.gameObject.GetComponent<TankMotor>();
        if(uMotor != null)
        {
            uMotor.OnCheckTankInUB(this.GetFactor());
        }
    }

    override public void OnExitCollision(Collider hit)
    {
        OnEnterCollision(hit);
    }
}
