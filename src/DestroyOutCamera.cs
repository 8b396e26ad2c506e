using PathologicalGames;
using UnityEngine;

/// <summary>
/// Removes its object once it has left the main camera's view after having been in it: back
/// to the pool it came from (ComeFrom), else destroyed.
/// </summary>
public class DestroyOutCamera : MonoBehaviour
{
    private SpawnPool _pool;
    private bool _wasInView;

    /// <summary>
    /// The pool that spawned this object; it is despawned there instead of destroyed.
    /// </summary>
    public void ComeFrom(SpawnPool pool)
    {
        _pool = pool;
        _wasInView = false;
    }

    void OnEnable()
    {
        _wasInView = false;
    }

    void Update()
    {
        bool inView = COMMON.MapHelper.PosInMainCameraView(transform.position);
        if (inView)
        {
            _wasInView = true;
            return;
        }
        if (!_wasInView)
        {
            return;
        }

        _wasInView = false;
        if (_pool != null && _pool.IsSpawned(transform))
        {
            _pool.Despawn(transform);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
