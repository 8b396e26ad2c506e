/*
 * When the boss collides with a Player-tagged object that has Health, deals Crushed harm equal to
 * the player's current HP with the hit effect shown; any other collision is ignored.
 */
using UnityEngine;

namespace BossStage
{
    // Every boss can hurt player when crashed.
    class BossCollisionDamageInStoryMode : MonoBehaviour
    {
        void OnCollisionEnter(Collision hit)
        {

            if (hit == null)
            {
                return;
            }

            GameObject player = hit.gameObject;
            if (player == null)
            {
                return;
            }

            if (!player.CompareTag("Player"))
            {
                return;
            }

            Health health = player.GetComponent<Health>();
            if (health == null)
            {
                return;
            }

            int hp = health.HP;
            Harm dam = new Harm(hp, HarmType.Crushed);
            health.Hurt(dam, showEffect:true);

        }
    }
}
