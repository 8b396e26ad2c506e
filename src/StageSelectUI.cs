/*
 * Runs the chapter and stage map. It shows one chapter at a time through ChapterItem, tracks the
 * current chapter and stage indexes (-1 meaning none), and opens the stage description panel for a
 * chosen stage. On Start it sets the mode tab from PointsSystem, may queue the guide, and scrolls
 * to the stage PointsSystem asks for. Clicks are ignored until 0.6 s after the panel is enabled,
 * and hiding the panel through the ShowUI message loads the main scene.
 */
using UnityEngine;
using System.Collections;
using cs;

public class StageSelectUI : MonoBehaviour {

	UIScrollView ScrollView;
	
	// chapter preview image/bg
	const int ChapBkWidth = 1136;
	public UILabel NameLab;
	
	// Mode Tab
	public UIToggle NormalTab;
	public UIToggle EliteTab;
	
	// current chapter index
	int				m_CurChapterIndex;
	
	// current level index
	int				m_CurLevelIndex;
	
	// ChapterItem
	ChapterItem		m_ChItem;

	// custom define
	int				m_CurModeTab;

	/// <summary>
	/// Holds the real time at which the panel was last enabled, or 0 while it is disabled;
	/// CanClickAfterShown measures from it.
	/// </summary>
	float _showTime;
	
	void Awake() 
	{
		ScrollView = GetComponentInChildren<UIScrollView>();
		m_ChItem = GetComponentInChildren<ChapterItem>();
		if( m_ChItem != null )
		{
			m_ChItem.InitStageListItem();
		}
		
		UICamera.onScreenResize += ScreenSizeChanged;
		m_CurChapterIndex = -1;
		m_CurLevelIndex = -1;
		_showTime = 0f;
	}

	void OnDestroy()
	{
		UICamera.onScreenResize -= ScreenSizeChanged;
		Messenger.RemoveListener<int, bool>("ShowUI", OnUIPanelShown);
	}
	
	// Use this for initialization
	void Start () {
		Messenger.AddListener<int, bool>("ShowUI", OnUIPanelShown);
	
		SetModeTabState();
		
		int curMode = PointsSystem.instance.m_selPlayMode;
		if (curMode == 1 && m_CurChapterIndex <=0)
		{
			Invoke("ShowGuide", 0.6f);
		}
		MoveToSpecStage();
	}

	void OnEnable()
	{
		_showTime = Time.realtimeSinceStartup;
	}

	void OnDisable()
	{
		_showTime = 0;
		ClearGuide();
	}

	
	void ScreenSizeChanged()
	{
		if( this.ScrollView != null )
		{
			// The clip region covers the whole screen in UI units, with one unit added to the
			// width: for example, a 1920-wide screen with pixelSizeAdjustment 0.5 gives 960, then
			// 961.
			Vector4 cReg = new Vector4(0,0,Screen.width,Screen.height);
			float scale = UIRoot.list[0].pixelSizeAdjustment;
			cReg *= scale;
			cReg.z += 1f;
			
			ScrollView.panel.baseClipRegion = cReg;
			ScrollView.ResetPosition();
		}
	}
	
	private void MoveToSpecStage()
	{
		PointsSystem point = PointsSystem.instance;
		if( point == null )
		{
			return;
		}

		// Chapter IDs are 1-based, so a result of 0 or less falls back to the first chapter.
		int iChapterID = point.GetChapterIDByStageID( point.MoveToStageID );
		
		if( iChapterID > 0 )
		{
			OnShowChapter( iChapterID-1 );
			StartCoroutine( ScrollToSpecStagePos( point.MoveToStageID, point.SelectedStageID ));
	
			point.ResetStageAfterOpened();
		}
		else
		{
			OnShowChapter( 0);
		}
	}
	
