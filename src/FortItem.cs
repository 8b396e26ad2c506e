/*
 * Shows one fort stage as completed, in progress or locked from the shared fort data, loading the
 * enemy portrait and remembering its URL per player and stage. Clicking a cleared stage shows a
 * notice. Clicking the current stage opens the enemy info panel unless its reward status blocks
 * it.
 */
using UnityEngine;

public class FortItem : MonoBehaviour 
{
	public GameObject UnActiveGo;
	public GameObject InProgressGo;
	public GameObject CompletedGo;

	public UITexture	HeadImg;
	[HideInInspector]
	public int m_FortIdx;

	public void UpdateFortItemInfo()
	{
		if(UnActiveGo == null || InProgressGo == null || CompletedGo == null)
		{
			return;
		}

		UnActiveGo.SetActive(false);
		InProgressGo.SetActive(false);
		CompletedGo.SetActive(false);

		cs.FortFightDataS fortData = CFortSystem.instance.m_FortData;
		if(fortData == null)
		{
			return;
		}

		if(m_FortIdx < fortData.bProgress)
		{
			CompletedGo.SetActive(true);
			HeadImg.gameObject.SetActive(true);
			CPlayerSystem playerSys = CGameRoot.GetGameSystem<CPlayerSystem>();
			// The fort data holds only the current enemy, so for cleared stages the URL saved by
			// SaveUserHeadUrl is read back under a key of player GID, "FortHeadUrl" and the index.
			// A missing key yields an empty string.
			string strKey = playerSys.roleData.ullGID + "FortHeadUrl" + m_FortIdx;
			string strHeadUrl = Configuration.GetString(strKey, string.Empty);
			UpdateFortHeadInfo(strHeadUrl);
		}
		else if(m_FortIdx == fortData.bProgress)
		{
			InProgressGo.SetActive(true);
			HeadImg.gameObject.SetActive(true);
			string strHeadUrl = Common.ByteToString(fortData.stEnemyData.szPicUrl);
			UpdateFortHeadInfo(strHeadUrl);
		}
		else
		{
			UnActiveGo.SetActive(true);
			HeadImg.gameObject.SetActive(false);
		}
	}

	public void UpdateFortHeadInfo(string strHeadUrl)
	{
		if(HeadImg != null)
		{
			// SaveUserHeadUrl is the downloader callback and stores the loaded URL under the same
			// key that completed stages read.
			ImageDownloader.Instance.LoadImage(strHeadUrl, HeadImg, SaveUserHeadUrl);
		}
	}

	private void SaveUserHeadUrl(string strHeadUrl)
	{
		CPlayerSystem playerSys = CGameRoot.GetGameSystem<CPlayerSystem>();
		string strKey = playerSys.roleData.ullGID + "FortHeadUrl" + m_FortIdx;
		Configuration.SetString(strKey, strHeadUrl);
	}

	private void OnClick()
	{
		cs.FortFightDataS fortData = CFortSystem.instance.m_FortData;
		if(fortData == null)
		{
			return;
		}

		if(m_FortIdx < fortData.bProgress)
		{
			SysNotice.instance.AddNotice("您已经打过这一关啦");
			return;
		}
		else if(m_FortIdx > fortData.bProgress)
		{
			return;
		}

		// At the current stage, a status of reward claimable or reward received keeps the enemy
		// panel closed.
		if(fortData.bFortStatus == (int)cs.FortStatus.FORT_ITEM_CAN_GET_RECEIVED || fortData.bFortStatus == (int)cs.FortStatus.FORT_ITEM_RECEIVED)
		{
			return;
		}

		if(FortMainUI.instance)
		{
			FortMainUI.instance.ShowFortEnemyInfoPanel(true);
		}
	}
}
