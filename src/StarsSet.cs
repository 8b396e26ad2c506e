/*
 * Turns on the Active child of Star1 to StarN for the first iStarNum stars and hides the rest up
 * to maxStarNum. A count of zero or less hides the whole object.
 */
using UnityEngine;

public class StarsSet : MonoBehaviour {
	
	public int maxStarNum = 5;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetStarsNum(int iStarNum)
	{
		gameObject.SetActive(iStarNum > 0);
		for (int i=0; i<maxStarNum; ++i)
		{
			string sActiveStarName = "Star" + (i+1) + "/Active";
			Transform goActive = gameObject.transform.FindChild(sActiveStarName);
			if (goActive != null)
			{
				if (i<iStarNum)
					goActive.gameObject.SetActive(true);
				else
					goActive.gameObject.SetActive(false);
			}
		}
	}
}
