/*
 * Fills one rank row from a rank record and the player's current rank. A record whose iID is above
 * the rank is shown locked, with its unlock achievement count. An equal iID is highlighted as
 * current, and a lower one is marked as obtained. A null record leaves the cell untouched.
 */
using System;
using UnityEngine;

public class RankCell : MonoBehaviour
{
	public UISprite rankIcon;
	public UILabel rankName;
	public UILabel bonusName;
	public UILabel bonusValue;
	
	public UISprite lockIcon;
	public UILabel unlockText;
	public UILabel unlockValue;
	
	public UISprite rankMask;
	public UILabel rankStat;
	
	public GameObject currHighlight;
	
	public void Init(conf.ResRankDesc res, int rank)
	{
		if (res == null)
		{
			return;
		}

		rankIcon.spriteName = Common.ByteToString(res.szIcon);
		rankName.text = Common.UTF8ByteToString(res.szName);

		// Attribute codes 1 and 2 pick the bonus label; any other value leaves bonusName as it
		// was.
		if (res.iBonusAttr == 1)
		{
			bonusName.text = "生命";
		}
		else if (res.iBonusAttr == 2)
		{
			bonusName.text = "速度";
		}

		bonusValue.text = "+" + res.iBonusValue;

		// Example: with rank 3, a record of iID 5 is locked, iID 3 is current and iID 2 is
		// obtained.
		if (rank < res.iID)
		{
			lockIcon.gameObject.SetActive(true);
			unlockText.gameObject.SetActive(true);
			unlockValue.gameObject.SetActive(true);
			rankMask.gameObject.SetActive(true);
			unlockValue.text = res.iUnlockAchievements.ToString();
			rankStat.text = String.Empty;

            currHighlight.SetActive(false);
		}
		else
		{
            lockIcon.gameObject.SetActive(false);
			unlockText.gameObject.SetActive(false);
            unlockValue.gameObject.SetActive(false);
			rankMask.gameObject.SetActive(false);

			if (rank == res.iID)
			{
				// The bracketed prefix and suffix are NGUI colour markup around the label text.
				rankStat.text = "[fed14e]当前军阶[-]";
                currHighlight.SetActive(true);

			}
			else
			{
				rankStat.text = "已获得";
                currHighlight.SetActive(false);
			}
		}
	}
}
