/*
 * Fills the total-score label on the battle result screen. OnEnable clears the stored end data, so
 * each showing reads 0 until the "OnGetFightReslutData" message delivers the server result and the
 * score is redrawn. The listener is added in Start and removed in OnDestroy, so it stays
 * subscribed while the object is disabled.
 */
using UnityEngine;
using cs;

/// <summary>
/// 战斗结算界面, 自定义战斗结束的界面,动画事件回调调用
/// </summary>
public class BattleResult : MonoBehaviour {
	//结算汇总
	public UILabel totalScoreLab;
	public UILabel historyScoreLab;							//历史最高分数

    public GameObject endlessScoreVIPBonusGo;
    public UILabel   labVIPLevel;
    public UILabel   labVIPBonus;

	private CSBattleEndS m_EndData = null;

	#region 接口
	void OnEnable() {
		m_EndData = null;
		UpdateBattleResultUI();
		PlayResultAnim();
	}

	void Start () {
		Messenger.AddListener<CSBattleEndS>("OnGetFightReslutData", OnGetFightReslutData);
	}

	void OnDestroy () {
		Messenger.RemoveListener<CSBattleEndS>("OnGetFightReslutData", OnGetFightReslutData);
	}
	
	/// <summary>
	/// 更新战斗结果数据
	/// </summary>
	private void UpdateBattleResultUI () {
		UpdateResultScore();
	}
	
	/// <summary>
	/// 获得战斗结束的数据
	/// </summary>
	/// <param name="battleData"></param>
	private void OnGetFightReslutData (CSBattleEndS battleData) {
		m_EndData = battleData;
		
		UpdateResultScore();
	}
	
	/// <summary>
	/// 播放战斗结果的动画
	/// </summary>
	private void PlayResultAnim() {
		bool bVictory = GameManager.instance.isVictory();
		if(bVictory) {
			gameObject.animation.Play();
		} else {
			// On defeat no animation plays; the panel is made fully opaque at once.
			gameObject.GetComponent<UIPanel>().alpha = 1;
		}
	}
	
	
	/// <summary>
	/// 结算总分和连击分
	/// </summary>
	private void UpdateResultScore () {

		int iTotalScore = 0;
		
		// In the endless tower, or after a defeat, the score is always shown as 0.
		if(!PointsSystem.instance.IsInEndlessTower()) {
			bool bVictory = GameManager.instance.isVictory();
			if (bVictory)
			{
				iTotalScore = CalclateTotalScore();
			}
		}
		totalScoreLab.text = iTotalScore.ToString();
	}
	
	/// <summary>
	/// 计算总分
	/// </summary>
	private int CalclateTotalScore() {
        if (m_EndData == null)
        {
            return 0;
        }
        return m_EndData.iScore;
    }
	
	/// <summary>
	/// 主界面确认按钮点击处理
	/// </summary>
	public void OnClickConfirmBtn() {
		PointsSystem.instance.OpenMainSceneStageDlg(false);
	}

	#endregion
}