	IEnumerator ScrollToSpecStagePos( int iStageID, int selectStage)
	{
		yield return new WaitForSeconds(0.1f);
		int iStageIdx = PointsSystem.instance.GetStageIndexByID(iStageID);
		// PointsSystem stage indexes are 1-based, while ChapterItem items are 0-based.
		var stageGo = m_ChItem.GetStageItem( iStageIdx - 1 );
		if( stageGo == null )
		{
			yield break;
		}
		
		ScrollView.ResetPosition();
		
		float scale = UIRoot.list[0].pixelSizeAdjustment;
		// Stage x positions are centred on the chapter background, so adding half of ChapBkWidth
		// measures them from its left edge.
		float fPosX = stageGo.transform.localPosition.x + ChapBkWidth/2;
		float fWidth = Screen.width * scale;
		
		// Example with a visible width of 800: a stage at x=200 gives fPosX 768. It is not left
		// over (768 ≥ 400) but is right over (768+400 > 1136), so the view scrolls by 1136-800 =
		// 336 to its right end.
		bool bLeftOver = ( fPosX < fWidth/2 );
		bool bRightOver = ( fPosX+fWidth/2 > ChapBkWidth );
		
		if( bRightOver && !bLeftOver )	// scroll left
		{
			float fScroll = ChapBkWidth - fWidth;
			ScrollView.MoveRelative(Vector3.left * fScroll);
		}
		else if( !bRightOver && !bLeftOver )  //scroll left
		{
			// With neither edge crossed, the stage is centred: fPosX 500 with width 800 scrolls by
			// 100. A stage that is left over stays at the reset position.
			float fScroll = fPosX - fWidth/2;
			ScrollView.MoveRelative( Vector3.left * fScroll);
		}
		
		// move end
		int idx = PointsSystem.instance.GetStageIndexByID(selectStage >= 0 ? selectStage : iStageID);
		SetSelectedStage(idx - 1, false);
	}
	
	// @return false if chapter data or background not found.
	bool OnShowChapter(int nIndex)
	{
		// A chapter that ChapterItem cannot show leaves the current index unchanged; the displayed
		// chapter number is the index plus one.
		if( !m_ChItem.UpdateChapterStageInfo(nIndex) )
		{
			SysNotice.instance.AddNotice("关卡章节尚未开启，敬请期待！");
			return false;
		}
		m_CurChapterIndex = nIndex;
		
		// Reset UIScrollView Postion
		if( ScrollView != null )
		{
			ScrollView.ResetPosition();
		}
		
		// Update Chapter Name
		if(NameLab != null)
		{
			int chapterID = m_CurChapterIndex+1;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("第");
			sb.Append(chapterID);
			sb.Append("章 ");
			sb.Append(PointsSystem.instance.GetChapterNameByID(chapterID));
			NameLab.text = sb.ToString();
		}
		return true;
	}
	
	// -1 is unselected state
	void SetSelectedStage(int index, bool bOpenDescUI = true)
	{
		// Picking the already selected stage again reopens its description. A new index first
		// clears the old highlight and is kept only if its item exists.
		if (m_CurLevelIndex == index)
		{
			if (index >= 0)
			{
				OpenStageDescUI(index);
				ClearGuide();
			}
			return ;
		}
				
		ClearSelectStage();

		if (index >= 0 && ToggleItemState(index, true) )
		{
			m_CurLevelIndex = index;
			if( bOpenDescUI )
			{
				OpenStageDescUI(index);
				ClearGuide();
			}
		}
	}
	
	void ClearSelectStage()
	{
		if (m_CurLevelIndex >= 0)
		{
			ToggleItemState(m_CurLevelIndex, false);
		}
		m_CurLevelIndex = -1;
	}
	
	// @return true if StageListItem found.
	bool ToggleItemState(int index, bool bSel)
	{
		GameObject stageItem = m_ChItem.GetStageItem(index);
		if( stageItem == null )
		{
			return false;
		}
		
		var list = stageItem.GetComponent<StageListItem>();
		if( list != null )
		{
			list.SetStageSelected( bSel );
			return true;
		}
		
		return false;
	}

