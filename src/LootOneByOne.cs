/*
 * Runs the post-battle result screen as a queue of steps, each a panel with an optional animator:
 * victory, commander XP, commander level-up, tank XP, money loot and item loot. OnEnable resets
 * all state and queues victory when bVictory is already set. SetXP, SetTankRoleXp and
 * SetLootResult record what was gained, and each rebuilds the queue through InitResultStateSeq.
 * Animation events reach WinEffectEnd, which marks each step's in-stage (step 0) or out-stage
 * (step 1) as finished and swaps to the next panel after the out-stage. Clicks go through
 * OnClickPanel, which moves on only after the current in-stage has ended, and QuitThisDlg
 * deactivates the object once the queue runs out.
 */
using UnityEngine;
using System.Collections.Generic;
using cs;
using System;


public class LootOneByOne : MonoBehaviour {

    /// <summary>
    /// The numeric values are written into AnimationMessager.Type by SetAnimatorFlag and cast back
    /// in WinEffectEnd, so they must keep matching the animator events.
    /// </summary>
    protected enum ResultState
    {
        State_None = -1,
        State_Victory = 0,      // PVE胜利
        State_CommanderXP = 1,  //统帅XP
        State_CommanderLevelUp = 2,//统帅升级
        State_TankXP = 3,       //战车XP
        State_Money = 4,         //金钱，需进入战利品界面
        State_Item = 5,        //战利品界面奖品
        State_Max = 6,
    }

    /// <summary>
    /// One queued step: the panel to show, its animator (null for the two loot steps), whether its
    /// in and out animation stages have ended, and whether the end of the in-stage should act as a
    /// click by itself.
    /// </summary>
    [System.Serializable]
    protected class ResultFlow
    {
        public ResultState state;
        public GameObject panelGo;
        public Animator anim;
        public bool animStageInEnd;
        public bool animStageOutEnd;
        public bool autoPlayNext;

        public ResultFlow(ResultState s, GameObject panel, Animator a, bool bStage1 = false, bool bStage2 = false, bool bAuto = false)
        {
            state = s;
            panelGo = panel;
            anim = a;
            animStageInEnd = bStage1;
            animStageOutEnd = bStage2;
            autoPlayNext = bAuto;
        }
    }

    public GameObject VictoryUI;
    public GameObject CommanderAddXPUI;
    public GameObject CommanderLevelUpUI;
    public GameObject TankRaiderXPUI;
    public GameObject LootItemPanel;

    public Animator VictoryAnim;
    public Animator CommanderXPAnim;
    public Animator CommanderLevelAnim;
    public Animator TankRaiderXPAnim;

    public AddXpUI CommanderXPUI;
    public AddXpUI TankXPUI;
    public UIGrid RaiderXPGrid;

    public ItemCell lootItemCell;
    public UILabel lootItemName;
    public ParticleSystem ItemEffect;

    /// <summary>
    /// Raider rows instantiated under RaiderXPGrid by SetTankRoleXp, destroyed again the next time
    /// the object is enabled.
    /// </summary>
    protected List<AddXpUI> RaiderXPUIList = new List<AddXpUI>();

    protected List<ResultFlow> resultFlow = new List<ResultFlow>();
    /// <summary>
    /// Index of the step the player is on; GotoNextResultState and the money branch of
    /// EnterLootPanel advance it, and it may equal resultFlow.Count, which means the sequence is
    /// done.
    /// </summary>
    protected int _iCurFlowIdx = 0;

    /// <summary>
    /// Count from the loot entry with resource ID 1, which is shown as money instead of as an item.
    /// </summary>
    protected int lootMoney = 0;
    protected List<CSItemID> LootItems = new List<CSItemID>();

    protected bool bVictory = false;
    protected bool bCommanderXpInc = false;
    protected bool bTankXpInc = false;
    protected int iTankXPInc = 0;

    /// <summary>
    /// Next LootItems entry to show; each item-step call of EnterLootPanel shows one entry and
    /// moves past it.
    /// </summary>
    protected int iCurItemIdx = 0;

