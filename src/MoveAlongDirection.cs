/*
 * Drives the rigidbody at a constant Velocity and zeroes it while touching a Wall-tagged object,
 * restoring it when contact ends; OnStopMoving and OnStartMoving go to sibling scripts.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class MoveAlongDirection : MonoBehaviour
{
    [Tooltip("运动速度")]
    public Vector3 Velocity;

    private Vector3 _v;

	void Update ()
    {
        rigidbody.velocity = _v;
	}

    void OnEnable()
    {
        // Velocity is copied only here and on wall exit, so edits take effect at those points.
        _v = Velocity;
    }

    void OnDisable()
    {
        _v = Vector3.zero;
        rigidbody.velocity = _v;
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Wall")
        {
            _v = Vector3.zero;
            SendMessage("OnStopMoving", SendMessageOptions.DontRequireReceiver);
        }
        
    }

    void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "Wall")
        {
            _v = Velocity;
            SendMessage("OnStartMoving", SendMessageOptions.DontRequireReceiver);
        }
    }
}