	void OpenStageDescUI(int levelIndex)
	{
		int iSelectStageID = 0;
		// m_CurModeTab 2 is the elite tab. Stage IDs are built from 1-based chapter and stage
		// numbers: normal chapter index 1 with stage index 2 gives 2010000 + 200 + 3 = 2010203,
		// while elite uses the 3010000 base.
		if (m_CurModeTab == 2)	//elite mode
			iSelectStageID = 3010000 + (m_CurChapterIndex+1) * 100 + (levelIndex + 1);
        else	//main line
			iSelectStageID = 2010000 + (m_CurChapterIndex + 1) * 100 + (levelIndex + 1);
        
        PointsSystem.instance.m_selStageID = iSelectStageID;
		// Show StageDescUI
		GameObject guiObj = GUIControl.instance.ShowGUI(GUIState.STAGEDESC, true ); 
		StageDescUI stageDescUI = guiObj.GetComponent<StageDescUI>();
		stageDescUI.UpdateStageDescInfo( iSelectStageID );
	}	
	
	/// <summary>
	/// clicked
	/// </summary>
	public void OnClickLeftArrowBtn()
	{
		if( !CanClickAfterShown())
		{
			return;
		}
		
		// Index 0 is the first chapter. The right arrow has no upper bound check because
		// OnShowChapter refuses chapters that ChapterItem cannot show.
		if( m_CurChapterIndex == 0 )
		{
			return;
		}
		
		if( !OnShowChapter(m_CurChapterIndex-1) )
		{
			return ;
		}
		ClearSelectStage();
	}
	
	public void OnClickRightArrowBtn()
	{
		if( !CanClickAfterShown())
		{
			return;
		}
		
		if( !OnShowChapter(m_CurChapterIndex+1) )
		{
			return ;
		}
		ClearSelectStage();
	}
	
	public void OnSwitchStageModeTab()
	{
		if( !CanClickAfterShown())
		{
			return;
		}
		
		// UIToggle.current is the toggle raising this callback; deselect events are ignored, so
		// each switch is handled once.
		var tab = UIToggle.current;
		if( tab == null || !tab.value)
		{
			return ;
		}
		if (m_CurModeTab == tab.groupStop)
		{
			return ;
		}
		m_CurModeTab = tab.groupStop;
		ClearSelectStage();
		
		PointsSystem point = PointsSystem.instance;
		int newType = TransformPlayMode(m_CurModeTab);
		// If a stage was played in the new mode, the map opens on that stage's chapter and marks
		// it without opening its description. Otherwise it opens the first chapter with stage
		// index 0 set but not highlighted.
		int nLastPlayed = point.FindLastPlayed(newType);
		if( nLastPlayed > 0 )
		{
			point.m_selPlayMode = newType;
			m_CurChapterIndex = point.GetChapterIDByStageID(nLastPlayed) - 1;
			OnShowChapter(m_CurChapterIndex);
			SetSelectedStage(point.GetStageIndexByID(nLastPlayed) - 1, false);
		}
		else
		{
			point.m_selPlayMode = newType;
			OnShowChapter(0);
			if( m_CurLevelIndex != 0 )
			{
				ToggleItemState(m_CurLevelIndex, false);
			}
			m_CurLevelIndex = 0;
			ToggleItemState(0, false);
		}
	}
	
	int TransformPlayMode(int iModeTab)
	{
		// Maps the tab's groupStop to a play mode: 2 gives mode 5, anything else mode 1.
		// SetModeTabState does the reverse.
		if( iModeTab == 2 )
		{
			return 5;
		}
		return 1;
	}
	
	#region Guide stuff
	
	void SetModeTabState()
	{
		var mode = PointsSystem.instance.m_selPlayMode;
		
		if (mode == 5)
		{
			EliteTab.value = true;
			m_CurModeTab = 2;
		}
		else
		{
			NormalTab.value = true;
			m_CurModeTab = 1;
		}
	}
	
