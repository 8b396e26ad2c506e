/*
 * Runs the victory screen on top of LootOneByOne's loot display. Awake publishes the component as
 * the static instance. OnEnable first fills the star descriptions and spin effects, then marks the
 * result as a victory before base.OnEnable runs. Quitting reopens the stage dialog with the flag
 * true.
 */
using UnityEngine;
using cs;

/// <summary>
/// 战斗成功UI处理
/// </summary>
public class BattleVictory : LootOneByOne {
	public static BattleVictory instance;

	public GameObject WinGo;										//Win特效
	public GameObject StarResult;									//星级奖励评价显示
	public UILabel[] LabStarDesc;									//星级评定描述

	public GameObject[] StarSpinEff;								//达到星级时的旋转特效
	public Animator WinAnim;
	

	private bool bWinEffEnd1;
	private bool bWinEffEnd2;


	#region 接口

	/// <summary>
	/// awake
	/// </summary>
	void Awake() {
		instance = this;
	}

	/// <summary>
	///  OnEnable
	/// </summary>
	void OnEnable () {
		ShowStarResult();
		bVictory = true;
		base.OnEnable();
	}

	/// <summary>
	/// 退出本对话框
	/// </summary>
	override protected void QuitThisDlg() {
		PointsSystem.instance.OpenMainSceneStageDlg(true);
	}

	#endregion

	#region 私有函数
	/// <summary>
	/// 显示星级设置
	/// </summary>
	private void ShowStarResult () {
		StageStars stars = PointsSystem.instance.stageStars;
		// StarSpinEff must hold at least as many entries as LabStarDesc. Descriptions come from
		// round 0, and each spin effect is shown only if that star was earned.
		for (int i = 0; i < LabStarDesc.Length; i++) {
			LabStarDesc[i].text = stars.GetStarDesc(0, i);
			StarSpinEff[i].SetActive(stars.IsRoundStarGot(i));
		}
		
	}

	private void CollectStageStaticsData () {
		Award a = CGameRoot.GetGameSystem<CGameSafe>().GetAward();
		a.iInitialExp = iTankXPInc;
		a.iGetMoney2 = this.lootMoney;
	}

	#endregion
}
