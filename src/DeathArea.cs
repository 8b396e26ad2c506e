/*
 * Two components that damage the player's own tank. BottomBorderDamage applies a slight 1-point
 * harm on each frame in which the self tank is less than damageDistance ahead of this object along
 * z. DeathArea reacts to a collision with a Player-tagged tank: with the god buff it moves the
 * tank to x = 0, and otherwise it deals a large harm and broadcasts the crash position.
 */
using UnityEngine;

public class BottomBorderDamage : MonoBehaviour
{
    public float damageDistance = 1.6f;

    void Update()
    {
        // Skipped while time is paused or no self tank exists.
        if (PlayerTankCreate.instance.SelfTank == null || Time.timeScale == 0)
        {
            return;
        }
        // A tank behind this object also has a difference below damageDistance and is hurt. The
        // harm is applied per frame, so the damage rate follows the frame rate.
        if (PlayerTankCreate.instance.SelfTank.transform.position.z - transform.position.z < damageDistance)
        {
            PlayerTankCreate.instance.SelfTank.GetComponent<Health>().Hurt(new Harm(1, HarmType.Slight), true) ;
        }
    }
}

public class DeathArea : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider hit)
    {
        
    }

    void OnCollisionEnter(Collision hit)
    {
        if (!hit.gameObject.CompareTag("Player"))
        {
            return;
        }

        var objTag = hit.gameObject.tag;

        TankBase tankBase = hit.gameObject.GetComponent<TankBase>();
        TankAction tankAction = hit.gameObject.GetComponent<TankAction>();

        if (tankBase != null && tankBase.AttrList != null)
        {
            Vector3 tanketPos = hit.gameObject.transform.position;
            // This x-zeroed position is used both for the god-buff relocation and for the crash
            // broadcast.
            tanketPos.x = 0;

            BuffOnTank buffOnTank = hit.gameObject.GetComponent<BuffOnTank>();
            if (buffOnTank != null && buffOnTank.CheckBuffType(conf.BuffType.BUFF_TYPE_GOD))
            {
                hit.gameObject.transform.position = tanketPos;
            }
            else
            {
                Harm harm = new Harm(99999, HarmType.Normal);

                // In PvP the harm is sent as a network message through CPlayerSystem; otherwise it
                // is applied to the local Health.
                if (PointsSystem.IsPvpPoint)
                {
                    CPlayerSystem net = CGameRoot.GetGameSystem<CPlayerSystem>();
                    net.SendTankHurtMsg(tankAction.objID, harm.harm, false);
                }
                else
                {
                    hit.gameObject.GetComponent<Health>().Hurt(harm, true);
                }

                // Broadcast in both the PvP and the local branch, but not when the god buff saved
                // the tank.
                Messenger.Broadcast<Vector3>("OnSelfTankByCrash", tanketPos);
            }
        }
    }
}
