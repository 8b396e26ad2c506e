/*
 * Shows the hp value as a row of sprites, or shows a miss sprite, and starts the animator. About
 * 0.7 seconds later it hides every sprite and returns the object to UIResPool.
 */
using UnityEngine;

public class UIArtText : MonoBehaviour
{
	public UISprite[] _decors;
	public UISprite[] _numbers;
	public UISprite _miss;

	private Animator _anim;

	public void Play(int hp, bool isCritical, bool isNPC)
	{
        bool bPositive = hp > 0;

		string hpStr = Mathf.Abs(hp).ToString();
		
		// Each slot is 85 units wide: one for the sign, one per digit, and one more for the
		// critical mark. For hp -123, non-critical, 4 slots give 340, so the start is -170, the
		// sign sits at -170 and the digits at -85, 0 and 85.
		float totalWidth = 85 * (hpStr.Length + 1) + ((isCritical) ? 85 : 0);
		
		float startPos = -totalWidth * 0.5f;
		// The prefix, chosen from the sign, critical and NPC flags, is prepended to each sprite
		// name; zero counts as non-positive and gets the minus sign.
		string prefix = (bPositive) ? "jx" : (isCritical) ? "bj" : (isNPC) ? "gd" : "gs";

		// 绘制符号
		_decors[0].gameObject.SetActive(true);
		_decors[0].spriteName = prefix + ((bPositive) ? "+" : "-");
		_decors[0].transform.localPosition = new Vector3(startPos, 0f, 0f);
		
		
		// 显示数值
		int i = 0;
		int j = _numbers.Length;
		// Digits beyond the sprite pool are dropped, and the unused sprites are hidden by the next
		// loop.
		for (; i<hpStr.Length && i<j; i++)
		{
			_numbers[i].gameObject.SetActive(true);
			_numbers[i].spriteName = prefix + hpStr[i];
			_numbers[i].transform.localPosition = new Vector3(startPos + (i+1)*85, 0f, 0f);
		}
		
		for (; i<j; i++)
		{
			_numbers[i].gameObject.SetActive(false);
		}
		
		// 暴击符号
		_decors[1].gameObject.SetActive(isCritical);
		_decors[1].spriteName = prefix + "!";
		_decors[1].transform.localPosition = new Vector3(startPos + (hpStr.Length + 1)*85, 0f, 0f);
		
		PlayAnim(isCritical);
	}

	// 显示闪避，格挡
	public void PlayHitStatus(int status, bool isNPC)
	{
		// Only status 0 shows the miss sprite; other values just play the animation.
		if (status == 0)
		{
			_miss.spriteName = (isNPC) ? "miss_y" : "miss_r";
			_miss.gameObject.SetActive(true);
		}

		PlayAnim(false);
	}
	
	
	public void PlayAnim(bool isCritical)
	{
		if (_anim == null)
		{
			_anim = GetComponentInChildren<Animator>();
		}

		if (_anim != null)
		{
			_anim.SetTrigger("SetDefault");
			_anim.SetBool("IsBurst", isCritical);
		}
		
		Invoke("OnPlayFinished", 0.7f);
	}


	// 重置状态
	private void OnPlayFinished()
	{
		if (_anim != null)
		{
			_anim.SetTrigger("SetDefault");
		}
		
		_decors[0].gameObject.SetActive(false);
		_decors[1].gameObject.SetActive(false);

		for (int i=0, j=_numbers.Length; i<j; i++)
		{
			_numbers[i].gameObject.SetActive(false);
		}
		
		_miss.gameObject.SetActive(false);

		UIResPool.GetInstance().ReturnObject(gameObject);
	}
}
