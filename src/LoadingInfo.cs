/*
 * Drives a loading screen through fade callbacks: the first fade end shows the screen talk, the
 * second hides the object, and GoonFade starts the second fade.
 */
using UnityEngine;

/// <summary>
/// 读条界面，显示一些关卡历史信息
/// </summary>
public class LoadingInfo : MonoBehaviour {
	public static LoadingInfo instance;
	public GameObject Mask;

	void Awake() {
		instance = this;
	}

	public void On1stFadeEnd() {
		ScreenTalk.ShowScreenTalk();
	}

	public void On2ndFadeEnd() {
		gameObject.SetActive(false);
	}

	public void GoonFade() {
        if (Mask == null)
		{
			return;
		}
        TweenAlpha[] tas = Mask.GetComponents<TweenAlpha>();
		// The second TweenAlpha on Mask is the one started, and nothing happens if fewer than two
		// exist.
		if (tas.Length < 2)
		{
			return;
		}
		TweenAlpha ta = tas[1];
		ta.enabled = true;
	}
}
