/*
 * Drives one row of a task list for the task in m_TaskID, which must be set before use.
 * UpdateTaskItem reads the task's config record and live TaskData and updates the row's children,
 * found by GameObject name: name, description, icon, up to five rewards, progress text, and the go
 * and claim markers. It grays the row through SetItemDisableColor once the reward is claimed.
 * Selecting the row swaps its background and updates a StoryTaskInfo panel with the task's
 * chapter; the go button opens the screen named by the task's iEntrance and then closes the task
 * window, and clicking a completed row asks CTaskSystem for its reward.
 */
using UnityEngine;

using cs;
using conf;

public class TaskItem : MonoBehaviour
{
    //Data
    [HideInInspector]
    public int m_TaskID;

    [HideInInspector]
    //StoryTask: chapter display panel
    public GameObject m_StoryGo;

    /// <summary>
    /// Both systems are fetched in Awake, and the other methods rely on Awake having run.
    /// </summary>
    ResCtrlSystem m_ResSystem;
    CTaskSystem m_TaskSystem;

    void Awake()
    {
        m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        m_TaskSystem = CGameRoot.GetGameSystem<CTaskSystem>();
    }

    public void OnSelectItem()
    {
        if (m_StoryGo != null)
        {
            // The chapter panel is updated only when it has a StoryTaskInfo and the task's config
            // record exists.
            ResTaskDesc res = m_ResSystem.resTaskDesc.GetRecord(m_TaskID);

            StoryTaskInfo storyScript = m_StoryGo.GetComponent<StoryTaskInfo>();
            if (storyScript != null && res != null)
            {
                storyScript.UpdateStoryInfo(res.iChapterID);
            }
        }

        // Selected rows use the Mission_Input2 background; OnDeSelectItem restores Mission_Input.
        GetComponent<UISprite>().spriteName = "Mission_Input2";
    }
    public void OnDeSelectItem()
    {
        GetComponent<UISprite>().spriteName = "Mission_Input";
    }

    //Change to disable color
    private void SetItemDisableColor()
    {
        // Grays every active sprite in the row, reward icons included, before the labels get their
        // dimmed colors by child name.
        UISprite[] allSprits = this.GetComponentsInChildren<UISprite>();
        foreach (UISprite sp in allSprits)
            sp.color = Color.gray;

        TaskData data = m_TaskSystem.GetTaskDataByID(m_TaskID);
        if (data == null)
        {
            return;
        }

        bool bGetAwarded = data.IsGetAward();

        Transform[] allTran = this.gameObject.GetComponentsInChildren<Transform>();

        foreach (Transform item in allTran)
        {
            GameObject go = item.gameObject;
            string goName = go.name;

            if (goName == "Name")
            {
                UILabel nameLabel = go.GetComponent<UILabel>();

                if (bGetAwarded)
                {
                    nameLabel.color = new Color(0.75f, 0.8f, 0.8f);
                }
            }
            else if (goName == "Desc")
            {
                UILabel descLabel = go.GetComponent<UILabel>();
                descLabel.color = new Color(0.36f, 0.4f, 0.4f);
            }
            else if (goName == "Award")
            {
                // Walks reward slots AwardItem0 to AwardItem4 and stops at the first slot that is
                // missing or lacks a label or sprite.
                for (int index = 0; index < 5; ++index)
                {
                    Transform awardTran = item.FindChild("AwardItem" + index.ToString());
                    if (awardTran == null)
                    {
                        break;
                    }

                    UILabel awardLabel = awardTran.GetComponentInChildren<UILabel>();
                    if (awardLabel == null)
                    {
                        break;
                    }

                    UISprite awardSprite = awardTran.GetComponent<UISprite>();
                    if (awardSprite == null)
                    {
                        break;
                    }

                    awardLabel.color = new Color(0.36f, 0.31f, 0.27f);
                }
            }
            else if (goName == "Status")
            {
                UILabel statusLabel = go.GetComponent<UILabel>();
                statusLabel.color = new Color(0.55f, 0.59f, 0.6f);
            }
        }
    }

