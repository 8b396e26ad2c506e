// Stand-in for the Uni Bullet Hell asset's shot patterns (UbhBaseShot and UbhLinearShot).
using System.Collections;
using System.Reflection;
using UnityEngine;

public abstract class UbhBaseShot : UbhMonoBehaviour
{
    public int _BulletNum = 5;
    public float _BulletSpeed = 2f;
    public float _AccelerationSpeed;
    public float _AccelerationTurn;

    public abstract void Shot(UbhShotCtrl ctrl);

    /// <summary>A bullet from the controller's creator at this shot's position, or null.</summary>
    protected GameObject CreateBullet(UbhShotCtrl ctrl)
    {
        return ctrl._bulleteCreator == null ? null : ctrl._bulleteCreator(_Transform.position, _Transform.rotation);
    }

    /// <summary>
    /// Starts the bullet moving: calls the game's bullet component (its Shot method with the
    /// asset's ten arguments: speed, angle, acceleration, turn, homing, target, homing range, wave,
    /// wave speed, wave size), found by name as the engine finds message handlers.
    /// </summary>
    protected void ShotBullet(GameObject bullet, float speed, float angle)
    {
        if (bullet == null)
        {
            return;
        }
        object[] args = { speed, angle, _AccelerationSpeed, _AccelerationTurn, false, null, 0f, false, 0f, 0f };
        foreach (UbhMonoBehaviour component in bullet.GetComponentsInChildren<UbhMonoBehaviour>())
        {
            MethodInfo shot = component.GetType().GetMethod("Shot", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (shot != null && shot.GetParameters().Length == args.Length)
            {
                shot.Invoke(component, args);
                return;
            }
        }
    }
}

/// <summary>Fires <see cref="UbhBaseShot._BulletNum"/> bullets one after another in one direction.</summary>
public class UbhLinearShot : UbhBaseShot
{
    /// <summary>Direction in degrees, counter-clockwise from +X.</summary>
    public float _Angle = 180f;
    public float _BetweenDelay = 0.1f;

    public override void Shot(UbhShotCtrl ctrl)
    {
        StartCoroutine(ShotCoroutine(ctrl));
    }

    private IEnumerator ShotCoroutine(UbhShotCtrl ctrl)
    {
        for (int i = 0; i < _BulletNum; i++)
        {
            if (i > 0 && _BetweenDelay > 0f)
            {
                yield return new WaitForSeconds(_BetweenDelay);
            }
            ShotBullet(CreateBullet(ctrl), _BulletSpeed, _Angle);
        }
    }
}
