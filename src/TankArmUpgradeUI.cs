/*
 * Main arm upgrade screen. UpdateArmsInfo needs the tank and arm that UpdateSelectArmInfo stores,
 * so UpdateUI runs them in that order. UpdateSelectArmInfo resolves the owning tank, stores
 * CurOptArmID for ArmRankUpPanel, and shows the arm slot, current versus next attributes with
 * fight power, and the tank icon. It also picks the level-up or rank-up tab. UpdateArmsInfo fills
 * every arm slot of that tank and moves the selection effect. The left and right arrows cycle
 * through the tank list and keep the same arm position. The level-up, rank-up and back-button
 * messages are handled through Messenger listeners.
 */
using UnityEngine;
using System.Collections.Generic;

// tank arm upgrade 界面
public class TankArmUpgradeUI : MonoBehaviour 
{
    public static TankArmUpgradeUI instance;

    public UIArmItemSlot SelectArm;
    public UIAttrListEx AttrList;
    public ArmUpgradeTankItem SelectTank;
    public UIArmItemSlot[] TankArms;
    public GameObject SelectEff;
    public UIToggle LevelUpTab;
    public UIToggle RankUpTab;
    public ArmLevelUpPanel LevelUpPanel;
    public ArmRankUpPanel RankUpPanel;
    // 合成UI界面
    public GameObject ComposePanel;
    public GameObject LeftArrow;
    public GameObject RightArrow;
    public Animator LevelUpAnim;

    /// <summary>
    /// Owning tank of the selected arm, set from the arm's resource record.
    /// </summary>
    private int m_iTankID;
    private cs.TankArmDB m_ArmDB;     // arm database
    /// <summary>
    /// Index into CTankRoleSystem's tank list, used by the arrows to wrap around.
    /// </summary>
    private int m_SelectTankIdx;      // 当前选择的tank index
    /// <summary>
    /// 1-based position from the resource iPostionID; it picks TankArms[pos - 1] and the same slot
    /// on other tanks.
    /// </summary>
    private int m_SelectArmPos;       // 当前选择的arm position
    /// <summary>
    /// Stores the toggle's groupStop of the last tab switch: 0 is level-up and 1 is rank-up.
    /// </summary>
    private int m_CurSelTab;          // 当前选择的tab

    private ResCtrlSystem m_ResSystem;
    private CTankArmSystem m_TankArmSystem;

    void Awake()
    {
        instance = this;

        // Cached here and used by UpdateSelectArmInfo and OnSelectArm.
        m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        m_TankArmSystem = CGameRoot.GetGameSystem<CTankArmSystem>();
    }

    void Start()
    {
        // add listener
        Messenger.AddListener<int>("TankArmLevelUp", OnArmLevelUp);
        Messenger.AddListener<int>("TankArmRankUp", OnArmRankUp);

        Messenger.AddListener<int>("OnMainBackBtnClick", OnMainBackBtnClick);
    }

    void OnEnable()
    {
        // Each time the screen is enabled, the compose view is hidden so the screen opens on the
        // level or rank view.
        OnResetUI();
    }

    void OnDisable()
    {
        StopPlayingEffect();
    }

    // 重置界面
    public void OnResetUI()
    {
        if(ComposePanel != null)
        {
            ComposePanel.SetActive(false);
        }
    }

    // 更新select arm，attribute display ，all arm position
    public void UpdateUI(int iArmID)
    {
        // Order matters: UpdateSelectArmInfo sets m_iTankID and m_ArmDB, which UpdateArmsInfo
        // reads.
        UpdateSelectArmInfo(iArmID);
        UpdateArmsInfo();
    }

    // 显示引导
    public void ShowOptionalGuide()
    {
        // 满足坦克装备进阶的条件
        if(m_ArmDB != null && m_ArmDB.chLevel >= 10)
        {
            // Asks up the hierarchy for the optional tank-role guide once the selected arm's level
            // is at least 10; no receiver is required.
            SendMessageUpwards("OnShowOptionalGuide", GuideSystem.TASK_TYPE.TankRole, SendMessageOptions.DontRequireReceiver);
        }
    }

