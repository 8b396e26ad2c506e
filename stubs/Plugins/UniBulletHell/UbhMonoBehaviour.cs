// Stand-in for the Uni Bullet Hell asset's base component (UbhMonoBehaviour): caches its Transform.
using UnityEngine;

public class UbhMonoBehaviour : MonoBehaviour
{
    private Transform cachedTransform;

    public Transform _Transform
    {
        get
        {
            if (cachedTransform == null)
            {
                cachedTransform = transform;
            }
            return cachedTransform;
        }
    }
}
