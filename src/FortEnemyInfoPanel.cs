/*
 * Fills the enemy panel from the current fort data each time it is enabled: stage name, progress,
 * the enemy's portrait, name, level and tank count, and one grid icon per enemy tank.
 * UpdateEnemyTankIconInfo is handed to the grid as the per-icon callback, taking the icon's
 * transform and its index. The static instance is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;

public class FortEnemyInfoPanel : MonoBehaviour 
{
	public static FortEnemyInfoPanel instance;

	public UILabel				MapNameLab;
	public UILabel				ProgressLab;
	public UILabel				EnemyLevelLab;
	public UILabel 				EnemyNameLab;
	public UITexture 			HeadImg;
	public UILabel				TankNumLab;
	public UIGridEx				EnemyTankGrid;

	UIScrollView				ScrollView;

	void Awake()
	{
		instance = this;
		ScrollView = GetComponentInChildren<UIScrollView>();
	}

	void OnDestroy()
	{
		instance = null;
	}

	void OnEnable()
	{
		UpdateUI();
	}

	public void UpdateUI()
	{
		cs.FortFightDataS fortData = CFortSystem.instance.m_FortData;
		if(fortData == null)
		{
			return;
		}

		if(MapNameLab != null)
		{
			MapNameLab.text = PointsSystem.instance.GetStageName(fortData.iPassID);
		}

		if(ProgressLab != null)
		{
			// Progress is shown one-based over a fixed 12, so bProgress 0 reads "1/12".
			ProgressLab.text = (fortData.bProgress + 1) + "/" + 12;
		}

		if(HeadImg != null)
		{
			string text = CPlayerSystem.GetUrlHeadFromQQOrWeixin(Common.ByteToString(fortData.stEnemyData.szPicUrl));
			ImageDownloader.Instance.LoadImage(text, HeadImg);
		}

		if(EnemyNameLab != null)
		{
			EnemyNameLab.text = Common.UTF8ByteToString(fortData.stEnemyData.szNickName);
		}

		if(EnemyLevelLab != null)
		{
			EnemyLevelLab.text = "Lv" + fortData.stEnemyData.bCommanderLevel;
		}

		if(TankNumLab != null)
		{
			TankNumLab.text = fortData.stEnemyData.wTankNum + "辆坦克";
		}

		if(EnemyTankGrid != null)
		{
			// wTankNum sets how many icons the grid is asked for, and each icon is filled through
			// UpdateEnemyTankIconInfo using the same index into astTankList.
			EnemyTankGrid.UpdateGridInfo(fortData.stEnemyData.wTankNum, UpdateEnemyTankIconInfo);
		}

		if(ScrollView != null)
		{
			ScrollView.ResetPosition();
		}
	}

	public void UpdateEnemyTankIconInfo(Transform tran, int index)
	{
		cs.FortFightDataS fortData = CFortSystem.instance.m_FortData;
		if(fortData == null)
		{
			return;
		}

		// Indices outside 0 to wTankNum - 1 are left unfilled rather than read past the tank
		// count.
		if(index < 0 || index >= fortData.stEnemyData.wTankNum)
		{
			return;
		}

		cs.TankRoleDB tankData = fortData.stEnemyData.astTankList[index];
		if(tankData == null)
		{
			return;
		}

		SimpleTankIconItem iconItem = tran.GetComponent<SimpleTankIconItem>();
		if(iconItem != null)
		{
			iconItem.UpdateItem(tankData.iID, tankData.nLevel, tankData.chRank, tankData.chStar);
		}
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}

	public void OnClickLeftBtn()
	{

	}

	public void OnClickRightBtn()
	{

	}

	public void OnClickNextBtn()
	{
		// Opens the team setup screen, then hides this panel through the main UI rather than
		// directly.
		GUIControl.instance.ShowGUI(GUIState.FORTTEAMCONFIG, true);

		if(FortMainUI.instance)
		{
			FortMainUI.instance.ShowFortEnemyInfoPanel(false);
		}
	}
}
