/*
 * Plays a star splash ahead of the battle GUI. Start hides the battle GUI and shows only the first
 * star, ActiveStar2 and ActiveStar3 reveal the other stars, and SplashEnd restores the battle GUI
 * and hides the splash.
 */
using UnityEngine;

public class StarSplash : MonoBehaviour 
{
	public GameObject 	BattleGUI;
	public GameObject	Star1;
	public GameObject	Star2;
	public GameObject	Star3;

	// Use this for initialization
	void Start () 
	{
		BattleGUI.SetActive(false);
		Star1.SetActive(true);
		Star2.SetActive(false);
		Star3.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void ActiveStar2()
	{
		Star2.SetActive(true);
	}
	
	public void ActiveStar3()
	{
		Star3.SetActive(true);
	}
	
	public void SplashEnd()
	{
		BattleGUI.SetActive(true);
		gameObject.SetActive(false);
	}
}
