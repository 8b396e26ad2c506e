/*
 * Holds one float factor and empty virtual collision and update hooks; subclasses override the
 * hooks they need and read the factor through GetFactor.
 */
using UnityEngine;

public class BaseGround
{
    private float m_Factor;

    public virtual void OnEnterCollision(Collider hit)
    {
    }

    public virtual void OnStayCollision(Collider hit)
    {

    }

    public virtual void OnExitCollision(Collider hit)
    {
    }

    public virtual void Update()
    {
    }

    public void SetFactor(float value)
    {
        m_Factor = value;
    }

    public float GetFactor()
    {
        return m_Factor;
    }
}