    // 显示装备信息select arm，attribute display
    void UpdateSelectArmInfo(int iArmID)
    {
        conf.ResTankArmItem armItem = m_ResSystem.resTankArmItem.GetRecord(iArmID);
        if(armItem == null)
        {
            return;
        }

        // The tank ID is stored before the arm record is checked, so a missing record leaves the
        // new tank with a null m_ArmDB.
        m_iTankID = armItem.iTankRoleID;
        m_ArmDB = m_TankArmSystem.GetTankArmDB(iArmID);
        if(m_ArmDB == null)
        {
            return;
        }
        m_SelectTankIdx = CTankRoleSystem.instance.GetTankRoleListIndex(m_iTankID);
        // Set before SetUpgradeTabState below, because RankUpPanel.UpdateUI reads the arm ID from
        // here.
        CTankArmSystem.instance.CurOptArmID = iArmID;

        // select arm
        if(SelectArm != null)
        {
            SelectArm.SetArmItem(m_ArmDB);
        }

        // attribute display
        if(AttrList != null)
        {
            // 本阶属性
            int[] curAttrs;
            m_TankArmSystem.GetTankArmAttrValue(iArmID, out curAttrs, (int)m_ArmDB.chLevel, (int)m_ArmDB.chRank);
            // 下阶属性
            int rank = (m_TankArmSystem.CanArmRankUp(m_ArmDB))? (m_ArmDB.chRank + 1) : m_ArmDB.chRank;
            // The next level is always +1, and the rank goes up only if a rank-up is possible. For
            // example, level 10 rank 2 that can rank up compares (10, 2) with (11, 3).
            int[] nextAttrs;
            m_TankArmSystem.GetTankArmAttrValue(iArmID, out nextAttrs, m_ArmDB.chLevel + 1, rank);

            AttrList.UpdateAttrListUI(curAttrs, nextAttrs);
            // Fight power is shown only when both attribute arrays exist.
            if (curAttrs != null && nextAttrs != null)
            {
                int curFightPower = CPlayerSystem.instance.CalcFightPower(curAttrs);
                int nextFightPower = CPlayerSystem.instance.CalcFightPower(nextAttrs);
                AttrList.UpdateFightPowerUI(curFightPower, nextFightPower);
            }

            AttrList.UpdateLevel((int)m_ArmDB.chLevel, m_ArmDB.chLevel + 1);
        }

        // tank for arm
        if(SelectTank != null)
        {
            cs.TankRoleDB roleDB = CTankRoleSystem.instance.GetTankRoleInfoByID(m_iTankID);
            if(roleDB != null)
            {
                SelectTank.UpdateItem(roleDB.iID, roleDB.nLevel, roleDB.chRank, roleDB.chStar);
            }
        }

        // 设置装备升阶panel
        SetUpgradeTabState();

        // arrow state
        UpdateArrowState();
    }

    // 更新Arm position table
    void UpdateArmsInfo()
    {
        // Refreshes every arm slot of the owning tank, then highlights the current arm.
        cs.TankRoleDB roleDB = CTankRoleSystem.instance.GetTankRoleInfoByID(m_iTankID);
        if(roleDB == null)
        {
            return;
        }
        // Slot i shows astArm[i], so slot order follows the tank's arm order and matches the
        // 1-based position used by OnSelectArm.
        for (int i = 0; i < roleDB.astArm.Length; i++)
        {
            TankArms[i].SetArmItem(roleDB.astArm[i]);
        }

        // 显示当前选择的arm
        OnSelectArm(m_ArmDB.iID);
    }

    void OnSelectArm(int iArmID)
    {
        conf.ResTankArmItem armItem = m_ResSystem.resTankArmItem.GetRecord(iArmID);
        if(armItem == null)
        {
            return;
        }

        if(TankArms == null)
        {
            return;
        }

        m_SelectArmPos = armItem.iPostionID;
        // Position must be within 1..TankArms.Length. For example, position 3 selects TankArms[2].
        if (m_SelectArmPos <= 0 || m_SelectArmPos > TankArms.Length)
        {
            return;
        }

        UIArmItemSlot armItemSlot = TankArms[m_SelectArmPos - 1];
        if(armItemSlot == null)
        {
            return;
        }

        // show select arm
        GameObject go = armItemSlot.gameObject;
        if (go != null)
        {
            ShowSelectEffect(go);
        }
    }

    // 显示选择的Arm光圈
    public void ShowSelectEffect(GameObject go)
    {
        if(SelectEff != null)
        {
            SelectEff.SetActive(true);
            // The effect is moved to the slot's world position rather than reparented.
            SelectEff.transform.position = go.transform.position;
        }
    }

    // 点击Arm Item
    public void OnClickArmItem(GameObject go)
    {
        UIArmItemSlot armSlot = go.GetComponent<UIArmItemSlot>();
        if(armSlot == null)
        {
            return;
        }

        // 点击的canceled
        int iClickArmID = armSlot.mArmID;
        // Clicking the arm that is already selected does nothing.
        if(iClickArmID == m_ArmDB.iID)
        {
            return;
        }

        // 重新显示arm信息
        UpdateSelectArmInfo(iClickArmID);
        // UpdateSelectArmInfo does not move the highlight, so OnSelectArm is called after it.
        OnSelectArm(iClickArmID);
    }

