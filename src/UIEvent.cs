/*
 * One click handler shared by battle and stage buttons, choosing its action from the name of the
 * GameObject it sits on. Nothing happens unless PointsSystem.instance exists. Pause and play go
 * through GameRoomSystem in PvP stages and otherwise pause or resume locally, switch the battle
 * GUI and adjust audio. Other names cover replay, the GM scene, next stage, leaving the fight and
 * going back to stage selection.
 */
using UnityEngine;

public class UIEvent : MonoBehaviour {

	void OnClick()
    {
        PointsSystem ps = PointsSystem.instance;
        if( !ps )
        {
            return;
        }
		// "btnReplay" is tested in its own if, outside the else-if chain that starts at "btnGM";
		// since the names differ, at most one branch runs.
		if( gameObject.name == "btnReplay" )
		{
            ps.ReplayCurrPoints( );
		}
        if( gameObject.name == "btnGM" )
        {
            Application.LoadLevel("gm");
        }else
        if( gameObject.name == "PauseBtn" )
        {
            if ( !PointsSystem.IsPvpPoint)
            {
                GameManager.instance.PauseGame(true);
                BattleGUIControl.instance.ShowGUI(BattleGUIState.PAUSE);
                AudioManager.instance.SetPauseDodge();
            }
            else
            {
                GameRoomSystem gameRoomSys = CGameRoot.GetGameSystem<GameRoomSystem>();
                gameRoomSys.pauseGame(null);
            }
        }else
        if( gameObject.name == "SetJoyParamBtn" )
        {
            BattleGUIControl.instance.ShowGUI(BattleGUIState.SETJOYPARAM);
        }else
        if(gameObject.name == "PlayBtn")
        {
            if (!PointsSystem.IsPvpPoint)
            {
                BattleGUIControl.instance.ResumeGame();
                BattleGUIControl.instance.ShowGUI(BattleGUIState.INGAME);
                AudioManager.instance.ResumeFromDodge();
            }
            else
            {
                GameRoomSystem gameRoomSys = CGameRoot.GetGameSystem<GameRoomSystem>();
                gameRoomSys.resumeGame(null);
            }
        }else
        if(gameObject.name == "ReplayBtn")
        {
            // Pausing is cleared before the stage is replayed.
            GameManager.instance.PauseGame(false);
            ps.ReplayCurrPoints();
        }else
		if( gameObject.name == "PlayNextStage" )
		{
             ps.SendEnterStageMsgByStageID(ps.GetNextStageID() , 0);
		}else
        if( gameObject.name == "BackStageBtn" || gameObject.name == "EndlessExitBtn")
        {
            // After leaving the fight, background music track 1 is selected and started.
            GameManager.instance.ExitFightByUser();
            AudioManager.instance.SetBackgroundMusic(1);
            AudioManager.instance.PlayBackgroundMusic(true);
        }else
        if( gameObject.name == "StageDescBackBtn" )
        {
            // Both -1 arguments are passed as they stand to open stage selection.
            ps.OpenStageSelect( -1 , -1);
            AudioManager.instance.PlayEffectSoundByType(ClipType.BACKBUTTON, false, 0);
        }
	}
}