    /// <summary>
    /// Each enable starts a fresh run, so the setters must be called after activation or their data
    /// is wiped here.
    /// </summary>
    public void OnEnable()
    {
        InitVisibility();

        foreach (AddXpUI oldRow in RaiderXPUIList)
        {
            if (oldRow != null)
            {
                // Detaching first takes the row out of RaiderXPGrid's children at once, since
                // Destroy only takes effect at the end of the frame.
                oldRow.transform.parent = null;
                Destroy(oldRow.gameObject);
            }
        }
        RaiderXPUIList.Clear();
        resultFlow.Clear();
        _iCurFlowIdx = 0;
        lootMoney = 0;
        LootItems.Clear();

        LootItemPanel.SetActive(false);

        bCommanderXpInc = false;
        bTankXpInc = false;
        iTankXPInc = 0;
        iCurItemIdx = 0;

        // Tags the animators before any queue exists, so their later events can be mapped back to
        // steps.
        SetAnimatorFlag();

        if (bVictory)
        {
            ResultFlow rf = new ResultFlow(ResultState.State_Victory, VictoryUI, VictoryAnim);
            resultFlow.Add(rf);

            // Scheduled by method name after 0.5 seconds, which gives the setters called right
            // after enabling time to fill in the rest of the queue.
            Invoke("ShowFirstPanel", 0.5f);
        }
    }

    /// <summary>
    /// CommanderAddXPUI is left active here; for the commander XP step the code activates its
    /// parent object instead.
    /// </summary>
    private void InitVisibility()
    {
        if (VictoryUI != null)
        {
            VictoryUI.SetActive(false);
        }

        if (CommanderXPUI != null)
        {
            CommanderXPUI.gameObject.SetActive(false);
        }

        if (CommanderAddXPUI != null)
        {
            CommanderAddXPUI.SetActive(true);
        }

        if (CommanderLevelUpUI != null)
        {
            CommanderLevelUpUI.SetActive(false);
        }

        if (TankRaiderXPUI != null)
        {
            TankRaiderXPUI.SetActive(false);
        }

        if (LootItemPanel != null)
        {
            LootItemPanel.SetActive(false);
        }
    }

    /// <summary>
    /// iXPBefore is the commander XP before the battle; the level before is derived from it, while
    /// the values after come from the current roleData. With 1200 before and 1500 now,
    /// bCommanderXpInc is true and the XP step is queued. If the player system or its role data is
    /// missing, nothing changes.
    /// </summary>
    public void SetXP(int iXPBefore) 
    {
        CPlayerSystem ps = CGameRoot.GetGameSystem<CPlayerSystem>();
        if (ps == null || ps.roleData == null)
        {
            return;
        }
        int iLvBefore = ps.GetLevel(iXPBefore);
        bCommanderXpInc = CPlayerSystem.instance.roleData.llXp > iXPBefore;

        // InitResultStateSeq reads CommanderXPUI.IsLevelUp, so the UI receives the role data
        // before the queue is rebuilt.
        CommanderXPUI.SetRoleData(iXPBefore, iLvBefore, ps.roleData);

        InitResultStateSeq();

        Debug.Log("LootOneByOne.cs: Set XP, before: " + iXPBefore + ", after: " + ps.roleData.llXp + ",  Level before: " + iLvBefore + ", after: " + ps.roleData.iLevel);
    }

    public void SetTankRoleXp(TankRoleDB oldTankRole, TankRoleDB newTankRole)
    {
        Debug.Log("LootOneByOne.cs: Set Tank and raider XP, before: " + oldTankRole.iXp + ", after: " + newTankRole.iXp);
        // Going from 300 to 450 gives 150 and enables the tank step; a gain of zero or less
        // returns before any raider row is built or the queue is rebuilt.
        iTankXPInc = newTankRole.iXp - oldTankRole.iXp;
        bTankXpInc = iTankXPInc > 0;

        if (!bTankXpInc)
        {
            return;
        }

        if (TankXPUI == null || RaiderXPGrid == null)
        {
            return;
        }

        TankXPUI.SetTankRole(oldTankRole.iXp, oldTankRole.nLevel, newTankRole);

        // One row per raider of the new role; index i reads the old and the new astRaiderList at
        // the same position, so both must hold at least bRaiderNum aligned entries.
        for (int i = 0; i < newTankRole.bRaiderNum; ++i)
        {
            GameObject icon = Instantiate(Resources.Load("Prefabs/GUI/Battle/RaiderXP")) as GameObject;
            icon.transform.parent = RaiderXPGrid.transform;
            icon.name = "Raider" + i;
            icon.transform.localPosition = new Vector3(0, 0, 0);             // must zero the position!!!!!!!!!!
            icon.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            AddXpUI ss = icon.GetComponent<AddXpUI>();
            if (ss != null)
            {
                ss.SetRaider(oldTankRole.astRaiderList[i].iXp, oldTankRole.astRaiderList[i].nLevel, newTankRole.astRaiderList[i]);
                RaiderXPUIList.Add(ss);               
            }
        }
        // Lays out the grid once, after all rows have been added.
        RaiderXPGrid.Reposition();

        InitResultStateSeq();
    }

