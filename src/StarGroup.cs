/*
 * Shows the first iStarNum of up to ten children named Star1, Star2 and so on, and hides the rest.
 * For center, left or right alignment, it moves each shown star along x by multiples of its sprite
 * width.
 */
using UnityEngine;

public class StarGroup : MonoBehaviour {
	public StarAlign alignType = StarAlign.None;
	private int iMaxStarNum = 10;
	
	public void SetStarIcon(int iStarNum)
	{
		for (int i=0; i<iMaxStarNum; ++i)
		{
			string sActiveStarName = "Star" + (i+1);
			Transform goActive = transform.FindChild (sActiveStarName);
			if (goActive)
			{
				goActive.gameObject.SetActive (false);
				if (i<iStarNum)
				{
					goActive.gameObject.SetActive (true);
					if (alignType != StarAlign.None && alignType != StarAlign.Overlapped)
					{
						UISprite starSprite = goActive.GetComponent<UISprite>();
						float posx = 0f;
						if (alignType == StarAlign.Center)
						{
							// E.g. width 20 and 3 stars: the shift is -20 and the positions are
							// -20, 0 and 20, centred on zero.
							int shiftpos = -starSprite.width/2 * (iStarNum-1);
							posx = starSprite.width*i + shiftpos; 
						}
						else if (alignType == StarAlign.Left)
						{
							posx = i * starSprite.width;
						}
						else if (alignType == StarAlign.Right)
						{
							// Right alignment lays the stars out leftward from zero.
							posx = -i * starSprite.width; 
						}
						goActive.localPosition = new Vector3(posx, 0f, 0f);
					}
				}
			}
		}
	}
}
