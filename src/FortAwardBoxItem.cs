/*
 * Shows one fort reward box as opened, unopened or hidden, with a highlight effect, from the
 * shared fort data, and sends the claim request when the current box is clicked. Set m_FortIdx
 * before calling UpdateItemInfo, because both the display and OnClick compare it with bProgress.
 */
using UnityEngine;

public class FortAwardBoxItem : MonoBehaviour
{
	public GameObject UnOpenImg;
	public GameObject OpenedImg;
	public GameObject CurRecvEff;

	[HideInInspector]
	public int m_FortIdx;

	public void UpdateItemInfo()
	{
		if(UnOpenImg == null || OpenedImg == null || CurRecvEff == null)
		{
			return;
		}

		UnOpenImg.SetActive(false);
		OpenedImg.SetActive(false);
		CurRecvEff.SetActive(false);

		cs.FortFightDataS fortData = CFortSystem.instance.m_FortData;
		if(fortData == null)
		{
			return;
		}

		// With bProgress 3, boxes 0 to 2 show opened, box 3 shows opened only when its status is
		// received and otherwise unopened, with the effect when claimable, and boxes 4 and up are
		// deactivated below.
		if(m_FortIdx < fortData.bProgress)
		{
			OpenedImg.SetActive(true);
		}
		else if(fortData.bFortStatus == (int)EEndlessItemStatus.ITEM_RECEIVED)
		{
			OpenedImg.SetActive(true);
		}
		else
		{
			UnOpenImg.SetActive(true);
		}

		if(m_FortIdx == fortData.bProgress && fortData.bFortStatus == (int)EEndlessItemStatus.ITEM_CAN_RECEIVE)
		{
			CurRecvEff.SetActive(true);
		}

		bool bActiveSelf = m_FortIdx > fortData.bProgress ? false : true;
		gameObject.SetActive(bActiveSelf);

		SetBoxImage();
	}

	private void SetBoxImage()
	{
		UISprite unOpenSpriteComp = UnOpenImg.GetComponent<UISprite>();
		UISprite openedSpriteComp = OpenedImg.GetComponent<UISprite>();
		if(unOpenSpriteComp == null || openedSpriteComp == null)
		{
			return;
		}

		// Every third box uses the other sprite pair: indices 2, 5 and 8 satisfy (idx + 1) % 3 ==
		// 0.
		if((m_FortIdx + 1)  % 3 == 0)
		{
			unOpenSpriteComp.spriteName = "Sky_Ibox_01";
			openedSpriteComp.spriteName = "Sky_Ibox_02";
		}
		else
		{
			unOpenSpriteComp.spriteName = "Sky_box_01";
			openedSpriteComp.spriteName = "Sky_box_02";
		}
	}

	private void OnClick()
	{
		cs.FortFightDataS fortData = CFortSystem.instance.m_FortData;
		if(fortData == null)
		{
			return;
		}

		// Only the box at the current progress index with a claimable status sends a claim.
		if(m_FortIdx != fortData.bProgress)
		{
			return;
		}

		if(fortData.bFortStatus != (int)EEndlessItemStatus.ITEM_CAN_RECEIVE)
		{
			return;
		}

		if(CFortSystem.instance != null)
		{
			CFortSystem.instance.SendFortGetAwardMsg(m_FortIdx);
		}
	}
}