    /// <summary>
    /// Only the first loot info is used. An empty list closes the dialog at once.
    /// </summary>
    public virtual void SetLootResult(CSLootNotifyS result)
    {
        if (result.astLootInfos.Length == 0)
        {
            QuitThisDlg();
            return;
        }
          
        Debug.Log("LootOneByOne.cs: Set LootResult");
        lootMoney = 0;
        LootItems.Clear();
        CSLootInfoS info = result.astLootInfos[0];

        for (int i = 0; i < info.bLootNum; ++i)
        {
            // If several entries carry resource ID 1, the count of the last one is kept.
            if (info.astLootItems[i].iResID == 1)
            {
                lootMoney = info.astLootItems[i].wNum;
            }
            else
            {
                LootItems.Add(info.astLootItems[i]);
            }
        }
        // Game scores are turned into items of type LOOT_ITEM_TYPE_SCORE, with the score type as
        // resource ID and the value cast to ushort, so values above 65535 are truncated.
        for (int i = 0; i < info.bScoreNum; ++i)
        {
            CSItemID nextScore = new CSItemID();
            nextScore.bType = (byte)CItemSystem.LOOT_ITEM_TYPE_SCORE;
            nextScore.iResID = info.astGameScore[i].bType;
            nextScore.wNum = (ushort)info.astGameScore[i].iValue;

            LootItems.Add(nextScore);
        }

        InitResultStateSeq();


        // After a victory, OnEnable has already scheduled the first panel.
        if (!bVictory)
        {
            Invoke("ShowFirstPanel", 0.5f);
        }
    }

    /// <summary>
    /// Writes each animator's step into its AnimationMessager.Type, which WinEffectEnd uses with
    /// GetIdxByState to find the queue entry an event belongs to.
    /// </summary>
    private void SetAnimatorFlag()
    {
        AnimationMessager am = null;

        if (VictoryAnim != null)
        {
            am = VictoryAnim.gameObject == null ? null : VictoryAnim.gameObject.GetComponent<AnimationMessager>();
            if (am != null)
            {
                am.Type = (int)ResultState.State_Victory;
            }               
        }

        if (CommanderXPAnim != null)
        {
            am = CommanderXPAnim.gameObject == null ? null : CommanderXPAnim.gameObject.GetComponent<AnimationMessager>();
            if (am != null)
            {
                am.Type = (int)ResultState.State_CommanderXP;
            }
        }

        if (CommanderLevelAnim != null)
        {
            am = CommanderLevelAnim.gameObject == null ? null : CommanderLevelAnim.gameObject.GetComponent<AnimationMessager>();
            if (am != null)
            {
                am.Type = (int)ResultState.State_CommanderLevelUp;
            }
        }

        if (TankRaiderXPAnim != null)
        {
            am = TankRaiderXPAnim.gameObject == null ? null : TankRaiderXPAnim.gameObject.GetComponent<AnimationMessager>();
            if (am != null)
            {
                am.Type = (int)ResultState.State_TankXP;
            }
        }
    }

    /// <summary>
    /// Rebuilds the whole queue from the current flags, so the setters may be called in any order.
    /// Each later call replaces the previous queue, keeping the animation flags of steps already present.
    /// </summary>
    private void InitResultStateSeq()
    {
        List<ResultFlow> oldFlow = new List<ResultFlow>(resultFlow);
        resultFlow.Clear();

        // The queue order is fixed: victory, commander XP, level-up, tank XP, money, item. For
        // example, a victory with XP gained, no level-up and only items gives [Victory,
        // CommanderXP, Item].
        if (bVictory)
        {
            ResultFlow rf = new ResultFlow(ResultState.State_Victory, VictoryUI, VictoryAnim);
            resultFlow.Add(rf);
        }
        if (bCommanderXpInc)
        {
            // When a level-up follows, the XP step advances by itself once its in-stage ends.
            ResultFlow rf = new ResultFlow(ResultState.State_CommanderXP, CommanderAddXPUI, CommanderXPAnim, false, false, CommanderXPUI.IsLevelUp);
            resultFlow.Add(rf);
        }
        if (bCommanderXpInc && CommanderXPUI.IsLevelUp)
        {
            ResultFlow rf = new ResultFlow(ResultState.State_CommanderLevelUp, CommanderLevelUpUI, CommanderLevelAnim);
            resultFlow.Add(rf);
        }
        if (bTankXpInc)
        {
            ResultFlow rf = new ResultFlow(ResultState.State_TankXP, TankRaiderXPUI, TankRaiderXPAnim);
            resultFlow.Add(rf);
        }
        // Money and item steps share LootItemPanel and have no animator, so PlayAnimStage2 does
        // nothing for them.
        if (lootMoney > 0 || LootItems.Count > 0)
        {
            if (lootMoney > 0)
            {
                ResultFlow rf = new ResultFlow(ResultState.State_Money, LootItemPanel, null);
                resultFlow.Add(rf);
            }
            if (LootItems.Count > 0)
            {
                ResultFlow rf = new ResultFlow(ResultState.State_Item, LootItemPanel, null);
                resultFlow.Add(rf);
            }
        }

        foreach (ResultFlow flow in resultFlow)
        {
            ResultFlow old = oldFlow.Find(o => o.state == flow.state);
            if (old != null)
            {
                flow.animStageInEnd = old.animStageInEnd;
                flow.animStageOutEnd = old.animStageOutEnd;
            }
        }
    }