    // 点击tab
    public void OnSwitchUpgradeTab()
    {
        // UIToggle.current is the toggle firing this event. Off events are ignored, and groupStop
        // is used as the tab index.
        UIToggle tab = UIToggle.current;
        if(tab == null || !tab.value)
        {
            return;
        }

        // Reselecting the same tab does not rebuild its panel.
        if(m_CurSelTab == tab.groupStop)
        {
            return;
        }

        // 不同界面切换
        m_CurSelTab = tab.groupStop;
        if(m_CurSelTab == 0)
        {
            LevelUpPanel.UpdateUI();
        }
        else if(m_CurSelTab == 1)
        {
            RankUpPanel.UpdateUI();
        }
    }

    // 升级(等级、阶级)按键状态
    void SetUpgradeTabState()
    {
        // 满足进阶
        bool bCanRankUp = CTankArmSystem.instance.CanArmRankUp(m_ArmDB);
        // The rank-up tab is preferred whenever the arm can rank up; otherwise level-up is shown.
        if(bCanRankUp)
        {
            RankUpTab.value = true;
            RankUpPanel.UpdateUI();
        }
        else
        {
            LevelUpTab.value = true;
            LevelUpPanel.UpdateUI();
        }
    }

    // 左右按键状态
    void UpdateArrowState()
    {
        List<cs.TankRoleDB> roleDBList = CTankRoleSystem.instance.GetTankRoleDBList();
        if(roleDBList == null)
        {
            return;
        }

        // 坦克小于等于1：不显示left&right按键
        // 坦克大于1：显示left&right按键
        bool bDisplayArrow = roleDBList.Count > 1;
        // Both arrows are disabled, not hidden, when there is at most one tank.
        if(LeftArrow != null && RightArrow != null)
        {
            LeftArrow.GetComponent<UIButton>().isEnabled = bDisplayArrow;
            RightArrow.GetComponent<UIButton>().isEnabled = bDisplayArrow;
        }
    }

    // 点击左按键
    public void OnClickLeftBtn()
    {
        List<cs.TankRoleDB> roleDBList = CTankRoleSystem.instance.GetTankRoleDBList();
        if(roleDBList == null)
        {
            return;
        }

        // Wraps to the last tank. For example, with 3 tanks, index 0 becomes 2.
        if(m_SelectTankIdx <= 0)
        {
            // 回到最后1个
            m_SelectTankIdx = roleDBList.Count - 1;
        }
        else
        {
            m_SelectTankIdx--;
        }

        // 选择的装备
        cs.TankArmDB[] armDBs = roleDBList[m_SelectTankIdx].astArm;
        // If the new tank has fewer arms than the saved position, the view is not updated.
        if(m_SelectArmPos > armDBs.Length)
        {
            return;
        }
        // Picks the arm at the same position on the new tank and rebuilds the whole screen for it.
        int armId = armDBs[m_SelectArmPos - 1].iID;

        // update
        UpdateUI(armId);
    }

    // 点击右按键
    public void OnClickRightBtn()
    {
        List<cs.TankRoleDB> roleDBList = CTankRoleSystem.instance.GetTankRoleDBList();
        if(roleDBList == null)
        {
            return;
        }

        // Wraps to the first tank. For example, with 3 tanks, index 2 becomes 0.
        if(m_SelectTankIdx >= roleDBList.Count - 1)
        {
            // 回到第1个
            m_SelectTankIdx = 0;
        }
        else
        {
            m_SelectTankIdx++;
        }

        // 选择的装备
        cs.TankArmDB[] armDBs = roleDBList[m_SelectTankIdx].astArm;
        if(m_SelectArmPos > armDBs.Length)
        {
            return;
        }
        int armId = armDBs[m_SelectArmPos - 1].iID;

        // update
        UpdateUI(armId);
    }

    // 装备升级
    void OnArmLevelUp(int iArmID)
    {
        // The screen is refreshed first, then the level-up animation replays from its start.
        UpdateUI(iArmID);

        // 播放动画
        if(LevelUpAnim != null)
        {
            LevelUpAnim.Play("Play", 0, 0.0f);
        }
    }

    // 装备进阶
    void OnArmRankUp(int iArmID)
    {
        // A rank-up only refreshes the screen; no animation is played here.
        UpdateUI(iArmID);
    }

    // 停止播放动画
    void StopPlayingEffect()
    {
        if(LevelUpAnim != null)
        {
            // Called from OnDisable so the level-up animation does not carry on after the screen
            // closes.
            LevelUpAnim.StopPlayback();
        }
    }

    // 更新界面
    void OnMainBackBtnClick(int uiID)
    {
        // Closing the arm upgrade screen with the back button returns to the tank role screen.
        if(uiID == (int)GUIState.ARMUPGRADE)
        {
            GUIControl.instance.ShowGUI(GUIState.TANKROLE, true);
        }
    }
}
