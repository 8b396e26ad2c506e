/*
 * Handles the battle-failure screen. Awake chooses which failure clip UpgradeObj plays, depending
 * on whether guide task 5120 can be picked. Animation callbacks call ShowBattleFailUI with a step:
 * step 0 reveals the retry or return button, and step 1 shows UpgradeObj outside fort mode. The
 * click handlers either queue a main-scene GUI state and load MainScene, or go back through
 * PointsSystem.
 */
using UnityEngine;

/// <summary>
/// 战斗失败
/// </summary>
public class BattleFailUI : MonoBehaviour {
	public GameObject UpgradeObj;
	public Animator FailureAnimation;
	public GameObject RetryButton;		//重试按钮
	public GameObject ReturnButton;		//返回派遣按钮

    private void Awake()
    {
        CTaskSystem taskSys = CGameRoot.GetGameSystem<CTaskSystem>();
        int tmpTaskID = taskSys.PickGuideTask(new int[] { 5120 });
        // The task counts as locked unless PickGuideTask returns a positive id, and each case
        // assigns a different named clip.
        bool isTaskLocked = tmpTaskID > 0 ? false : true;
        if (isTaskLocked)
        {
            UpgradeObj.animation.clip = UpgradeObj.animation["Failure panel"].clip;
        }
        else
        {
            UpgradeObj.animation.clip = UpgradeObj.animation["Failure panel 2"].clip;
        }
    }

	public void ShowBattleFailUI (AnimationMessager.SkillAnimationParams param) {
		bool bFortMode = (PointsSystem.instance.IsFortMode());
		if(param.step == 0) {
			GuideSystem tmpGuideSys = CGameRoot.GetGameSystem<GuideSystem>();
			if(tmpGuideSys != null) {
				int tmpCurrStage = tmpGuideSys.CurrentStage;
				// From stage 1 up to 2010103, the animation is frozen and only the retry button is
				// shown, and the fort-mode return button is skipped.
				if(tmpCurrStage > 0 && tmpCurrStage <= 2010103) {
					FailureAnimation.speed = 0;
					NGUITools.SetActive(RetryButton, true);
					return;
				}
			}
			if(bFortMode) {
				NGUITools.SetActive(ReturnButton, true);	
			}

		}
		else if(param.step == 1) {
			if(!bFortMode) {
				if(UpgradeObj != null) {
					NGUITools.SetActive(UpgradeObj, true);	
				}
			}					
		}
	}

	public void OnClickUI1() {

		GUIManager.instance.m_nextGUIState = GUIState.TANKROLE;
		LevelLoading.LoadLevel("MainScene", null, 1);
	}

	public void OnClickUI2() {
		GUIManager.instance.m_nextGUIState = GUIState.SOLDIERCREATE;
		LevelLoading.LoadLevel("MainScene", "Soldier-Tab1", 1);
	}

	public void OnClickUI3() {
		GUIManager.instance.m_nextGUIState = GUIState.LOTTERY;
		LevelLoading.LoadLevel("MainScene", null, 1);
	}

    public void OnClickUI4()
    {
		GUIManager.instance.m_nextGUIState = GUIState.SHOP;
        LevelLoading.LoadLevel("MainScene",null,1);
    }
	
	public void OnClickBtn1() {
        PointsSystem.instance.OpenMainSceneStageDlg(false); 
	}
	
	public void OnClickBtn2() {
		PointsSystem.instance.ReplayCurrPoints();
	}
}