	void ShowGuide()
	{
		GuideSystem gs = CGameRoot.GetGameSystem<GuideSystem>();
		if (gs == null)
			return;	
		
		PointsSystem p = PointsSystem.instance;
		int stageID = p.CurStageID;
		// When the guide task is on stage 2010104 and the player is elsewhere, only the entry tip
		// for stage 4 is shown.
		if(gs.CurrentTask.stage == 2010104 && stageID != 2010104)
		{
			GuideEnterTip(4);
			return;
		}
		
		int stageIdx = stageID - 2010100;
		bool victory = GameManager.instance.isVictory();

		// In stage-guide mode, a win records the fight and picks the hint by stage position: 3
		// points to return, 4 to rewards, 5 to tanks, and any other position to the next stage. A
		// loss shows a talk whose continue callback points back at the same stage.
		if( gs.StageGuide )
		{
			if (victory)
			{
				gs.FinishFight(stageID);
				if (stageIdx == 3)
				{
					GuideReturn();
				}
				else if (stageIdx == 4)
				{
					GuideReward(stageIdx);
				}
				else if (stageIdx == 5)
				{
					GuideTankRole(stageIdx);
				}
				else
				{
					GuideSelect(true);
				}
			}
			else
			{
				gs.GuideGirlTalk("指挥官不哭，站起来重新撸！", false, OnClickContinue);
			}
		}
		else
		{
			if (stageIdx == 8)
			{
				if (victory)
				{
					GuideReward(stageIdx);
				}
			}
			else if (stageIdx == 9)
			{
				if (victory)
				{
					GuideTankRole(stageIdx);
				}

			}
			else if( stageIdx == 10 )
			{
				bool finished = p.IsStageCompleted( 2010110 ) && !p.IsStageCompleted( 2010201 );
				if( !finished )
					return;
				
				CTaskSystem task = CGameRoot.GetGameSystem<CTaskSystem>();
				int pick = task.PickGuideTask( new int[]{5120} );
				if( pick == 5120 )
				{
					gs.LoadFromUserInput( pick );
					GuideReturn();
				}
			}
		}
	}
	
	void ClearGuide()
	{
		GuideSystem gs = CGameRoot.GetGameSystem<GuideSystem>();
		if (gs != null)
		{
			gs.HideHilight();
			gs.HideTalk();
		}
	}
	
	void OnClickContinue()
	{
		ClearGuide();
		GuideSelect(false);
	}
	
	void GuideSelect(bool next)
	{
		PointsSystem p = PointsSystem.instance;
		int stageID = p.CurStageID;
		// next adds one, so a win points at the following stage; only positions 1 to 3 get an
		// entry tip.
		int stageIdx = stageID - 2010100 + (next ? 1 : 0);
		int[] pass = {1, 2, 3};

		if (Common.ArrayIndexOf<int>(pass, stageIdx) != -1)
		{
			GuideEnterTip(stageIdx);
		}

	}
	
	void GuideEnterTip(int stageIndex)
	{
		GuideSystem gs = CGameRoot.GetGameSystem<GuideSystem>();
        Camera cam = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
		
		// Stage objects are found by name, for example Stage2 for position 2; a missing or
		// inactive object shows nothing.
		Transform t = cam.transform.FindChild("StageSelect/ScrollView/Chapter/Stage" + stageIndex);
		if (t != null && t.gameObject.activeInHierarchy)
		{
			Vector3 v = t.position;
			v = cam.transform.InverseTransformPoint( v );
            gs.CircleGuide(false, true, v, cam.transform, false, false, 1.0f);
			string text = "进入第" + stageIndex + "关";
			gs.GuideTipBox(text, v, cam.transform, true, 1.0f);
		}
	}
	
	void GuideReturn()
	{
		StartCoroutine( CheckReturnButton() );
	}
	
	void GuideReward(int stageIndex)
	{

        ulong id = CPlayerSystem.instance.roleData.ullGID;
        string guideStage = id.ToString() +"_GuideAfterStage";
		// A per-player key stores the highest position already hinted, so each hint appears once.
		// GuideReward and GuideTankRole share this key, so a later hint also suppresses an earlier
		// one.
		int lastGuideIndex = Configuration.GetInt(guideStage, 0);

		if (lastGuideIndex < stageIndex)
		{
			GuideSystem gs = CGameRoot.GetGameSystem<GuideSystem>();
	        Camera cam = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
			
			Transform t = cam.transform.FindChild("Main/Anchor - BottomRight/BtnSetting");
			if (t == null)
				return;
			
			Vector3 v = t.localPosition;
			float scale = 0.8f;
	        gs.CircleGuide(false, false, v, t.parent, true, true, scale);
			gs.GuideTipBox("有奖励可以领取", v, t.parent, true, scale);

            // Routes UI events to this object, so its OnClick hides the highlight and talk on the
            // next touch.
            UICamera.genericEventHandler = gameObject;
            Configuration.SetInt(guideStage, stageIndex);
        }
	}
	
