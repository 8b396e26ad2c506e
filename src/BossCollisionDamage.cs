/*
 * Deals Common.MaxValue normal harm to any Wall-tagged map tile or Enemy-tagged object the boss
 * collides with, so walls it rams break and other enemies are hurt; wall health is found through
 * the map helper rather than a component.
 */
using UnityEngine;

public class BossCollisionDamage : MonoBehaviour {


    void OnCollisionEnter(Collision hit)
    {
        Harm dam = new Harm(Common.MaxValue,HarmType.Normal);
        // 当boss撞到墙上，强行破坏boss下的墙
        if (hit.gameObject.CompareTag("Wall"))
        {
	    MapTileHealth health = COMMON.MapHelper.GetMapTileHealth(hit.gameObject);
            if (health != null)
            {
                health.Hurt(dam);
            }
        }
        // 撞到敌人也能收到伤害

        else if (hit.gameObject.CompareTag("Enemy"))
        {
            Health health = hit.gameObject.GetComponent<Health>();
            if (health != null)
            {
                health.Hurt(dam,showEffect:true);
            }
        }
    }
}
