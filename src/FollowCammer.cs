using UnityEngine;
using COMMON;

public class FollowCammer : MonoBehaviour {
	bool needMove;
	// Use this for initialization
	void Start () {
	
	}
	void FixedUpdate(){
		GRIDPOS gs =  COMMON.MapHelper.GetMapSize ();
		// Following only switches on for maps wider than 30 columns or taller than 20 rows, and it
		// never switches off.
		if (gs.Col > 30 || gs.Row > 20) {
			needMove =true;
		}
	}
	// Update is called once per frame
	void Update () {
		if (!needMove)
			return;
		Vector3 v3 = Camera.main.transform.position;
		Vector3 v32 = transform.position;
		// Only x and z follow the main camera, so the height stays as it is.
		v32.x = v3.x;
		v32.z = v3.z;
		transform.position = v32;
	}
}