	void GuideTankRole(int stageIndex)
	{
		ulong id = CPlayerSystem.instance.roleData.ullGID;
		string guideStage = id.ToString() +"_GuideAfterStage";
		int lastGuideIndex = Configuration.GetInt(guideStage, 0);
		
		if (lastGuideIndex < stageIndex)
		{
			GuideSystem gs = CGameRoot.GetGameSystem<GuideSystem>();
			Camera cam = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
			
			Transform t = cam.transform.FindChild("Main/Anchor - TopLeft/BackBtn");
			if (t == null)
				return;
			
			Vector3 v = t.localPosition;
			float scale = 0.8f;
			gs.CircleGuide(false, false, v, t.parent, true, true, scale);
			gs.GuideTipBox("坦克库可升级", v, t.parent, true, scale);
			
			UICamera.genericEventHandler = gameObject;
			Configuration.SetInt(guideStage, stageIndex);
		}
	}
	
	IEnumerator CheckReturnButton()
	{
		GuideSystem gs = CGameRoot.GetGameSystem<GuideSystem>();
        Camera cam = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
		
		Vector3 pos = Vector3.zero;

		Transform t = cam.transform.Find("Main/Anchor - TopLeft/BackBtn");
		// Polls once per frame until the back button is active, then circles it and places the tip
		// 200 to the right and 20 below.
		while (true)
		{
			if( t != null && t.gameObject.activeInHierarchy )
			{
				pos = t.localPosition;
				gs.CircleGuide(false, true, pos, t.parent, false, false, 1);
				pos += new Vector3(200f, -20f, 0f);
				gs.GuideTipBox("点击返回主城", pos, t.parent, false, 1f);
				yield break;
			}
			
			yield return null;
		}
	}
	
	#endregion

	bool CanClickAfterShown()
	{
		if(_showTime > 0 && Time.realtimeSinceStartup - _showTime > 0.6f)
		{
			return true;
		}
		return false;
	}

	void OnClickStageItem(int stageID)
	{
		if(!CanClickAfterShown())
		{
			return;
		}
		
		string sWhy = null;
		bool bStageOpen = PointsSystem.instance.CanStagePlay(stageID, out sWhy);
		if( !bStageOpen)
		{
			AudioManager.instance.PlayEffectSoundByType(ClipType.ERROR, false, 0);
			SysNotice.instance.AddNotice(sWhy);
			return;
		}
		int idx = PointsSystem.instance.GetStageIndexByID(stageID);
		SetSelectedStage(idx - 1);
	}

	// <summary>
	// Recived Msg
	// </summary>
	void OnUIPanelShown(int id, bool visible)
	{
		if (id == (int)GUIState.STAGESELECT )
		{
			if( !visible )
			{
				// Hiding the stage select panel means returning to the main city: with a blur mask a
				// transition panel plays the door animation and the scene load waits 0.3 s.
				GUIControl.instance.ShowGUI( GUIState.MAIN, false );
				GameObject blur = GUIControl.instance.BlurMask;
				if (blur != null)
				{
					GameObject panelSceneTransPre = Resources.Load("Prefabs/GUI/Stages/Panel - TransScene") as GameObject;
					// The transition panel is added beside this panel and switched from its
					// STAGESELECT default to MAIN, so it plays the door-closing animation.
					GameObject objTranScene = NGUITools.AddChild(transform.parent.gameObject, panelSceneTransPre);
					TransSceneUI sceneTrans = objTranScene.GetComponent<TransSceneUI>();
					if( sceneTrans != null )
					{
						sceneTrans.m_TransUI = GUIState.MAIN;
					}
					Invoke("QuitToMainCity", 0.3f);
				}
				else
				{
					QuitToMainCity();
				}
			}
		}
	}
	
	void QuitToMainCity()
	{		
		Application.LoadLevelAsync( "MainScene" );
	}
	
	#region hilight touch
    void OnClick()
    {
		GuideSystem gs = CGameRoot.GetGameSystem<GuideSystem>();
		gs.HideHilight();
		gs.HideTalk();
    }
    #endregion
}
