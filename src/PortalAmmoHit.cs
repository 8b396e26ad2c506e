/*
 * Handles a projectile's hits: on trigger contact it damages map tiles or tanks according to their
 * tag, plays a hit effect on tiles and borders, and destroys itself.
 */
using UnityEngine;

public class PortalAmmoHit : MonoBehaviour {
    public int AttackPower = 1;
    public int DamageLevel = 1;
    public bool CanHurtEnemy;
    public bool CanHurtPlayer;
    private GameManager _gameManager;
    void Awake() {
        GameObject gameManagerObject = GameObject.Find("GameManager");
        if (gameManagerObject) {
            _gameManager = gameManagerObject.GetComponent<GameManager>();
        }
    }
    void OnTriggerEnter (Collider hit) {
        if (hit.gameObject.CompareTag ("Wall") || hit.gameObject.CompareTag ("Home")) {
            // The tile's health may sit on the collider's object or on its parent; if neither has
            // it, nothing happens and the projectile keeps going.
            MapTileHealth health = hit.GetComponent<MapTileHealth> ();
            if (health == null) {
                health = hit.transform.parent.GetComponent<MapTileHealth>();
            }
            if (health != null) {
                // A tile whose DamageLevel is higher than the projectile's takes no damage but
                // still stops it.
                if (DamageLevel >= health.DamageLevel) {
                    health.Hurt(GetDamage((int)health.Defence));
                    if (hit.gameObject.tag == "Home") {
                        AudioManager.instance.PlayEffectSoundByType(ClipType.HOMEHIT);
                    }
                }
                PlayHitEffect(hit.gameObject);
                Destroy (gameObject);
            }
        } else if (hit.gameObject.tag == "Border") {
            PlayHitEffect(hit.gameObject);
            Destroy (gameObject );
        } else if ((hit.gameObject.tag == "Enemy" && CanHurtEnemy) || (hit.gameObject.tag == "Player" && CanHurtPlayer)) {
            TankBase destTank = hit.gameObject.GetComponent<TankBase>();
            hit.gameObject.GetComponent<Health>().Hurt(GetDamage(destTank.iDefense));
            Destroy (gameObject);
        }
    }
    void PlayHitEffect(GameObject hit) {
        COMMON.MapHelper.LoadResource("Effect/Tank/shouji", gameObject.transform.position, null);
    }
    int GetDamage(int iDefense) {
        // Attack above defence deals the difference, e.g. 7 against 3 gives 4; otherwise the
        // damage is random from 5 to 10, since the integer Range excludes 11.
        return AttackPower > iDefense ? AttackPower - iDefense : UnityEngine.Random.Range(5, 11);
    }
}
