/*
 * When OnMoveBegin is called, it copies the main camera's z onto this object's position and keeps
 * x and y, but only if a main camera exists.
 */
using UnityEngine;

public class CloudsMove : MonoBehaviour
{
    public void OnMoveBegin()
    {
        if (Camera.main != null)
        {
            Vector3 tmp = transform.position;
            tmp.z = Camera.main.transform.position.z;
            transform.position = tmp;
        }
    }
}
