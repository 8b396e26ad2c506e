/*
 * Drives a truck along world +X through its rigidbody and deactivates it once it leaves the camera
 * view. Each physics step it casts rays from the first three ray points and holds the truck still
 * while any of them hits something within stopDistance. Trigger enter and exit keep a list of
 * overlapping walls, homes, enemies and players. Explode damages everything in that list, clears
 * it, plays sound and effects, then deactivates the truck.
 */
using UnityEngine;
using System.Collections.Generic;
using COMMON;

/// <summary>
/// 加油车的物理及演出控制。
/// 爆炸伤害检测需要由gameSystem统一管理物件状态来实现(死亡物件不可作为目标)。
/// </summary>
public class GasTruckController : MonoBehaviour
{
    public float speed;
    public int damage;
    public float stopDistance;
    public GameObject PrefabTruckExplode;  
    public Transform[] rayPoints;
    public int BreakWallLevel;

    private List<GameObject> explodeObjects;

    void Awake()
    {
        explodeObjects = new List<GameObject>();
    }

    void FixedUpdate()
    {
        bool beBlocked = false;

        // Only rayPoints[0] to [2] are read, so the array needs at least three entries.
        for (int i = 0; i < 3; i++)
        {
            // The mask excludes the Border layer, so borders never stop the truck.
            if (Physics.Raycast(rayPoints[i].position, Vector3.right,
                stopDistance, ~(1 << LayerMask.NameToLayer("Border"))))
            {
                beBlocked = true;
                break;
            }
        }

        if (beBlocked)
        {
            // Freezing X as well as zeroing velocity keeps collisions from pushing a blocked
            // truck; the freeze is lifted again once every ray is clear.
            rigidbody.constraints |= RigidbodyConstraints.FreezePositionX;
            rigidbody.velocity = Vector3.zero;
        }
        else
        {
            rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionX;
            rigidbody.velocity = Vector3.right * speed;
        }
	}

    void Update()
    {
		Vector3 forwardPos = Camera.main.WorldToViewportPoint(transform.position);

        // Allows a 10% margin beyond each viewport edge before hiding the truck.
        if (forwardPos.x < -0.1f || forwardPos.x > 1.1f || forwardPos.y < -0.1f || forwardPos.y > 1.1f)
        {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // The Contains check keeps an object from being listed twice, so it is hurt only once per
        // explosion.
        if (!explodeObjects.Contains(other.gameObject))
        {
            if (other.gameObject.tag == "Wall" || other.gameObject.tag == "Home" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "Player")
            {
                explodeObjects.Add(other.gameObject);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (explodeObjects.Contains(other.gameObject))
        {
            if (other.gameObject.tag == "Wall" || other.gameObject.tag == "Home" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "Player")
            {
                explodeObjects.Remove(other.gameObject);
            }
        }
    }

    public void Explode()
    {
        foreach (GameObject go in explodeObjects)
        {
            if (go && (go.tag == "Player" || go.tag == "Enemy"))
            {
                // Players and enemies must carry a Health component; the damage value is cast to
                // Harm.
                go.GetComponent<Health>().Hurt((Harm)damage, true);
            }

            if (go && (go.tag == "Wall" || go.tag == "Home"))
            {
                // Wall and home colliders sit on child objects, and their health lives on the
                // parent tile.
                GameObject tileObj = go.transform.parent.gameObject;
                MapTileHealth tileHealth = tileObj.GetComponent<MapTileHealth>();
                // Only tiles whose DamageLevel is at or below BreakWallLevel are hurt; level 2
                // damages tiles with level 0 to 2.
                if (tileHealth && BreakWallLevel >= tileHealth.DamageLevel)
                {
                    tileHealth.Hurt((Harm)damage);
                }
            }
        }

        // Clearing the list drops all targets, so a later explosion starts with none.
        explodeObjects.Clear();

		AudioManager.instance.PlayEffectSoundByType(ClipType.OILBARRELEXPLODE,false);

        if (PrefabTruckExplode != null)
        {
            GameObject.Instantiate(PrefabTruckExplode, transform.position, Quaternion.identity);
        }
        //地面炫光
        Vector3 vec = new Vector3(transform.position.x, 0, transform.position.z);
        // The ground effect is placed at y 0 under the truck.
        MapHelper.LoadResource("Effect/Tank/dilie", vec, null);
        gameObject.SetActive(false);
	}
}
