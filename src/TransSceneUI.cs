/*
 * Plays a scene transition with its sound. In its default STAGESELECT mode it opens stage select
 * after 0.5 s, then 0.35 s later opens the main UI showing only the resource bar with stage select
 * on its back list, and destroys itself. Set to MAIN, it plays the door-closing animation instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TransSceneUI : MonoBehaviour {

	[HideInInspector]
	public GUIState		m_TransUI;

	// Use this for initialization
	void Awake () 
	{
		m_TransUI = GUIState.STAGESELECT;
	}
	
	IEnumerator Start()
	{
		AudioManager.instance.PlayEffectSoundByType(ClipType.TRANSSCENE, false, 0);
		if( m_TransUI == GUIState.STAGESELECT )
		{
			yield return new WaitForSeconds( 0.5f );
			GameObject gsappUI = GUIControl.instance.ShowGUI(GUIState.STAGESELECT, true);
			
			yield return new WaitForSeconds( 0.35f );
			gsappUI = GUIControl.instance.ShowGUI(GUIState.MAIN, true);
			MainUILogic mui = gsappUI.GetComponent<MainUILogic>();
			mui.OnlyShowResBar = true;
			
			mui.UpdateBackUIList((int)GUIState.STAGESELECT, true);
			Destroy(gameObject);
		}
		else if( m_TransUI == GUIState.MAIN )
		{
			Animator anim = GetComponentInChildren<Animator>();
			if( anim != null )
			{
				anim.Play( "CloseDoor" );
				yield break;
			}
		}
	}
}
