/*
 * Ground effect that marks the entering collider's Health as on hurt ground, using the stored
 * factor, and clears the mark with factor 0 on exit.
 */
using UnityEngine;

public class GroundHurt : BaseGround
{
    override public void OnEnterCollision(Collider hit)
    {
        hit.gameObject.GetComponent<Health>().SetHurtGround(true, GetFactor());
    }

    override public void OnStayCollision(Collider hit)
    {

    }

    override public void OnExitCollision(Collider hit)
    {
        hit.gameObject.GetComponent<Health>().SetHurtGround(false, 0);
    }
}
