/*
 * Builds a scrollable list of task entries for the selected task type and rebuilds it on task
 * updates, award claims, recharge info and each time the panel is enabled. Each rebuild destroys
 * the previous entries, sorts the type's tasks and instantiates one prefab per shown task, calling
 * select then deselect on the first one. Tab toggles switch the type, and a separate pair of
 * objects mirrors whether one configured task's award has been claimed. Due timed trigger tasks
 * found during a rebuild are sent to the task system, throttled by a static timestamp.
 */
using UnityEngine;
using cs;
using System.Collections.Generic;

public class TaskMainUI : MonoBehaviour
{
	public GameObject listGrid;
	public UIScrollView scrollView;
	public TASK_TYPE_GROUP m_TaskType;
	public GameObject m_StoryInfoObj;
	[HideInInspector]
	public int m_selTaskType;
	private List<GameObject> m_TaskObjList;
	private CTaskSystem m_TaskSystem;
	public int m_OpenEmTabTaskID;
	public GameObject m_TabEm;
	public GameObject m_ButtomEm;
    public GameObject PrefabItem;
    /// <summary>
    /// Static, so the 10-second throttle in UpdateTaskListUI spans every instance and survives the
    /// panel being recreated; 0 means nothing has been sent yet.
    /// </summary>
    static float m_lastSendTime = 0;
	void Awake()
	{
		m_TaskSystem = CGameRoot.GetGameSystem<CTaskSystem>();
		m_TaskObjList = new List<GameObject>();
	}

    void Start () 
    {
        Messenger.AddListener<int>("OnTaskRecvAward", OnTaskGetAward);
        Messenger.AddListener<List<int> >("OnTaskUpdate", OnTaskUpdate);
        Messenger.AddListener("UpdateRechargeInfo", UpdateTaskListUI);
        // Listeners are added here and never removed, so each started panel keeps receiving these
        // messages.
        m_TaskSystem.SendGetTaskListMsg();
	}

    void OnEnable()
    {
        // On first activation OnEnable runs before Start, so this first draw uses whatever task
        // data is already cached before the list request goes out.
        UpdateTaskListUI();
    }

    void OnTaskGetAward(int taskID)
    {
        UpdateTaskListUI();
    }

    void OnTaskUpdate(List<int> taskList)
    {
        UpdateTaskListUI();
    }

    public void OnClickEmTab()
    {
		SysNotice.instance.AddNotice(551); 
    }

	void UpdateEmTabState()
	{
		if(m_OpenEmTabTaskID <= 0)
		{
			return;
		}

		if(m_TabEm == null)
		{
			return;
		}

		if(m_ButtomEm == null)
		{
			return;
		}

		TaskData data = m_TaskSystem.GetTaskDataByID(m_OpenEmTabTaskID);

		if(data == null)
		{
			return;
		}


		// A claimed award shows the tab object and hides the bottom one, otherwise the reverse, so
		// exactly one of them is active.
		if( data.IsGetAward())
		{
			m_TabEm.SetActive(true);
			m_ButtomEm.SetActive(false);
		}
		else
		{
			m_ButtomEm.SetActive(true);
			 m_TabEm.SetActive(false);
		}


	}

    public void OnTaskTabSelection()
    {
        UIToggle currentTog = UIToggle.current;
		// Ignore the callback from a toggle that has just turned off; only the one turned on
		// drives the switch.
		if(!currentTog.value)
		{
			return;
		}
        // The toggle's groupStop value serves as the tab index: 2 picks the elite story type,
        // while any other index only leaves the elite type by dropping back to normal story, so a
        // non-story type set in the inspector is kept.
        m_selTaskType = currentTog.groupStop;

		if(m_selTaskType == 2)
		{
			m_TaskType = TASK_TYPE_GROUP.TASK_TYPE_ELITE_STORY;
		}
		else
		{
			if(m_TaskType == TASK_TYPE_GROUP.TASK_TYPE_ELITE_STORY)
			{
				m_TaskType = TASK_TYPE_GROUP.TASK_TYPE_NORMAL_STORY;
			}

		}

		scrollView.ResetPosition();
		UpdateTaskListUI();
    }

