/*
 * Fills a stage star panel each time it is enabled: the chapter and stage title for the selected
 * stage, then each star description with its active marker. StarEnv decides what the marker means:
 * a stored star, a condition currently met, or a star earned in the round.
 */
using UnityEngine;

using cs;

public class ShowStageStars : MonoBehaviour
{
	[Tooltip("显示关卡星级的场合")]
	public StarEnvironment StarEnv = StarEnvironment.Main;

	public UILabel ChapterName;
	public UILabel StageName;
	public UILabel[] LabStarDesc;

	public GameObject[] goStarActive;

	void OnEnable()
	{
		ShowStageInfo();
		UpdateStarsUI();
	}

	void UpdateStarsUI()
	{
		StageStars stars = PointsSystem.instance.stageStars;
		
		for(int i = 0; i < LabStarDesc.Length; i++)
		{
			// Descriptions and star checks are queried with stage 0. goStarActive must be at least
			// as long as LabStarDesc.
			LabStarDesc[i].text = stars.GetStarDesc(0, i);
			if( StarEnv == StarEnvironment.Main )
			{
				goStarActive[i].SetActive(stars.IsStarGot(0, i));
			}
			else if( StarEnv == StarEnvironment.FightPause )
			{
				bool bActive = stars.CheckStarCond(0, i);
				goStarActive[i].SetActive(bActive);
			}
			else if( StarEnv == StarEnvironment.FightFinish )
			{
				bool bActive = stars.IsRoundStarGot(i);
				goStarActive[i].SetActive(bActive);
			}
		}
	}

	void ShowStageInfo()
	{
		int iStageID = PointsSystem.instance.m_selStageID;
		if( ChapterName != null )
		{
			int iChapterID = PointsSystem.instance.GetChapterIDByStageID(iStageID);
			ChapterName.text = PointsSystem.instance.GetChapterNameByID(iChapterID,1);
		}

		conf.ResPassDesc recPassInfo = ResCtrlSystem.instance.resPassDesc.GetRecord(iStageID);
		if( recPassInfo != null && StageName != null )
		{
			// The stage number is the ID modulo 100, so ID 1203 shows 3.
			StageName.text = "<第" + iStageID % 100 + "关 " + Common.UTF8ByteToString(recPassInfo.szName) + ">";
		}
	}
}
