/*
 * Keeps the client's copy of every configured task and its status in step with the server, and
 * answers UI questions about what can be shown or claimed. SysInitial registers for task commands
 * and for the cross-day message. A list reply rebuilds the per-type dictionary from the resource
 * table and finish bits, then applies the reported statuses. Award and update replies change
 * single entries in place, and each change is announced through Messenger broadcasts. Until the
 * first list reply arrives, the dictionary is empty, so lookups return null, false or 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using cs;
using conf;

public class TaskData
{
    public int iTaskID; //任务ID
    /// <summary>
    /// Claim state as the server reports it, set either from the finish bitfield or from status
    /// records.
    /// </summary>
    public int iStatus; //任务状态 , 0 未完成  -1 完成未领取  -2 已领取

    public TaskData()
    {
    }
    /// <summary>
    /// 是否可以领取
    /// </summary>
    public bool IsComplete()
    {
        // True only for the finished-but-unclaimed state; GetCanAwardTaskNum and
        // CheckHasTaskComplete count tasks through this check.
        if (iStatus == (int)TASK_STATUS_GROUP.TASK_STATUS_READY) //任务已完成但尚未领取奖励
        {
            return true;
        }

        return false;
    }

    public bool IsGetAward()
    {
        // CheckCondition uses this both to judge prerequisites and to decide whether a claimed
        // task stays listed.
        if (iStatus == (int)TASK_STATUS_GROUP.TASK_STATUS_AWARD) //任务已完成且领取奖励
        {
            return true;
        }
        return false;
    }

    public bool isTriggerTask()
    {
        // Looks the record up on every call; without a registered ResCtrlSystem the task counts as
        // not a trigger task.
        ResCtrlSystem mResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if (mResSystem != null)
        {
            ResTaskDesc res = mResSystem.resTaskDesc.GetRecord(iTaskID);
            return res.bNodeType == (byte)TASK_NODE_TYPE_GROUP.TASK_NODE_TYPE_TRIGGER; //触发任务
        }
        return false;
    }

    public bool IsShowTime()
    {
        // Only trigger tasks are limited to a daily window; any other task, or a missing
        // ResCtrlSystem, returns true.
        ResCtrlSystem mResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if (mResSystem != null)
        {
            ResTaskDesc res = mResSystem.resTaskDesc.GetRecord(iTaskID);

            if (res.bNodeType == (byte)TASK_NODE_TYPE_GROUP.TASK_NODE_TYPE_TRIGGER) //触发任务
            {
                DateTime dt = DateTime.Now;
                // ToShortTimeString keeps only hours and minutes, so parsing it back gives today's
                // date at the current minute, which matches how the time-only reset and disappear
                // strings parse.
                string mNow = dt.ToShortTimeString().ToString();
                string resTime = Common.UTF8ByteToString(res.szResetTime);
                string modTime = Common.UTF8ByteToString(res.szDisapearTime);
                DateTime mResetStart = Convert.ToDateTime(mNow);
                DateTime mResetEnd = Convert.ToDateTime(resTime);
                DateTime mModStart = Convert.ToDateTime(modTime);
                // Shown only while reset <= now <= disappear: with reset 10:00 and disappear
                // 22:00, 09:30 fails here, 23:00 fails the next test and 12:00 returns true.
                if (DateTime.Compare(mResetStart, mResetEnd) < 0)
                    return false;
                if (DateTime.Compare(mResetStart, mModStart) > 0)
                    return false;
            }
           
        }
        
        return true;
    }
}


public class CTaskSystem : CGameSystem
{
    /// <summary>
    /// Keyed by the task type byte, with special-daily folded into daily; each list keeps
    /// resource-table order and is rebuilt wholesale on every list reply.
    /// </summary>
    private Dictionary<int, List<TaskData>> m_TaskTypeDict; //每种类型下的任务，后面会根据任务状态进行排序显示

    private INetworkSystem m_NetSystem;
    private ResCtrlSystem m_ResSystem;
    private CPlayerSystem m_playerSystem;

    public override void SysInitial()
    {
        szSysName = GetType().ToString();

        EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
        // Only task commands reach OnTaskNetCmd; replies arrive later as queued events, not as
        // return values of the Send methods.
        eventDispatcher.RegistEventListener((int) CS_CMD_TYPE.CS_CMD_TASK, OnTaskNetCmd);

        m_NetSystem = CGameRoot.GetGameSystem<NetworkSystem>();
        m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        m_playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();
        m_TaskTypeDict = new Dictionary<int, List<TaskData>>();
        IsSysEnable = true;
        // CTimerSyncSystem broadcasts OnCrossDay when the local date changes, so every day change
        // re-requests the full list and rebuilds all task state.
        Messenger.AddListener("OnCrossDay",SendGetTaskListMsg);
    }

    public override void SysUpdate()
    {
    }

    /// <summary>
    /// Decides whether a task may be shown as available; the checks run in order: loaded entry,
    /// month-card rule, claim state, level, prerequisites. Returns true when either system is
    /// missing.
    /// </summary>
    public bool CheckCondition(int taskID)
    {
        if (m_ResSystem!=null && m_playerSystem!=null)
        {
            ResTaskDesc taskDesc = m_ResSystem.resTaskDesc.GetRecord(taskID);
            TaskData data = GetTaskDataByID(taskID);
            // Unknown IDs, and every task before the first list reply, are never available.
            if (data == null)
                return false;

            if (taskDesc.bNodeType == 30 && !m_playerSystem.HasMonthCard())
                return false; //月卡检测

            //主线任务逻辑
            if (taskDesc.bTaskType == (byte)TASK_TYPE_GROUP.TASK_TYPE_NORMAL_STORY || taskDesc.bTaskType == (byte)TASK_TYPE_GROUP.TASK_TYPE_ELITE_STORY)
            {
                // A claimed story task stays available and skips the level and prerequisite
                // checks.
                if (data.IsGetAward())
                    return true;
            }
            else
            {
                // Claimed tasks of every non-story type drop out here.
                if (data.IsGetAward())
                    return false;
            }

            //是否满足人物等级要求
            if (taskDesc.nLevelLimit > m_playerSystem.roleData.iLevel)
                return false;

            // Only the any-one mode sets this flag. In all mode the loop either returns false or
            // falls through to true. Example, any mode with PreTaskIDs {0, 101, 102}: 0 is
            // skipped, unclaimed 101 sets the flag, and a claimed 102 returns true; if neither is
            // claimed the flag makes the result false. A list of only zeros yields true in both
            // modes.
            bool hasAnyPre = false;
            for (int i = 0; i < taskDesc.PreTaskIDs.Length; i++)
            {
                int preTask = taskDesc.PreTaskIDs[i];
                // Zero marks an empty prerequisite slot.
                if (preTask == 0)
                    continue;

                TaskData preTaskData = GetTaskDataByID(preTask); //N 已解锁   
                // chPreTaskCond 0 means every prerequisite must be claimed. Any other value means
                // one claimed prerequisite is enough. If none is claimed in the "any" mode, the
                // task is not available.
                if (taskDesc.chPreTaskCond == 0)
                {
                    if (!preTaskData.IsGetAward())   // 所有
                        return false;
                }
                else
                {
                    hasAnyPre = true;
                    if (preTaskData.IsGetAward())   // 任意一个
                        return true;
                }
            }
            if (hasAnyPre)
                return false;
        }
        return true;
    }


    /// <summary>
    /// Asks for the whole task list; the reply goes through OnTaskNetCmd to OnTaskGetListHandle.
    /// </summary>
    public  void SendGetTaskListMsg() 
    {
        CSCltPkgBody PkgBody = new CSCltPkgBody();
        // The command passed to construct picks which body member is used, so it matches the
        // stTask member filled in below.
        PkgBody.construct((long)CS_CMD_TYPE.CS_CMD_TASK);
        PkgBody.stTask.chOperation = (sbyte) TASK_CMD_GROUP.TASK_CMD_GET_LIST;
        PkgBody.stTask.stData.construct((long)TASK_CMD_GROUP.TASK_CMD_GET_LIST);
        m_NetSystem.SendMsg(PkgBody, CS_CMD_TYPE.CS_CMD_TASK);
    }
    /// <summary>
    /// 发送领取任务奖励的请求
    /// </summary>
    public  void SendRecvTaskAwardMsg(int iTaskID)
    {
        // Local status is not changed here; it becomes -2 only when the award reply for this ID
        // arrives.
        CSCltPkgBody PkgBody = new CSCltPkgBody();
        PkgBody.construct((long)CS_CMD_TYPE.CS_CMD_TASK);
        PkgBody.stTask.chOperation = (sbyte) TASK_CMD_GROUP.TASK_CMD_AWARD;
        PkgBody.stTask.stData.construct((long)TASK_CMD_GROUP.TASK_CMD_AWARD);
        PkgBody.stTask.stData.iTaskID = iTaskID;
        m_NetSystem.SendMsg(PkgBody, CS_CMD_TYPE.CS_CMD_TASK);
    }

    /// <summary>
    /// 请求循环任务任务状态
    /// </summary>
    public void SendTimeTypeTaskMsg(List<int> iTaskIDs)
    {
        CSCltPkgBody PkgBody = new CSCltPkgBody();
        PkgBody.construct((long)CS_CMD_TYPE.CS_CMD_TASK);
        PkgBody.stTask.chOperation = (sbyte) TASK_CMD_GROUP.TASK_CMD_UPDATE;
        PkgBody.stTask.stData.construct((long)TASK_CMD_GROUP.TASK_CMD_UPDATE);
        // The count and IDs go into the fixed TaskID array; the reply comes back through the
        // update branch.
        PkgBody.stTask.stData.stTaskUpdate.iTaskCount = iTaskIDs.Count;
        for (int i = 0; i < iTaskIDs.Count; i++)
        {
            PkgBody.stTask.stData.stTaskUpdate.TaskID[i] = iTaskIDs[i];
        }
        m_NetSystem.SendMsg(PkgBody, CS_CMD_TYPE.CS_CMD_TASK);
    }
    
    /// <summary>
    /// 任务相关操作的网络响应处理
    /// </summary>
    private HandleEventReturns OnTaskNetCmd(EventBase eb)
    {
        // The dispatcher queues server packages for this command ID, so the cast expects a
        // CSSvrPkgBody.
        CSSvrPkgBody pkgBody = (CSSvrPkgBody)eb.eventValue;
        CS_CMD_TYPE iCmd = (CS_CMD_TYPE)eb.iEventID;
        if (iCmd != CS_CMD_TYPE.CS_CMD_TASK)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        // A nonzero error code is logged and shown as a notice, with no state change or broadcast.
        if (pkgBody.stTask.nEno != 0)
        {
            Debug.Log("OnDriverNetCmd nEno = " + pkgBody.stTask.nEno);

            SysNotice.instance.AddNotice(pkgBody.stTask.nEno);
            return HandleEventReturns.EVENT_CONTINUE;
        }


        switch (pkgBody.stTask.chOperation)
        {
            case (sbyte) TASK_CMD_GROUP.TASK_CMD_GET_LIST: //请求所有任务状态
                OnTaskGetListHandle(pkgBody.stTask.stData.stList);
                break;
            case (sbyte) TASK_CMD_GROUP.TASK_CMD_AWARD: //请求领取奖励后会发送单个任务ID（离线通知）
                OnTaskRecvAwardHandle(pkgBody.stTask.stData.iTaskID);
                break;
            case (sbyte) TASK_CMD_GROUP.TASK_CMD_UPDATE: //请求更新指定任务
                OnTaskStatusUpdateHandle(pkgBody.stTask.stData.stUpdate);
                break;
        }

        // Returning CONTINUE lets any later listener for the same command still run.
        return HandleEventReturns.EVENT_CONTINUE;
    }

    //所有任务
    public HandleEventReturns OnTaskGetListHandle(CSTask stlist)
    {
        // Must run first: the status update finds entries through GetTaskDataByID, which sees only
        // tasks that are already in the rebuilt dictionary.
        OnInitTaskTypeDict(stlist.stTaskPermanence); //初始化任务类型数据
        OnTaskStatusUpdateHandle(stlist.stTaskStatusRecord);
        
        // A null list tells listeners to refresh everything. Listeners may already have received
        // an ID-list broadcast from the status update just before.
        Messenger.Broadcast<List<int>>("OnTaskUpdate", null);
        
        return HandleEventReturns.EVENT_CONTINUE;
    }

    //领取单个任务ID奖励
    private HandleEventReturns OnTaskRecvAwardHandle(int iTaskID)
    {
        ResTaskDesc mTask = m_ResSystem.resTaskDesc.GetRecord(iTaskID);
        // IDs missing from the resource table are ignored.
        if (mTask == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        // Nothing is applied if no task of this type has been loaded yet, for
        // example when no GETLIST has arrived.
        List<TaskData> mTaskList;
        if (!m_TaskTypeDict.TryGetValue(mTask.bTaskType, out mTaskList))
            return HandleEventReturns.EVENT_CONTINUE;
        if (mTaskList != null)
        {
            for (int i = 0; i < mTaskList.Count; i++)
            {
                if (mTaskList[i].iTaskID == iTaskID)
                {
                    // Marks the entry claimed locally, so CheckCondition and the counters see it
                    // without another list request.
                    mTaskList[i].iStatus = -2; //任务已完成且领取奖励
                    break;
                }
            }
        }
        
        // The broadcast depends only on the type's list being non-empty, so it fires even when the
        // ID was not found in that list.
        if (mTaskList.Count > 0)
        {
            Messenger.Broadcast<int>("OnTaskRecvAward", iTaskID);
        }
        
        return HandleEventReturns.EVENT_CONTINUE;
    }

    //更新任务状态
    private HandleEventReturns OnTaskStatusUpdateHandle(TaskStatusRecord stData)
    {
        List<int> updateTaskList = new List<int>();

        // Caps the count at the array length. Example: wTaskNum 12 with a 10-slot array processes
        // 10 records.
        var taskCount = Mathf.Min((int)stData.wTaskNum, stData.astTaskStatus.Length);
        for (int i = 0; i < taskCount; i++)
        {
            TaskStatusUnit taskStatusUnit = stData.astTaskStatus[i];
            if (taskStatusUnit == null)
            {
                continue;
            }

            // IDs with no loaded entry are still reported to listeners, but no state is stored for
            // them.
            TaskData mData = GetTaskDataByID(taskStatusUnit.iTaskID);
            if (mData != null)
            {
                mData.iStatus = taskStatusUnit.iStatus;
            }

            updateTaskList.Add(taskStatusUnit.iTaskID);
        }

        // Depends on the declared count, not on processed entries, so a positive count whose
        // entries are all null broadcasts an empty list.
        if (stData.wTaskNum > 0)
        {
            Messenger.Broadcast<List<int>>("OnTaskUpdate", updateTaskList);
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    //任务完成标志位检查
    //参数: TdrTaskPermanence，标志位索引FinishFlagIndex
    //返回: true=has finish， false=Not Finish
    private bool CheckTaskFinishFlag(TaskPermanence taskPerm, int iTaskID)
    {
        // Reads one bit per task ID, most significant bit first, within byte ID /
        // NUM_BITS_PER_BYTE, and only if that byte lies within wUsedByteNum. Taking
        // NUM_BITS_PER_BYTE as 8: task 10 needs wUsedByteNum >= 2 and tests byte 1 with mask 0x1
        // << 5 = 0x20. IDs outside 1..6299 always read as unfinished.
        if (iTaskID>0 && iTaskID<6300 &&
            (iTaskID / GlobalValue.NUM_BITS_PER_BYTE + 1) <= taskPerm.wUsedByteNum && 
            (taskPerm.szCommonTaskFinishRecord[iTaskID / GlobalValue.NUM_BITS_PER_BYTE] &
            (byte)(0x1 << (GlobalValue.NUM_BITS_PER_BYTE - 1 - (iTaskID % GlobalValue.NUM_BITS_PER_BYTE)))) != 0)
            return true;
        else return false;
    }

    /// <summary>
    /// 根据任务类型进行分类
    /// </summary>
    private void OnInitTaskTypeDict(TaskPermanence taskPerm)
    {
        // Discards all existing TaskData; references obtained earlier no longer track state.
        m_TaskTypeDict.Clear();

        int taskNum = m_ResSystem.resTaskDesc.GetCount();
        // Every table record gets an entry, so the dictionary covers all configured tasks, not
        // only those the server reported.
        for (int i = 0; i < taskNum; i++)
        {
            ResTaskDesc resTask = m_ResSystem.resTaskDesc.GetRecordByIndex(i);
            if (resTask == null)
            {
                continue;
            }

            // Rewrites the type on the record object itself, so any later read of that record sees
            // the daily type and lands in the same list.
            if (resTask.bTaskType == (byte)TASK_TYPE_GROUP.TASK_TYPE_SPEC_DAILY)
                resTask.bTaskType = (byte)TASK_TYPE_GROUP.TASK_TYPE_DAILY;

            int TaskTypeIndex = resTask.bTaskType;
            if (!m_TaskTypeDict.ContainsKey(TaskTypeIndex))
            {
                m_TaskTypeDict.Add(TaskTypeIndex, new List<TaskData>());
            }

            var task = new TaskData();
            task.iTaskID = resTask.iID;
            // Unflagged tasks keep the default status 0 until a status record overwrites it.
            if (CheckTaskFinishFlag(taskPerm, resTask.iID))
                task.iStatus = -2; //任务已完成且领取奖励
            m_TaskTypeDict[TaskTypeIndex].Add(task);
        }
    }

    private void UpdateTaskStatus()
    {
    }

    //根据任务类型获取可以领取的任务数量
    public int GetCanAwardTaskNum(int iType)
    {
        // A type with no loaded list counts as 0.
        List<TaskData> list = GetTaskListByType(iType);
        if (list == null)
        {
            return 0;
        }

        int iNum = 0;
        foreach (TaskData task in list)
        {
            if (task.IsComplete())
            {
                iNum++;
            }
        }
        return iNum;
    }
    
    public List<TaskData> GetTaskListByType(int iType)
    {
        // Returns the live list, not a copy, so changes made by callers change system state;
        // returns null if no task of the type is loaded.
        if (m_TaskTypeDict.ContainsKey(iType))
        {
            return m_TaskTypeDict[iType];
        }

        return null;
    }

    public TaskData GetTaskDataByID(int iTaskID)
    {
        // Finds the list through the record's type, then does a linear search of it; returns null
        // when the record or the list is missing.
        ResTaskDesc tTaskData = m_ResSystem.resTaskDesc.GetRecord(iTaskID);
        if (tTaskData!=null && m_TaskTypeDict.ContainsKey(tTaskData.bTaskType))
        {
            List<TaskData> taskList = m_TaskTypeDict[tTaskData.bTaskType];
            if (taskList != null)
            {
                for (int i = 0; i < taskList.Count; i++)
                {
                    if (taskList[i].iTaskID == iTaskID)
                    {
                        return taskList[i];
                    }
                }
            }
        }

        return null;
    }

    public bool CheckHasTaskComplete()
    {
        // Stops at the first ready task of any type.
        foreach (int taskType in m_TaskTypeDict.Keys)
        {
            List<TaskData> mList = m_TaskTypeDict[taskType];
            foreach (TaskData mData in mList)
            {
                if (mData.IsComplete())
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the first type-5 task in table order that is listed in taskIds and still has status
    /// 0, or 0 if there is none.
    /// </summary>
    public int PickGuideTask(int[] taskIds)
    {
        if (taskIds == null || taskIds.Length == 0)
            return 0;

        // The indexer requires a type-5 list to exist, which is only after a list reply has built
        // one.
        List<TaskData> guideTasks = m_TaskTypeDict[5];
        if (guideTasks == null || guideTasks.Count == 0)
            return 0;

        TaskData task = null;
        for (int i = 0; i < guideTasks.Count; i++)
        {
            task = guideTasks[i];
            if (Common.ArrayIndexOf(taskIds, task.iTaskID) != -1 && task.iStatus == 0)
                return task.iTaskID;
        }

        return 0;
    }

    
}