    public void UpdateTaskItem()
    {
        ResTaskDesc res = m_ResSystem.resTaskDesc.GetRecord(m_TaskID);
        TaskData data = m_TaskSystem.GetTaskDataByID(m_TaskID);
        if (res == null || data == null)
        {
            return;
        }

        bool bIsComplete = data.IsComplete();
        bool bGetAwarded = data.IsGetAward();
        // A claimed task is grayed first; the loop below still writes texts and icons over that.
        if (bGetAwarded)
        {
            this.SetItemDisableColor();
        }

        // Includes the row itself and every active descendant, each matched on its exact name.
        Transform[] allTran = this.gameObject.GetComponentsInChildren<Transform>();

        foreach (Transform item in allTran)
        {
            GameObject go = item.gameObject;
            string goName = go.name;

            if (goName == "Name")
            {
                UILabel nameLabel = go.GetComponent<UILabel>();
                nameLabel.text = Common.UTF8ByteToString(res.szName);
                if (bGetAwarded)
                {
                    nameLabel.color = new Color(0.75f, 0.8f, 0.8f);
                }
            }
            else if (goName == "Desc")
            {
                UILabel descLabel = go.GetComponent<UILabel>();

                // The month-card task shows the remaining days wrapped in NGUI color tags instead
                // of its configured description.
                if(m_TaskID == Common.GetHardCodeValue((int)ResHardCode.HARDCODE_ID_TASK, (int)ResHardCodeTask.RECHARGE_MONTH_CARD_TASK_ID))
                {
                    descLabel.text = "月卡剩余[ff0040]" + CPlayerSystem.instance.GetMonthCardLeftDay() + "[ffffff]天";
                }
                else
                {
                    descLabel.text = Common.UTF8ByteToString(res.szDesc);
                }
            }
            else if (goName == "Icon")
            {
                // An icon value of 0 or less leaves the sprite unchanged; otherwise the sprite
                // name is the number as text, taken from the configured atlas.
                if (res.iIcon > 0)
                {
                    UISprite sprite = go.GetComponent<UISprite>();
                    sprite.atlas = UIResPool.GetInstance().GetAtlas(Common.ByteToString(res.szIconAtlas));
                    sprite.spriteName = res.iIcon.ToString();
                }
            }
            else if (goName == "Award")
            {
                for (int index = 0; index < 5; ++index)
                {
                    string awardStr = string.Empty;

                    Transform awardTran = item.FindChild("AwardItem" + index.ToString());
                    if (awardTran == null)
                    {
                        break;
                    }

                    UILabel awardLabel = awardTran.GetComponentInChildren<UILabel>();
                    if (awardLabel == null)
                    {
                        break;
                    }

                    UISprite awardSprite = awardTran.GetComponent<UISprite>();
                    if (awardSprite == null)
                    {
                        break;
                    }

                    // Each slot starts hidden and comes back only once its reward item resolves;
                    // astTaskAward[index] is read for every slot found, so the array needs at
                    // least as many entries as the row has slots.
                    awardTran.gameObject.SetActive(false);
                    ResItem resItem = m_ResSystem.resItemBag.GetRecord(res.astTaskAward[index].iAwardID);
                    if (resItem == null)
                    {
                        continue;
                    }

                    string szIconName = Common.UTF8ByteToString(resItem.szIcon);
                    // A reward item with no icon name keeps the slot's previous sprite and only
                    // logs.
                    if (szIconName == string.Empty)
                    {
                        UnityEngine.Debug.Log("物品[" + Common.UTF8ByteToString(resItem.szSourceDesc) + "]图标没找到");
                    }
                    else
                    {
                        awardSprite.atlas = UIResPool.GetInstance().GetAtlas(Common.ByteToString(resItem.szIconAtlas));
                        awardSprite.spriteName = szIconName;
                    }

                    // The x-count text appears only when both the count and the item ID are
                    // positive; otherwise the label is cleared.
                    if (res.astTaskAward[index].iAwardNum > 0 && res.astTaskAward[index].iAwardID > 0)
                    {
                        awardStr = "x" + res.astTaskAward[index].iAwardNum.ToString();
                    }
                    awardTran.gameObject.SetActive(true);
                    awardLabel.text = awardStr;
                }
            }
            else if (goName == "GoBtn")
            {
                // The go button is hidden for trigger tasks and claimed tasks, and otherwise shows
                // only while the task is incomplete.
                if(data.isTriggerTask())
                {
                    go.SetActive(false);
                }
                else if (bGetAwarded)
                {
                    go.SetActive(false);
                }
                else
                { 
                    bool active = !bIsComplete;
                    go.SetActive(active);
                }
            }
            else if (goName == "Status")
            {
                // The default text is progress against target, e.g. iStatus -3 and iNodeParam 10
                // give 3/10; completion is checked before the claim, so a task reporting both
                // shows the completed text.
                int curValue = Mathf.Abs(data.iStatus);
                string txt = curValue.ToString() + "/" + res.iNodeParam.ToString();
                if (bIsComplete)
                {
                    txt = "已完成";
                }
                else if (bGetAwarded)
                {
                    // Claimed tasks show their chapter's era text, or nothing when the chapter is
                    // unknown.
                    ResChapter chapterRes = m_ResSystem.resTaskChapterDesc.GetRecord(res.iChapterID);
                    if (chapterRes != null)
                    {
                        txt = Common.UTF8ByteToString(chapterRes.szEra);
                    }
                    else
                    {
                        txt = string.Empty;
                    }
                }
                else if (res.iNodeParam <= 1
                    || res.bNodeType == (byte)CDefinder.GAME_TASK_NODE_TYPE.NODE_LEVEL_SCORE
                    || res.bNodeType == (byte)CDefinder.GAME_TASK_NODE_TYPE.NODE_LORD_SCORE
                    || res.bCountType == (byte)CDefinder.GAME_TASK_COUNT_TYPE.COUNT_ONCE)
                {
                    // Single-step targets, level and lord score nodes, and count-once tasks show
                    // the not-finished text rather than a fraction.
                    txt = "未完成";
                }

                var statusLabel = go.GetComponent<UILabel>();
                statusLabel.text = txt;
            }
            else if (goName == "RecvImg")
            {
                // The claim marker shows only for complete tasks not yet claimed.
                if (bGetAwarded)
                    go.SetActive(false);
                else
                    go.SetActive(bIsComplete);
            }
        }
    }

