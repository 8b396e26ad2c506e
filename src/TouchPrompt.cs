/*
 * Draws a straight line from this object toward the last touch vector, mapped from screen x,y onto
 * world x,z. The line is scaled by 0.02, capped at 2.5 units and hidden when the vector is zero.
 */
using UnityEngine;

public class TouchPrompt : MonoBehaviour
{
    private LineRenderer lr;
    private float scale = 0.02f;
    private Vector3[] vertex = new Vector3[5];
    private Vector3 touchVector= Vector3.zero;

	// Use this for initialization
	void Start ()
    {
        lr = GetComponent<LineRenderer>();
        if (lr == null)
        {
            lr = gameObject.AddComponent<LineRenderer>();
        }
        lr.sortingLayerID = 5;
	}
	
    public void SetVector(Vector2 vec)
    {
        // A zero input vector hides the line in Update.
        touchVector = new Vector3(vec.x, 0f, vec.y);
    }

	// Update is called once per frame
	void Update ()
    {
        if (!lr) 
	    {
		    return;
	    }
		
        if (touchVector == Vector3.zero)
        {
            lr.SetVertexCount(0);
            return;
        }
        else
        {
            lr.SetVertexCount(2);
            vertex[0] = transform.position;
            // Example: touch (100,50) gives (2,0,1), kept at length 2.24. Touch (300,0) gives
            // (6,0,0), clamped to (2.5,0,0).
            vertex[1] = transform.position + Vector3.ClampMagnitude(touchVector * scale, 2.5f);
            int wingLength = 1;
            float angle = 0.2f;

            Quaternion Rotation = Quaternion.identity;
            vertex[2] = vertex[1] + Rotation * new Vector3(-angle, 0, -wingLength * angle);
            vertex[3] = vertex[1] + Rotation * new Vector3(angle, 0, -wingLength * angle);
            vertex[4] = vertex[1];

            for (int i = 0; i < 2; ++i)
            {
                lr.SetPosition(i, vertex[i]);
            }
        }
	}
} 
