/*
 * Feeds the Animator on AniObj with the object's movement. Every second frame it takes the x and z
 * displacement since the last sample and writes each as a signed whole number, rounded away from
 * zero, to the parameters "x" and "y".
 */
using UnityEngine;
using System.Collections;

public class SwitchAniByMove : MonoBehaviour 
{
	public GameObject AniObj;
	private Transform self;
	private Animator animator;
	private Vector3 backupPos;
	// Use this for initialization
	IEnumerator Start () 
	{
		if(AniObj == null)
		{
			enabled = false;
			yield break;
		}
		
		self = this.gameObject.transform;

		// Start waits as a coroutine until AniObj is active, so Update does nothing until the
		// Animator has been fetched.
		while (!AniObj.active)
		{
			yield return null;
		}
		animator = AniObj.GetComponent<Animator>();
		backupPos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Time.frameCount % 2 != 0)
		{
			return;
		}
		if (animator == null)
		{
			return;
		}

		Vector3 curPos = this.transform.position;
		float x = curPos.x - backupPos.x;
		float y = curPos.z - backupPos.z;

		// Sign times the ceiling of the size: 0.2 gives 1, -0.2 gives -1, 1.3 gives 2, and 0 gives
		// 0.
		animator.SetInteger("x", Mathf.RoundToInt(Mathf.Sign(x) * Mathf.Ceil(Mathf.Abs(x))));
		animator.SetInteger("y", Mathf.RoundToInt(Mathf.Sign(y) * Mathf.Ceil(Mathf.Abs(y))));
		backupPos = curPos;
	}
}