    public void OnClickGoBtn()
    {
        ResTaskDesc res = m_ResSystem.resTaskDesc.GetRecord(m_TaskID);
        if( res == null )
            return;

        PointsSystem ps = PointsSystem.instance;
        if (ps == null)
        {
            return;
        }

        // A task with a prerequisite stage is blocked until PointsSystem reports that stage done,
        // naming the stage when its record exists; the task window then stays open.
        if (res.iPrePassID != 0 && !PointsSystem.instance.IsStageCompleted(res.iPrePassID))
        {
            ResPassDesc passRes = m_ResSystem.resPassDesc.GetRecord(res.iPrePassID);
            if (passRes != null)
            {
                string txt = "需要先通过关卡" + Common.UTF8ByteToString(passRes.szName);
                MessageBox.ShowBox("Tips", txt);
            }
            else
            { 
                MessageBox.ShowBox("Tips", "前置关卡未完成(关卡ID无法识别)");
            }

            return;
        }
        
        // Routes by the task's entrance; the wish pond, both endless entries and unknown values
        // open nothing but still fall through to closing the task window.
        switch( res.iEntrance )
        {
        // 剿灭战
        case (int)CDefinder.GAME_ENTRANCE.ENTER_KILL_BRAODCAST:  
            {
                ps.OpenStageSelect((int)CDefinder.GAME_PLAY_MODE.PLAY_NORMAL);
                break;
            }
        // 杀戮战
        case (int)CDefinder.GAME_ENTRANCE.ENTER_KILL_BATTLE:  
            {
                ps.OpenStageSelect((int)CDefinder.GAME_PLAY_MODE.PLAY_START);
                break;
            }
        case (int)CDefinder.GAME_ENTRANCE.ENTER_KILL_BOSS:
            {
                // Boss tasks use iNodeVal as the target stage: 0 or less opens the normal stage
                // select; otherwise the stage must be playable, becomes PointsSystem's selected
                // stage, and opens by its pass record's iID, falling back to the normal select
                // when that record is missing.
                if (res.iNodeVal <= 0)
                    ps.OpenStageSelect((int)CDefinder.GAME_PLAY_MODE.PLAY_NORMAL);
                else
                {
                    string errString = null;
                    bool ret = PointsSystem.instance.CanStagePlay(res.iNodeVal, out errString);
                    if (!ret)
                    {
                        // An unplayable stage shows the reason and returns before the task window
                        // is closed.
                        MessageBox.ShowBox("Tips", errString);
                        return;
                    }

                    int StageID = res.iNodeVal;
                    ps.m_selStageID = StageID;
                    ResPassDesc passRes = m_ResSystem.resPassDesc.GetRecord(StageID);
                    if (passRes == null)
                        ps.OpenStageSelect((int)CDefinder.GAME_PLAY_MODE.PLAY_NORMAL);
                    else
                        ps.OpenStageSelect(passRes.iID, StageID);
                }
                break;
            }
        // 竞技场 
        case (int)CDefinder.GAME_ENTRANCE.ENTER_PVP:
            {
                PVEData.OpenPVPUI();
                break;
            }
        // 要塞战
        case (int)CDefinder.GAME_ENTRANCE.ENTER_LEGION:
            {
                GUIControl.instance.ShowGUI(GUIState.FORT, true);
                break;
            }
        // 许愿池
        case (int)CDefinder.GAME_ENTRANCE.ENTER_WISH_POND:
            {
                break;
            }
        // 天工商店
        case (int)CDefinder.GAME_ENTRANCE.ENTER_SHOP:
            {
                GUIControl.instance.OpenShop((int)CDefinder.DICT_SHOP_TYPE.SYSTEM, 0);
                break;
            }
        // 招募部队
        case (int)CDefinder.GAME_ENTRANCE.ENTER_CREATE_SOLDIER:
            {
                GUIControl.instance.ShowGUI(GUIState.SOLDIERCREATE, true);
                break;
            }
        case (int)CDefinder.GAME_ENTRANCE.ENTER_ENDLESS_PURG:
            {
                break;
            }
        // 清理无限关卡
        case (int)CDefinder.GAME_ENTRANCE.ENTER_ENDLESS_RESET:
            {
                break;
            }
        // 坦克升级
        case (int)CDefinder.GAME_ENTRANCE.ENTER_TANKROLE_UP:
            {
                GUIControl.instance.ShowGUI(GUIState.TANKROLE, true);

                break;
            }
        // 闯关任务
        case (int)CDefinder.GAME_ENTRANCE.ENTER_TOLLGATE:
            {
                GUIControl.instance.ShowGUI(GUIState.ENDLESS, true);

                break;
            }
        // 购买金币
        case (int)CDefinder.GAME_ENTRANCE.ENTER_BUY_GOLD:
            {
                GUIControl.instance.ShowGUI(GUIState.BUYGOLD, true);

                break;
            }
        default: 
            break;
        }

        // Closes the task window that matches the task type; other types leave any open window as
        // it is.
        if( res.bTaskType == (byte)TASK_TYPE_GROUP.TASK_TYPE_NORMAL_STORY || res.bTaskType == (byte)TASK_TYPE_GROUP.TASK_TYPE_ELITE_STORY )
        {      GUIControl.instance.ShowGUI(GUIState.STORYTASK, false);      }
        else if( res.bTaskType == (byte)TASK_TYPE_GROUP.TASK_TYPE_DAILY )
        {      GUIControl.instance.ShowGUI(GUIState.DALIYTASK, false);      }
        else if( res.bTaskType == (byte)TASK_TYPE_GROUP.TASK_TYPE_ACHIEVE )
        {      GUIControl.instance.ShowGUI(GUIState.ACHIEVTASK, false);      }
    }
   
    public void OnClickTaskItem()
    {
        TaskData data = m_TaskSystem.GetTaskDataByID(m_TaskID);
        // Only a task whose IsComplete reports true sends the reward request.
        if( data == null || data.IsComplete() == false )
        {   return;   }

        m_TaskSystem.SendRecvTaskAwardMsg(m_TaskID);
    }
}
