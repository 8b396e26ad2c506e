/*
 * Drives the main-city part of the tutorial through the GuideSystem game system, which shows talk
 * bubbles, circled highlights, tip boxes and loaded guide animations. OnStartMainUIGuide or
 * OnShowOptionalGuide shows only the first step. After that, each step ends through OnClickUIMask,
 * which clears the visuals, advances the sub-step and shows the next step. During a clickable
 * step, this object takes over UICamera's generic event handler so that OnClick gets the taps.
 * OnClick matches each tap against the step's uiName, gives the saved handler back, and then
 * advances at frame end or waits for a server reply, a Messenger event or a closed UI. Update
 * keeps the clickable mask on its target.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 该脚本应附着在MainUI的Camera下
/// </summary>
public class GuideInMainUI : MonoBehaviour
{
    /// <summary>
    /// Guide state shared by every method here: CurrentTask, Step and IsGuiding are read from it,
    /// and NextSubStep advances it.
    /// </summary>
    GuideSystem _gs = null;
    /// <summary>
    /// Animation object loaded for Animation steps; ClearGuide destroys it.
    /// </summary>
    GameObject _animation = null;
    /// <summary>
    /// UI state whose hiding ends a Rewards step; it is NONE while nothing is awaited.
    /// OnChapterReward sets it and OnUIShown checks it.
    /// </summary>
    GUIState _waitUIClosed = GUIState.NONE;
    /// <summary>
    /// The UICamera.genericEventHandler that was active before this object took over; it is put
    /// back once the expected click arrives.
    /// </summary>
    GameObject _uiCameraHooker;
    /// <summary>
    /// Lets OnTaskResponse advance only once; only Awake resets it.
    /// </summary>
    bool _chapterTaskGot = false;

    // Use this for initialization
    void Awake ()
    {
        // Most methods below use _gs without a null check, so the GuideSystem must already exist
        // when this component wakes.
        _gs = CGameRoot.GetGameSystem<GuideSystem>();
        _animation = null;
        _waitUIClosed = GUIState.NONE;
        _uiCameraHooker = null;
        _chapterTaskGot = false;
    }

    /// <summary>
    /// 开始新手引导，只负责开始第一步，后续操作在OnClickUIMask中执行
    /// </summary>
    void OnStartMainUIGuide()
    {
        // With no current task (id 0), a guide starts only when FindUncompletedOptional finds an
        // uncompleted optional MainCity task. With a current task, the task must be of MainCity
        // type, and it starts unless a guide is already running.
        bool start = false;
        GuideSystem.GuideStepInfo currTask = _gs.CurrentTask;
        if(currTask.taskId == 0)
        {
            // checks for optional
            if(_gs.FindUncompletedOptional(GuideSystem.TASK_TYPE.MainCity))
            {
                start = true;
            }
        }
        else
        {
            if(currTask.type != GuideSystem.TASK_TYPE.MainCity)
            {
                // A current task of another type is logged as a flow error, and nothing is shown.
                Debug.LogError("Guide task flow error, current is " + currTask.taskId);
                return;
            }

            if(_gs.IsGuiding)
            {
                start = false;
            }
            else
            {
                start = true;
            }
        }

        if(start)
        {
            // Pinch-zoom on the main camera is turned off while the guide runs; OnDisable turns it
            // back on.
            PinchZoomCamera pzc = Camera.main.GetComponent<PinchZoomCamera>();
            if(pzc != null)
            {
                pzc.enabled = false;
            }

            // Clearing first removes any leftover talk, highlight or animation before the first
            // step is drawn.
            ClearGuide();
            ShowGuideStep();
        }
    }
	
    /// <summary>
    /// 开始主界面可选关卡引导，只负责开始第一步，后续操作在OnClickUIMask中执行 
    /// </summary>
    void OnShowOptionalGuide(GuideSystem.TASK_TYPE taskType)
    {
        // Runs only when no step is in progress (Step below 0), and only for TankRole tasks that
        // still have an uncompleted optional step.
        if(_gs.Step >= 0) return;

        if(taskType == GuideSystem.TASK_TYPE.TankRole && _gs.FindUncompletedOptional(taskType))
        {
            ClearGuide();
            ShowGuideStep();
        }
    }

    void Update()
    {
        // Moves clickable masker if need
        GuideSystem.GuideStepInfo currTask = _gs.CurrentTask;
        // A clickable MainCity target can move, for example when the city scrolls, so its mask
        // position is worked out again from the first child camera every frame.
        if(currTask.taskId > 0
           && currTask.type == GuideSystem.TASK_TYPE.MainCity
           && currTask.uiType == GuideSystem.UI_TYPE.Clickable)
        {
            Transform camera = this.transform.GetChild(0); // must be Camera
            Vector3 pos = _gs.CalculateMaskPos(currTask, camera);
            _gs.RefreshClickablePosition(pos);
        }
    }

    void OnDisable()
    {
        // Camera.main may already be gone when this object is disabled during scene teardown.
        if(Camera.main == null) return;

        PinchZoomCamera pzc = Camera.main.GetComponent<PinchZoomCamera>();
        if(pzc != null)
        {
            pzc.enabled = true;
        }
    }
	
    /// <summary>
    /// 引导阶段点击了遮罩
    /// </summary>
    void OnClickUIMask()
    {
        // Shared way to end a step: clear its visuals, advance the sub-step and show whatever step
        // is then current. Talk continue, the back button, OnClick's end-of-frame coroutine,
        // soldier equipping and a UI closing all come through here.
        ClearGuide();

        // An EmptySpace TankRole step closes the role upgrade panel, if it is open, before the
        // guide moves on.
        if(_gs.CurrentTask.uiType == GuideSystem.UI_TYPE.EmptySpace)
        {
            if(_gs.CurrentTask.type == GuideSystem.TASK_TYPE.TankRole)
            {
                TankRoleActivedPanel panel = TankRoleActivedPanel.instance;
                if(panel != null && panel.upgradePanel != null)
                {
                    panel.upgradePanel.OnClose();
                }
            }
        }

        _gs.NextSubStep();
        ShowGuideStep();
    }

    void ClearGuide()
    {
        // Removes the current step's visuals: the loaded animation, the talk bubble and the
        // highlight.
        if(_animation != null)
        {
            Destroy(_animation);
            _animation = null;
        }

        _gs.HideTalk();
        _gs.HideHilight();
    }

    /// <summary>
    /// 开始新一步引导
    /// </summary>
    void ShowGuideStep()
    {
        GuideSystem.GuideStepInfo currTask = _gs.CurrentTask;
        // No task, or a Battle task, shows nothing here.
        if(currTask.taskId == 0 || currTask.type == GuideSystem.TASK_TYPE.Battle)
        {
            return;
        }

        if(this.transform == null)
        {
            return;
        }

        // All mask and tip positions are worked out against the first child, which is expected to
        // be the UI camera.
        Transform camera = this.transform.GetChild(0);    // must be Camera

        // 如果是车长强化指导
        if(currTask.taskId == 5190)
        {
            // 镜头稍微拉远
            PinchZoomCamera pzc = Camera.main.GetComponent<PinchZoomCamera>();
            if(pzc != null)
            {
                pzc.MoveBy(5.5f);
            }
        }

        // 先试试看一切正常情况下能计算出ui的位置大小
        Vector3 maskPos = _gs.CalculateMaskPos(currTask, camera);
        // If a TankRole SoldierBtn target cannot be located (mask position is zero), the role list
        // is scrolled to its first entry and the position is worked out again.
        if(currTask.type == GuideSystem.TASK_TYPE.TankRole
           && currTask.uiName.IndexOf("SoldierBtn") != -1
           && maskPos == Vector3.zero                   // 特殊情况：训练指导时，需要滚动
           && TankRoleMainUI.instance != null)
        {
            TankRoleMainUI.instance.GotoFirstOne();
            maskPos = _gs.CalculateMaskPos(currTask, camera);
        }

        // Steps with no uiName are drawn by uiType. The default type and GirlTalk show a talk
        // bubble that continues on click. BackButton circles the position, shows a tip and takes
        // the event handler so that the back button press reaches OnClick. EmptySpace masks the
        // main UI and shows a circle and a tip.
        if(currTask.uiName == null || currTask.uiName == string.Empty)
        {
            if(currTask.uiType == default(GuideSystem.UI_TYPE)
               || currTask.uiType == GuideSystem.UI_TYPE.GirlTalk)
            {
                _gs.GuideGirlTalk(currTask.tip, false, OnClickContinue);
            }
            else if(currTask.uiType == GuideSystem.UI_TYPE.BackButton)
            {
                _gs.CircleGuide(false, true, maskPos, camera, false, false, 1);
                _gs.GuideTipBox(currTask.tip, maskPos, camera, true, 1);

                // Saved here so that OnClick can give the handler back after the right button is
                // pressed.
                _uiCameraHooker = UICamera.genericEventHandler;
                UICamera.genericEventHandler = this.gameObject;
            }
			else if(currTask.uiType == GuideSystem.UI_TYPE.EmptySpace)
			{
				_gs.MaskMainUI(true, 1, false);
				_gs.CircleGuide(false, false, maskPos, camera, true, false, 1);	
				_gs.GuideTipBox(currTask.tip, maskPos, camera, true, 1);
			}
            else
            {
                Debug.LogError("新手任务配置错误，taskid = " + currTask.taskId + ", 界面类型、界面元素路径2列冲突");
            }
        }
        else
        {
            // Unclickable targets are only circled; the step ends through the talk bubble's
            // continue callback.
            if(currTask.uiType == GuideSystem.UI_TYPE.Unclickable)
            {
                // 非点击类弹窗，这些窗口是无法点击的，无论是整个窗口，还是窗口中的元素
                _gs.CircleGuide(false, true, maskPos, camera, true, false, 1);
                _gs.GuideGirlTalk(currTask.tip, false, OnClickContinue);
            }
            else if(currTask.uiType == GuideSystem.UI_TYPE.Clickable      // 这些窗口是可以点击的，无论是整个窗口，还是窗口中的元素
                    || currTask.uiType == GuideSystem.UI_TYPE.Buildings
                    || currTask.uiType == GuideSystem.UI_TYPE.GridFirstItem
                    || currTask.uiType == GuideSystem.UI_TYPE.Optional)
            {
                // Alpha for the circle and tip, lowered to 0.7 only for the Lottery BuyBtn step.
                float tipAlpha = 1;
                if(currTask.uiType == GuideSystem.UI_TYPE.Clickable
                   && currTask.type == GuideSystem.TASK_TYPE.Lottery
                   && currTask.uiName.IndexOf("BuyBtn") != -1)
                {
                    tipAlpha = 0.7f;
                }

                // The TankRole RankUpTab optional step shows a talk bubble instead of a tip and
                // leaves the event handler alone, so it ends through the talk callback.
                if(currTask.uiType == GuideSystem.UI_TYPE.Optional
                   && currTask.type == GuideSystem.TASK_TYPE.TankRole
                   && currTask.uiName.IndexOf("RankUpTab") != -1)
                {
                    _gs.CircleGuide(false, false, maskPos, camera, true, false, 0.7f);
                    _gs.GuideGirlTalk(currTask.tip, false, OnClickContinue);
                    return;
                }

                // Optional steps pass false as the second CircleGuide flag, and the other
                // clickable types pass true.
                _gs.CircleGuide(false, currTask.uiType == GuideSystem.UI_TYPE.Optional ? false : true,
                                maskPos, camera, false, false, tipAlpha);
                _gs.GuideTipBox(currTask.tip, maskPos, camera, true, tipAlpha);

                // From here until a matching click, UICamera sends its events to this object, and
                // OnClick receives them.
                _uiCameraHooker = UICamera.genericEventHandler;
                UICamera.genericEventHandler = this.gameObject;
            }
            else if(currTask.uiType == GuideSystem.UI_TYPE.Animation)
            {
                // 演示动画时，暂时停掉MainUI的触摸响应；
                _gs.MaskMainUI(true, 2, true);
                // Loads Guide/ plus the tip text through MapHelper.LoadResource, passing the
                // camera, and places the result 90 units below centre; ClearGuide destroys it
                // later.
                string path = "Guide/" + currTask.tip;
                _animation = COMMON.MapHelper.LoadResource(path, camera);
                _animation.transform.localPosition = new Vector3(0, -90, 0);
            }
            else
            {
                Debug.LogError("新手任务配置错误，taskid = " + currTask.taskId + ", 界面类型、界面元素路径2列冲突");
                return;
            }
        }
    }

    /// <summary>
    /// 新手任务阶段点击了批准点击的物体之一
    /// </summary>
    void OnClick()
    {
        // Runs while this object is UICamera's generic handler; a tap with no selected object is
        // ignored.
        GameObject go = UICamera.selectedObject;
        if(go == null)
        {
            return;
        }

        // 界面可点击元素的名称，注意，实际点中的节点可能是子节点，因此，可点击节点的名称十可点击子节点名称的字集
        // 比如 ButtonContainer 和 CloseButton
        string clickedObjName = go.name;
        GuideSystem.GuideStepInfo currTask = _gs.CurrentTask;
        string shouldClickObjName = currTask.uiName;

        // 由OnShowOptionalGuide来开始的引导步骤
        if(currTask.uiType == GuideSystem.UI_TYPE.Optional)
        {
            // 点击的物体要与指定的匹配，才可继续引导
            if(shouldClickObjName.IndexOf(clickedObjName) != -1)
            {
                ClearGuide();
                _gs.NextSubStep();
            }
            else
            {
                ClearGuide();
                _gs.ResetTask();          // 剩下的全部要重新引导
            }
            UICamera.genericEventHandler = _uiCameraHooker;
        }
        else
        {
            // BackBtn always ends the current step, whatever the step expects.
            if(clickedObjName == "BackBtn")
            {
                OnClickUIMask();
                UICamera.genericEventHandler = _uiCameraHooker;
                return;
            }

			// 关于请求首个Reward item的特别特殊判断
			if(currTask.type == GuideSystem.TASK_TYPE.Rewards
			   && currTask.uiType == GuideSystem.UI_TYPE.GridFirstItem)
			{
				// Appending this path lets a click on RecvImg, or on an Item node, pass the
				// substring test below.
				shouldClickObjName += "/Item*/RecvImg";
			}

			// 如果点击的物体与指定匹配，继续进行（要求匹配，是因为新手任务是依次进行的）
			if(string.IsNullOrEmpty(shouldClickObjName) || shouldClickObjName.IndexOf(clickedObjName) == -1)
            {
                return;
            }

            // After a match, the handler goes back before the follow-up for each type.
            UICamera.genericEventHandler = _uiCameraHooker;

            EventDispatcher ed = CGameRoot.GetGameSystem<EventDispatcher>();
            // Per task type: some targets wait for a server reply, a Messenger event or an
            // animation before advancing; all others advance at the end of the frame through
            // NextStepOnFrameEndCo.
            switch(currTask.type)
            {
            case GuideSystem.TASK_TYPE.MainCity:
                if(shouldClickObjName.IndexOf("BtnSetting") != -1)
                {
                    ClearGuide();

                    _gs.NextSubStep();
                    // BtnSetting advances at once and shows the next step after the task UI stops
                    // moving or 1.5 seconds pass.
                    StartCoroutine(CheckSettingAnimationCo());
                }
                else if(shouldClickObjName.IndexOf("storyTaskbtn") != -1)
                {
					ClearGuide();
                    // storyTaskbtn waits for a successful task update reply in OnTaskResponse.
                    ed.RegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_TASK, OnTaskResponse);
                }
                else
                {
                    StartCoroutine(NextStepOnFrameEndCo());
                }
                break;

            case GuideSystem.TASK_TYPE.Rewards:
                ClearGuide();
                // Rewards steps wait for a task-reason loot notify and then for the loot window to
                // close.
                ed.RegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY, OnChapterReward);
                break;

            case GuideSystem.TASK_TYPE.TankRole:
                if(shouldClickObjName.IndexOf("Button Upgrade") != -1)
                {
                    ClearGuide();
                    // Upgrade waits for a successful tank role level-up reply.
                    ed.RegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_TANKROLE_OP, OnTankRoleSysNetCmd);
                }
                else if(shouldClickObjName.IndexOf("LevelUpBtn") != -1)
                {
                    ClearGuide();
                    // LevelUpBtn waits for a successful tank arm level-up reply.
                    ed.RegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_TANKARM_OP, OnTankArmSysNetCmd);
                }
                else
                {
                    StartCoroutine(NextStepOnFrameEndCo());
                }
                break;

            case GuideSystem.TASK_TYPE.Soldier:
                if(shouldClickObjName.IndexOf("9889994001") != -1
                   || shouldClickObjName.IndexOf("9889994012") != -1)
                {
                    // Clicks on these two soldier targets wait for the SoldierEquipped message;
                    // until then the step stays on screen.
                    Messenger.AddListener("SoldierEquipped", onSoldierEquipped);
                }
                else
                {
                    StartCoroutine(NextStepOnFrameEndCo());
                }
                break;

            case GuideSystem.TASK_TYPE.Lottery:
                if(shouldClickObjName.IndexOf("BuyBtn") != -1)
                {
                    ClearGuide();
                    // BuyBtn waits for a lottery loot notify whose first entry has bLootNum 1.
                    ed.RegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY, OnLootNotify);
                }
                else
                {
                    StartCoroutine(NextStepOnFrameEndCo());
                }
                break;

            default:
                StartCoroutine(NextStepOnFrameEndCo());
                break;
            }
        }
    }

    HandleEventReturns OnTaskResponse(EventBase eb)
    {
        //解释任务响应
        cs.CSSvrPkgBody body = (cs.CSSvrPkgBody)eb.eventValue;
        // A reply with nonzero nEno is ignored, and the listener stays registered for the next
        // reply.
        if(body.stTask.nEno != 0)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        if(body.stTask.chOperation == (sbyte)cs.TASK_CMD_GROUP.TASK_CMD_UPDATE)
        {
            //接取新的章节任务
            if(!_chapterTaskGot)
            {
                // Advances only on the first task update in this component's lifetime, then
                // removes itself.
                _chapterTaskGot = true;
                _gs.NextSubStep();
                // Invoke calls ShowGuideStep by name after 0.1 seconds, so renaming that method
                // breaks this call.
                Invoke("ShowGuideStep", 0.1f);

                EventDispatcher ed = CGameRoot.GetGameSystem<EventDispatcher>();
                ed.UnRegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_TASK, OnTaskResponse);
            }
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    HandleEventReturns OnChapterReward(EventBase eventBase)
    {
        cs.CSSvrPkgBody pkg = eventBase.eventValue as cs.CSSvrPkgBody;
        cs.LOOT_NOTIFY_REASON reason = (cs.LOOT_NOTIFY_REASON)pkg.stLootNotify.bReason;
        // Only a task-reason loot starts the wait, after which OnUIShown ends the step when the
        // LOOTSINGLE UI is hidden. Any other loot notify leaves this listener registered.
        if(reason == cs.LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_TASK)
        {
            _waitUIClosed = GUIState.LOOTSINGLE;
            Messenger.AddListener<int, bool>("ShowUI", OnUIShown);

            EventDispatcher ed = CGameRoot.GetGameSystem<EventDispatcher>();
            ed.UnRegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY, OnChapterReward);
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    HandleEventReturns OnTankArmSysNetCmd(EventBase eb)
    {
        cs.CSSvrPkgBody body = (cs.CSSvrPkgBody)eb.eventValue;
        // Replies for other commands or with nonzero wEno are ignored; only a successful level-up
        // advances and unregisters.
        if((cs.CS_CMD_TYPE)eb.iEventID != cs.CS_CMD_TYPE.CS_CMD_TANKARM_OP)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        if(body.stTankArm.wEno != 0)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        EventDispatcher ed = CGameRoot.GetGameSystem<EventDispatcher>();
        if(body.stTankArm.chOp == (int)cs.CS_TANKARM_OP_TYPE.CS_TANKARM_LEVELUP)
        {
            _gs.NextSubStep();
            Invoke("ShowGuideStep", 0.1f);
            ed.UnRegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_TANKARM_OP, OnTankArmSysNetCmd);
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    HandleEventReturns OnTankRoleSysNetCmd(EventBase eb)
    {
        cs.CSSvrPkgBody body = (cs.CSSvrPkgBody)eb.eventValue;
        if(body.stTankRole.wEno != 0)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        if((cs.CS_CMD_TYPE)eb.iEventID != cs.CS_CMD_TYPE.CS_CMD_TANKROLE_OP)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        // Other successful tank role operations keep the listener registered and the step
        // unchanged.
        if(body.stTankRole.chOp == (int)cs.CS_TANKROLE_OP_TYPE.CS_TANKROLE_LEVEL_UP)
        {
            // 如果返回的操作是升级，则继续下一步引导
            if(_gs != null)
            {
                _gs.NextSubStep();
            }
            Invoke("ShowGuideStep", 0.1f);

            EventDispatcher ed = CGameRoot.GetGameSystem<EventDispatcher>();
            if(ed != null)
            {
                ed.UnRegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_TANKROLE_OP, OnTankRoleSysNetCmd);
            }
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    HandleEventReturns OnLootNotify(EventBase eventBase)
    {
        cs.CSSvrPkgBody pkg = eventBase.eventValue as cs.CSSvrPkgBody;
        cs.LOOT_NOTIFY_REASON reason = (cs.LOOT_NOTIFY_REASON)pkg.stLootNotify.bReason;
        if(reason == cs.LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_BRONZE_LOTTERY
           || reason == cs.LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_GOLD_LOTTERY)
        {
            // Only the first loot entry is read. When its bLootNum is 1, the step advances, and
            // CheckUIAvailable waits for the next target before showing it.
            cs.CSLootInfoS info = pkg.stLootNotify.astLootInfos[0];
            if(info.bLootNum == 1 && _gs != null)
            {
                // 里程碑，新手引导：抽取第一个座驾  ed:100130001
                _gs.NextSubStep();

                StartCoroutine(CheckUIAvailable());

                EventDispatcher ed = CGameRoot.GetGameSystem<EventDispatcher>();
                ed.UnRegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY, OnLootNotify);
            }
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    /// <summary>
    /// Ends a Soldier step once SoldierEquipped fires, then removes itself so that later equips do
    /// not advance the guide.
    /// </summary>
    void onSoldierEquipped()
    {
        OnClickUIMask();
        Messenger.RemoveListener("SoldierEquipped", onSoldierEquipped);
    }

    IEnumerator CheckUIAvailable()
    {
        // Returns early unless a Lottery task is current.
        GuideSystem.GuideStepInfo currTask = _gs.CurrentTask;
        if(currTask.taskId == 0)
        {
            yield break;
        }

        if(this.transform == null)
        {
            yield break;
        }

        if(currTask.type != GuideSystem.TASK_TYPE.Lottery)
        {
            yield break;
        }

        Transform camera = this.transform.GetChild(0);          // 必须是SceneCamera
        Transform uiParent = null;
        // Checks once per frame until the step's uiName resolves to an active object under the
        // first child; there is no time limit.
        while(true)
        {
            uiParent = camera.FindChild(currTask.uiName);
            if(uiParent != null && uiParent.gameObject.activeInHierarchy)
            {
                break;
            }

            yield return null;
        }

        ShowGuideStep();
    }

    void OnUIShown(int state, bool visible)
    {
        // Reacts only when the awaited UI state is hidden; showing it, or changes to other UIs,
        // are ignored.
        if(state == (int)_waitUIClosed && !visible)
        {
            OnClickUIMask();
            _waitUIClosed = GUIState.NONE;
            Messenger.RemoveListener<int, bool>("ShowUI", OnUIShown);
        }
    }

    IEnumerator CheckSettingAnimationCo()
    {
        Transform camera = this.transform.GetChild(0);      // Must be SceneCamera
        string uiPath = _gs.CurrentTask.uiName;
        Transform uiParent = camera.FindChild(uiPath);
        if(uiParent == null)
        {
            yield break;
        }

        // The TaskUiControl is searched from two levels above the target.
        TaskUiControl tuc = uiParent.parent.parent.GetComponentInChildren<TaskUiControl>();
        if(tuc == null)
        {
            yield break;
        }

        float timeout = 0;
        // Waits until the task UI finishes moving, giving up once the summed frame time passes 1.5
        // seconds; the step is shown either way.
        while(!tuc.MoveFinished)
        {
            if(timeout > 1.5f)
            {
                break;
            }

            timeout += Time.deltaTime;
            yield return null;
        }

        ShowGuideStep();
    }

    IEnumerator NextStepOnFrameEndCo()
    {
        // Moves the guide on at the end of the frame in which the click arrived.
        yield return new WaitForEndOfFrame();
        OnClickUIMask();
    }

    /// <summary>
    /// Callback passed to GuideGirlTalk, so pressing continue on a talk bubble ends the step just
    /// as a mask click does.
    /// </summary>
    void OnClickContinue()
    {
        OnClickUIMask();
    }
}
