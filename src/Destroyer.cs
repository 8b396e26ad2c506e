using PathologicalGames;
using UnityEngine;

/// <summary>
/// Removes its object lifeTime seconds after it starts (on Awake when destroyOnAwake is set).
/// CancelInvoke stops a pending removal. An object spawned from a pool is handed to it through
/// ResetForPool, which restarts the countdown and returns the object to that pool instead of
/// destroying it.
/// </summary>
public class Destroyer : MonoBehaviour
{
    public float lifeTime = 1.0f;
    public bool destroyOnAwake = true;

    private SpawnPool _pool;

    void Awake()
    {
        if (destroyOnAwake)
        {
            Invoke("DestroyNow", lifeTime);
        }
    }

    /// <summary>Restarts the countdown for a pooled object, which then goes back to pool.</summary>
    public void ResetForPool(SpawnPool pool)
    {
        _pool = pool;
        CancelInvoke("DestroyNow");
        Invoke("DestroyNow", lifeTime);
    }

    void DestroyNow()
    {
        if (_pool == null)
        {
            Destroy(gameObject);
        }
        else if (_pool.IsSpawned(transform))
        {
            // A pooled object already returned by someone else is left alone.
            _pool.Despawn(transform);
        }
    }
}
