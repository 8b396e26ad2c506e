using UnityEngine;

// 坦克拖尾
public class TankTrail : MonoBehaviour {

	// ! Only one trail particle can be enabled at the same
	// time.
	public ParticleSystem upDownTrail;
	public ParticleSystem leftTrail;
	public ParticleSystem rightTrail;

	void Start () {
		ChangeTrail (Vector3.forward);
	}

	//Methods

	// Change the trail according to tank's facing direction
	public void ChangeTrail(Vector3 dir)
	{
		// Exact vector compare, so a direction that is not an exact axis vector leaves the current
		// trail unchanged.
		if (dir == Vector3.forward || 
		    Vector3.back == dir) {

			upDownTrail.enableEmission = true;
			leftTrail.enableEmission = false;
			rightTrail.enableEmission = false;

		} else if (Vector3.left == dir) {

			leftTrail.enableEmission = true;
			upDownTrail.enableEmission = false;
			rightTrail.enableEmission = false;

		} else if (Vector3.right == dir) {

			rightTrail.enableEmission = true;
			upDownTrail.enableEmission = false;
			leftTrail.enableEmission = false;
		}
	}
}