    void UpdateTaskListUI()
    {
        if (listGrid == null)
        {
            Debug.Log("Task Grid is null! in UpdateTaskListUI()");
            return;
        }
        GameObject Prefab = PrefabItem;
        if(Prefab == null)
        {
            return;
        }
        ClearTaskListInfo();

		UpdateEmTabState();

        List<TaskData> curType = PrepareData();

        List<int> TaskList=null;
        bool bSelectFirst = false;
        GameObject item = null;
        TaskItem itemE;
        for (int i = 0; i < curType.Count; i++)
        {
            // Tasks failing the condition get no row. Trigger tasks get a row only when they are
            // due to show with no status yet, in which case they are also queued for the timed
            // request, or when their status is award; every other trigger task is skipped.
            if(m_TaskSystem.CheckCondition(curType[i].iTaskID))
            {
                if(curType[i].isTriggerTask())
                {
                    if (curType[i].IsShowTime() && curType[i].iStatus == (int)TASK_STATUS_GROUP.TASK_STATUS_NONE)
                    {
                        if (null == TaskList)
                        {
                            TaskList = new List<int>();
                        }
                        TaskList.Add(curType[i].iTaskID);
                    }
                    else if(curType[i].iStatus != (int)TASK_STATUS_GROUP.TASK_STATUS_AWARD)
                    {
                        continue;
                    }
                }
				item = (GameObject)Instantiate(Prefab);
				if(item == null)
				{
					return;
				}
                m_TaskObjList.Add(item);
				item.name = "Item" + i;
                item.transform.parent = listGrid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;

                itemE = item.GetComponent<TaskItem>();
                if (itemE)
                {
                    itemE.m_TaskID = curType[i].iTaskID;
					itemE.m_StoryGo = m_StoryInfoObj;
                    itemE.UpdateTaskItem();
                    if (!bSelectFirst)
                    {
                        itemE.OnSelectItem();
                        itemE.OnDeSelectItem();
                        bSelectFirst = true;
                    }
                }
            }
        }
        if (TaskList != null && TaskList.Count > 0)
        {
            // Sent at most once per 10 seconds of real time: a rebuild at 15s after a send at 8s
            // is suppressed, while the first one always goes out because the stamp is still 0.
            if (Time.realtimeSinceStartup - m_lastSendTime > 10f || m_lastSendTime == 0)
            {
                m_TaskSystem.SendTimeTypeTaskMsg(TaskList);
                m_lastSendTime = Time.realtimeSinceStartup;
            }
        }
        listGrid.GetComponent<UIGrid>().Reposition();
		scrollView.ResetPosition();
    }

    void ClearTaskListInfo()
    {
        for (int i = 0; i < m_TaskObjList.Count; i++)
        {
           	// DestroyImmediate removes the old rows at once, so the grid reposition later in the
           	// same rebuild sees only the new children.
           	DestroyImmediate(m_TaskObjList[i]);
        }
        m_TaskObjList.Clear();
    }

    List<TaskData> PrepareData()
    {
        List<TaskData> kAllTaskData = new List<TaskData>();
       
        
        List<TaskData> curType = m_TaskSystem.GetTaskListByType((int)m_TaskType);
        if (curType != null)
        {
            foreach (TaskData cur in curType)
            {
                kAllTaskData.Add(cur);
            }
        }



        // Both comparers put unclaimed tasks before claimed ones, then complete before incomplete;
        // story types then order by descending task id, all other types ascending.
        if (m_TaskType == TASK_TYPE_GROUP.TASK_TYPE_ELITE_STORY || m_TaskType == TASK_TYPE_GROUP.TASK_TYPE_NORMAL_STORY)
        {
            kAllTaskData.Sort(CompartStoryTask);
        }
        else
        {
            kAllTaskData.Sort(CompareTaskComplete);
        }
       
        return kAllTaskData;
    }

    static int CompareTaskComplete(TaskData a, TaskData b)
    {
        if (!a.IsGetAward() && b.IsGetAward())
        {
            return -1;
        }
        if (a.IsGetAward() && !b.IsGetAward())
        {
            return 1;
        }

        if (a.IsComplete() && !b.IsComplete())
        {
            return -1;
        }
        if (!a.IsComplete() && b.IsComplete())
        {
            return 1;
        }

        if (a.iTaskID > b.iTaskID)
        {
            return 1;
        }
        if (a.iTaskID < b.iTaskID)
        {
            return -1;
        }
        return 0;
    }

    static int CompartStoryTask(TaskData a, TaskData b)
    {
        if (!a.IsGetAward() && b.IsGetAward())
        {
            return -1;
        }
        if (a.IsGetAward() && !b.IsGetAward())
        {
            return 1;
        }

        if (a.IsComplete() && !b.IsComplete())
        {
            return -1;
        }
        if (!a.IsComplete() && b.IsComplete())
        {
            return 1;
        }

        if (a.iTaskID > b.iTaskID)
        {
            return -1;
        }
        if (a.iTaskID < b.iTaskID)
        {
            return 1;
        }
        return 0;
    }

    

    public void OnClickCloseBtn()
    {
        GUIControl.instance.ShowGUI(GUIState.DALIYTASK, false);
    }
}