    /// <summary>
    /// Shows step 0 only; loot steps go straight to filling the loot panel.
    /// </summary>
    public void ShowFirstPanel()
    {
        if (resultFlow.Count > 0)
        {
            if (resultFlow[0].state == ResultState.State_Money || resultFlow[0].state == ResultState.State_Item)
            {
                EnterLootPanel();
            }
            else
            {
                if (resultFlow[0].state == ResultState.State_CommanderXP)
                {
                    // The commander XP panel is shown only when its parent object is active as
                    // well.
                    resultFlow[0].panelGo.transform.parent.gameObject.SetActive(true);
                }

                resultFlow[0].panelGo.SetActive(true);

                // show fort winning effect 
                if (resultFlow[0].state == ResultState.State_Victory)
                {
                    // In fort mode the victory animator also gets the FortVictory trigger.
                    if (PointsSystem.instance.IsFortMode())
                    {
                        resultFlow[_iCurFlowIdx].anim.SetTrigger("FortVictory");
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// Called by animation events; param.type is the ResultState value set in SetAnimatorFlag, and
    /// events for steps not in the queue are ignored.
    /// </summary>
    public virtual void WinEffectEnd(AnimationMessager.SkillAnimationParams param)
    {
        Debug.Log("anim finished, param: " + param.type + ", " + param.step);
        int iIdx = GetIdxByState((ResultState)param.type);
        if (iIdx < 0 || iIdx >= resultFlow.Count)
        {
            return;
        }

        if (param.step == 0)
        {
            resultFlow[iIdx].animStageInEnd = true;
            if (resultFlow[iIdx].autoPlayNext)
            {
                // Auto-advancing steps simulate a click one second after their in-stage ends.
                Invoke("OnClickPanel", 1.0f);
            }
        }

        if (param.step == 1)
        {
            resultFlow[iIdx].animStageOutEnd = true;

            // After the out-stage, this panel is hidden and the next one shown; a next loot step
            // is filled at once. The last step has no successor, so nothing is swapped.
            if (iIdx + 1 < resultFlow.Count)
            {
                resultFlow[iIdx].panelGo.SetActive(false);
                resultFlow[iIdx + 1].panelGo.SetActive(true);

                ResultState nextState = resultFlow[iIdx + 1].state;
                if (nextState == ResultState.State_CommanderXP)
                {
                    resultFlow[iIdx + 1].panelGo.transform.parent.gameObject.SetActive(true);
                }

                if (nextState == ResultState.State_Money || nextState == ResultState.State_Item)
                {
                    EnterLootPanel();
                }
            }
        }
    }
    
    /// <summary>
    /// Bound to the panel click. Past the end of the queue it closes the dialog.
    /// </summary>
    public virtual void OnClickPanel()    //Click
    {
        if (_iCurFlowIdx >= resultFlow.Count)
        {
            QuitThisDlg();
            return;
        }

        ResultState ss = resultFlow[_iCurFlowIdx].state;
        // On loot steps every click shows the next entry, with no animation gate.
        if (ss == ResultState.State_Money || ss == ResultState.State_Item)
        {
            EnterLootPanel();
            return;
        }

        // Clicks during the in-stage animation are ignored.
        if (!CurAnimStage1Finished())
        {
            return;
        }

        GotoNextResultState();
    }

    private int GetIdxByState(ResultState state)
    {
        for (int i = 0; i < resultFlow.Count; ++i)
        {
            if (resultFlow[i].state == state)
            {
                return i;
            }
        }
        return -1;
    }

    private bool CurAnimStage1Finished()
    {
        if (_iCurFlowIdx < 0 || _iCurFlowIdx >= resultFlow.Count)
        {
            return false;
        }
        return resultFlow[_iCurFlowIdx].animStageInEnd;
    }

    /// <summary>
    /// On the last step a click closes the dialog instead of playing the out animation.
    /// </summary>
    private void GotoNextResultState()
    {
        if (_iCurFlowIdx >= resultFlow.Count)
        {
            QuitThisDlg();
            return;
        }

        ResultState curState = resultFlow[_iCurFlowIdx].state;
        if (_iCurFlowIdx == resultFlow.Count - 1 && curState != ResultState.State_Item)
        {
            QuitThisDlg();
            return;
        }
        
        // The index moves on right after the out trigger; the panel swap waits for the step-1
        // event in WinEffectEnd.
        PlayAnimStage2();
        _iCurFlowIdx++;
    }

    private void PlayAnimStage2()
    {
        // Loot steps have a null animator, so they never get the trigger.
        if (_iCurFlowIdx < 0 || _iCurFlowIdx >= resultFlow.Count || resultFlow[_iCurFlowIdx].anim == null)
        {
            return;
        }

        resultFlow[_iCurFlowIdx].anim.SetTrigger("next");
        Debug.Log("Play next anim, state idx: " + _iCurFlowIdx);
    }
    
    /// <summary>
    /// Hides every queued panel and shows LootItemPanel with one entry: the money amount, or the
    /// next shown item. Out-of-range state closes the dialog.
    /// </summary>
    private void EnterLootPanel()
    {
        if (_iCurFlowIdx < 0 || _iCurFlowIdx >= resultFlow.Count)
        {
            QuitThisDlg();
            return;
        }

        Debug.LogWarning("Active LootItem ");
        foreach (var rf in resultFlow)
        {
            rf.panelGo.SetActive(false);
        }

        LootItemPanel.SetActive(true);
        
        ResultState curResultState = resultFlow[_iCurFlowIdx].state;

        ItemDB showItem = new ItemDB();
        string show_name = string.Empty;
        if (curResultState == ResultState.State_Money)
        {
            showItem.iID = 1;
            showItem.wNum = 1;
            show_name = "获得金钱： " + lootMoney;
            // The money step is shown once; the next click reaches the item step, or closes the
            // dialog when there are no items.
            _iCurFlowIdx++;

            AudioManager.instance.PlayEffectSoundByType(ClipType.AWARDLOOT, false, 0);
            AudioManager.instance.PlayEffectSoundByType(ClipType.GETCOIN, false, 0);
        }
        else if (curResultState == ResultState.State_Item)
        {
            // Entries with resource ID 5 are skipped. For [ID 5, ID 2, ID 30], the first call
            // shows index 1 with the diamond sound, the second shows index 2 and the third closes
            // the dialog. The item step never advances _iCurFlowIdx, so it stays current until the
            // items run out.
            while (true)
            {
                if (iCurItemIdx < 0 || iCurItemIdx >= LootItems.Count)
                {
                    QuitThisDlg();
                    return;
                }
 
                if (LootItems[iCurItemIdx].iResID == 5)
                {// 跳过该物品显示
                    ++iCurItemIdx;
                    continue;
                }
                
                if (LootItems[iCurItemIdx].iResID == 2)
                {
                    AudioManager.instance.PlayEffectSoundByType(ClipType.GETDIAMOND, false, 0);
                }

                AudioManager.instance.PlayEffectSoundByType(ClipType.AWARDLOOT, false, 0);

                showItem.chItemType = (sbyte)LootItems[iCurItemIdx].bType;
                showItem.iID = LootItems[iCurItemIdx].iResID;
                showItem.wNum = LootItems[iCurItemIdx].wNum;

                if (showItem.chItemType == CItemSystem.LOOT_ITEM_TYPE_SCORE)
                {
                    show_name = CItemSystem.instance.GetScoreNameByID(showItem.iID);
                }
                else
                {
                    show_name = CItemSystem.instance.GetItemNameByID(showItem.iID);
                }

                // Every shown entry is also passed to the tank role system.
                CTankRoleSystem.instance.HandleWholeCard(LootItems[iCurItemIdx]);
                iCurItemIdx++;
                break;
            }
        }

        lootItemCell.gameObject.SetActive(true);
        lootItemCell.Data = showItem;
        lootItemName.text = show_name;

        if (ItemEffect != null)
        {
            // Rewinds the effect so it replays from the start for each entry.
            ItemEffect.Simulate(0);
            ItemEffect.Play();
        }
    }

    /// <summary>
    /// Every path that ends the sequence deactivates the object through this method; subclasses may
    /// override it.
    /// </summary>
    protected virtual void QuitThisDlg()
    {
        gameObject.SetActive(false);
    }
}
