/*
 * Keeps target enabled only while this object is at most orthographicSize plus offset ahead of the
 * main camera on z, so size 10 with offset 3 allows 13 units; OnEnable runs the check at once.
 */
using UnityEngine;

public class AwakeAICheck : MonoBehaviour 
{

	public MonoBehaviour		target;
	
	public float	offset =3f;
	
	void OnEnable ()
	{
		Update ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		bool	bInView =true;
		Camera mainCamera =Camera.main;
		if (null ==mainCamera)
			return;
		float viewHight =mainCamera.orthographicSize;
		Vector3 cameraPos =mainCamera.transform.position;
		if(transform.position.z - cameraPos.z > viewHight +offset)
		{
			bInView =false;
		}
		if(target !=null)
		{
			target.enabled =bInView;
		}
	}
}
