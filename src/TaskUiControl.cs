/*
 * Drives a slide-out strip of task buttons and the red-dot counters on it. Clicks on the entry
 * move a four-state machine (hidden, closing, opening, shown), and Update animates the strip's
 * local y between a top of -5 and a bottom of -633, settling the state at either end. Task and
 * active-number messages recompute claimable counts for daily, story and achievement tasks; the
 * total badge is hidden while the strip is fully shown and restored once it is hidden. While the
 * guide's current step is the task panel, the daily, achievement and close handlers do nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using cs;
using System;

public class TaskUiControl : MonoBehaviour 
{
	public GameObject m_goButtons;
	public GameObject m_Mask;
	public UISprite m_SpriteMask;
	public GameObject m_AllTaskNum;
	public GameObject m_DaliyTaskNum;
	public GameObject m_StoryTaskNum;
	public GameObject m_ArchTaskNum;
	public GameObject m_ActivityNum;
	private CTaskSystem m_TaskSystem;
	private enum WIN_STATE
	{
		HIDE = -1,
		CLOSEING ,
		OPENING,
		SHOW,
	};

	private WIN_STATE m_State = WIN_STATE.HIDE;
	private bool m_isOpenSettionDialog = false;
	private float m_SelfY;
	private float m_MoveSpace = 633f;
	private float m_MoveSpeed = 1500;
	private float m_LastTop = -5f;
	private int m_TaskComCount;
	public static TaskUiControl instance = null;


	void Awake() 
	{
		instance = this;
		m_SelfY = transform.localPosition.y;
	}

	void Start () 
	{
		m_TaskSystem = CGameRoot.GetGameSystem<CTaskSystem>();
		instance = this;
		Messenger.AddListener<List<int> >("OnTaskUpdate", OnTaskUpdate);
		Messenger.AddListener<int>("OnTaskRecvAward", OnTaskGetAward);
		Messenger.AddListener<int>("OnActiveNumChange", OnActiveNumChange);
		UpdateNumberRedPoint();
	}

	void OnTaskGetAward(int taskID)
	{
		UpdateNumberRedPoint();
	}

	void OnTaskUpdate(List<int> taskList)
	{
		UpdateNumberRedPoint();
	}

	void OnActiveNumChange(int Num)
	{
		UpdateNumberRedPoint();
	}

	void UpdateNumberRedPoint()
	{
		if(m_TaskSystem == null)
		{
			return;
		}
		int iDailyNum = m_TaskSystem.GetCanAwardTaskNum((int)TASK_TYPE_GROUP.TASK_TYPE_DAILY);
		int iStoryNum = m_TaskSystem.GetCanAwardTaskNum((int)TASK_TYPE_GROUP.TASK_TYPE_NORMAL_STORY);
		int iAchievementNum = m_TaskSystem.GetCanAwardTaskNum((int)TASK_TYPE_GROUP.TASK_TYPE_ACHIEVE);

		// Kept for Update, which puts this total back on the all-tasks badge once the strip
		// finishes hiding.
		m_TaskComCount = iDailyNum + iStoryNum + iAchievementNum;

		SetTaskRedPoint(m_DaliyTaskNum, iDailyNum);
		SetTaskRedPoint(m_StoryTaskNum, iStoryNum);
		SetTaskRedPoint(m_ArchTaskNum, iAchievementNum);

		if(m_State == WIN_STATE.SHOW)
		{
			SetTaskRedPoint(m_AllTaskNum, 0);
		}
		else
		{
			SetTaskRedPoint(m_AllTaskNum, m_TaskComCount);
		}

		if (null != AmsWrapper.Instance && AmsWrapper.Instance.IsEnable())
		{
			 SetTaskRedPoint(m_ActivityNum, AmsWrapper.Instance.m_ActivityNum);
		}
	}


	void SetTaskRedPoint(GameObject go, int num)
	{
		if (!go)
		{
			return;
		}
		// Zero or a negative count hides the badge; a badge without a child named Label is hidden
		// too, so it never shows without a number.
		if (num <= 0)
		{
			go.SetActive(false);
			return;
		}
		else
		{
			go.SetActive(true);
		}

		Transform label = go.transform.Find("Label");
		if(label == null)
		{
			go.SetActive(false);
			return;
		}

		UILabel uiLable = label.GetComponent<UILabel>();
		if (uiLable != null)
		{
			uiLable.text  = num.ToString();
		}
	}

	void Update()
	{
		if (m_State == WIN_STATE.HIDE)
		{
			return;
		}
		if (m_State == WIN_STATE.SHOW)
		{
			return;
		}
		if (null == m_goButtons)
		{
			return;
		}
		Vector3 vPos = m_goButtons.transform.localPosition;

		// Opening moves down at 1500 units per second; closing flips and doubles that to move up
		// at 3000. At 60 fps this is about 25 units down or 50 up per frame.
		float vY = -m_MoveSpeed * Time.deltaTime;
		if (m_State == WIN_STATE.CLOSEING)
		{
			vY *= -2.0f;	
		}

		vPos.y += vY;

		// Reaching the top ends a close: the panel returns to the y recorded in Awake, and a
		// settings dialog requested during the close opens only now.
		if (vPos.y >= m_LastTop)
		{
			vPos.y = m_LastTop;
			m_State = WIN_STATE.HIDE;
			SetTaskRedPoint(m_AllTaskNum, m_TaskComCount);

			Vector3 vP = transform.localPosition;
			vP.y = m_SelfY;
			transform.localPosition = vP;

			if (m_isOpenSettionDialog)
			{
				m_isOpenSettionDialog = false;
				GUIControl.instance.ShowGUI(GUIState.GAMESETTING, true);
			}
		}

		// Reaching -633 ends an opening. Because OnClickEntey starts the strip at y -20, below the
		// -5 top, an opening never trips the top check first.
		if (vPos.y <= -m_MoveSpace)
		{
			vPos.y = -m_MoveSpace;
			m_State = WIN_STATE.SHOW;
			SetTaskRedPoint(m_AllTaskNum, 0);
		}

		m_goButtons.transform.localPosition = vPos;
	}


	public void OnOpenDailyTaskUI()
	{
		if(MaskClickInGuide){	return;	}
		GUIControl.instance.ShowGUI(GUIState.DALIYTASK,true);
	}

	public void OnOpenArchTaskUI()
	{
		if(MaskClickInGuide){	return;	}
		GUIControl.instance.ShowGUI(GUIState.ACHIEVTASK ,true);
	}

	public void OnOpenStoryTaskUI()
	{
		GUIControl.instance.ShowGUI(GUIState.STORYTASK, true);
	}

	public void OnCloseTaskButtons()
	{
		if(MaskClickInGuide){	return;	}
		if(m_State == WIN_STATE.SHOW || m_State == WIN_STATE.OPENING)
		{
			if (null  != m_Mask)
			{
				m_Mask.SetActive(false);
			}
			m_State = WIN_STATE.CLOSEING;
		}
		// Cleared even when the strip was not open, so OnClickSettingBtn has to set its flag after
		// this call.
		m_isOpenSettionDialog = false;
	}

	public void OnClickSettingBtn()
	{
		OnCloseTaskButtons();
		m_isOpenSettionDialog = true;
	}

	public void OnClickEntey()
	{
		
		if(m_State == WIN_STATE.HIDE || m_State == WIN_STATE.CLOSEING)
		{
			m_State = WIN_STATE.OPENING;
			// An opening always restarts from y -20 and moves the whole panel to y -43, even when
			// a close was only partway done.
			Vector3 LocalPos = m_goButtons.transform.localPosition;
			LocalPos.y = -20;
			m_goButtons.transform.localPosition = LocalPos;

			Vector3 vP = transform.localPosition;
			vP.y = -43.0f;
			transform.localPosition = vP;

			if (null  != m_Mask)
			{
				m_Mask.SetActive(true);
			}

			if (m_SpriteMask != null)
			{
				// The mask sprite is drawn only while some other GUI is showing; the mask object
				// itself is activated either way.
				if (GUIControl.instance.HasGUIShow())
				{
					 m_SpriteMask.enabled = true;
				}
				else
				{
					m_SpriteMask.enabled = false;
				}
			}

		}
		else if(m_State == WIN_STATE.SHOW)
		{
			if (null  != m_Mask)
			{
				m_Mask.SetActive(false);
			}
			m_State = WIN_STATE.CLOSEING;
		}

	}

	public bool MoveFinished
	{
		get
		{
			if (m_State == WIN_STATE.SHOW)
			{
				return true;
			}
			return false;
		}
		private set
		{

		}
	}

	public bool MaskClickInGuide
	{
		get
		{
			GuideSystem guide = CGameRoot.GetGameSystem<GuideSystem>();
			if(guide.CurrentTask.taskId == (UInt32)TaskId.TASKPANEL)
			{
				return true;
			}
			return false;
		}
	}
}
