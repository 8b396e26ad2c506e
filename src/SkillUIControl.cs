/*
 * Drives the skill buttons of the battle UI. Awake hides the player's tank buttons, and Start
 * subscribes to the escort-creation message, publishes the static instance and fills the tank
 * buttons from a fixed list. When all escorts exist, their initial skills fill the escort buttons.
 * InitSkillBtn pairs each skill ID with the button at the same index and hands it to that button's
 * SkillBtn. ShowBuySkillDlg pauses the game and opens the purchase dialog for an item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using conf;

public class SkillUIControl : MonoBehaviour
{
    /// <summary>
    /// Set in Start, not Awake, so it is null for any caller that runs before this component's
    /// Start.
    /// </summary>
    public static SkillUIControl instance;

    public GameObject SkillBuyDlg;

    // -----> 自己坦克技能  -----------
    public GameObject[] m_SkillBtnsTank;
    // -----> 护送坦克技能 ------------
    public GameObject[] m_SkillBtnsEscort;

    ResCtrlSystem m_ResSystem;
    
    // Use this for initialization
    void Awake()
    {
        // -----> 先全部隐藏技能按钮 -----------
        foreach ( GameObject item in m_SkillBtnsTank ) 
        {
            // Unassigned or destroyed entries in the inspector array are skipped.
            if ( !item )
            {
                continue;
            }
            item.SetActive ( false );
        }

        // InitSkillBtn returns early without this, so Awake must have run before any skill list is
        // shown.
        m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
    }

    void Start()
    {
        // -----> 监听事件 --------
        Messenger.AddListener ( "OnAllEscrotCreate", OnAllEscortCreate );

        instance = this;
        // An entry of 0 shows a button only if the skill table has a record for ID 0.
        int[] SkillList = { 1, 0, 0 };
        OnSkillList(SkillList);
    }

    void OnAllEscortCreate() 
    {
        // -----> 显示护送坦克技能 ------------
        GameObject selfTank = PlayerTankCreate.instance.SelfTank;
        EscortCommander escortCommander = selfTank.GetComponent<EscortCommander> ();
        List<int> SkillList = new List<int>();
        if ( escortCommander != null )
        {
            // -----> 获取护送坦克对象 ------------
            GameObject[] escorts = escortCommander.GetEscortList ();
            if (escorts != null) 
            {
                foreach ( GameObject item in escorts )
                {
                    if ( item == null )
                    {
                        continue;
                    }

                    EscrotSkill skillComponent = item.GetComponent<EscrotSkill>();
                    if ( skillComponent == null )
                    {
                        continue;
                    }

                    // Escort skill IDs of zero or below are dropped.
                    int EscortInitSkill = skillComponent.GetEscortInitSkill();
                    if (EscortInitSkill > 0) 
                    {
                        SkillList.Add (EscortInitSkill);
                    }
                }
            }
        }
        // Even with no escorts the escort buttons are rebuilt, which hides them all.
        InitSkillBtn ( SkillList.ToArray (), ref m_SkillBtnsEscort, true );
    }

    // 技能列表
    public void OnSkillList(int[] SkillList)
    {
        InitSkillBtn(SkillList, ref m_SkillBtnsTank);
    }

    // 根据指定技能列表和技能按钮对象列表，初始化技能按钮内容
    void InitSkillBtn(int[] SkillList, ref GameObject[] buttons, bool isEscort = false)
    {
        if (m_ResSystem == null)
        {
            return;
        }

        // -----> 先隐藏全部按钮 --------
        foreach ( GameObject item in buttons )
        {
            if ( !item )
            {
                continue;
            }
            item.SetActive ( false );
        }

        // -----> 显示技能内容和功能    ----------
        int count = SkillList.Length;
        // Skills beyond the button count are ignored, e.g. 3 skills and 2 buttons show only the
        // first two.
        if (count > buttons.Length)
        {
            count = buttons.Length;
        }
        for (int i = 0; i < count; ++i)
        {
            ResSkill resSkill = m_ResSystem.resSkill.GetRecord(SkillList[i]);
            if (resSkill != null && buttons[i] != null)
            {
                buttons[i].SetActive(true);

                // 绑定按钮回调
                SkillBtn btnComponent = buttons [i].GetComponent<SkillBtn> ();
                if (!btnComponent)
                {
                    buttons [i].SetActive (false);
                    continue;
                }

                // Escort buttons ignore the display flags, while tank buttons stay visible only if
                // CheckSkillDisplay allows it.
                if ( !CheckSkillDisplay ( resSkill ) && !isEscort )
                {
                    buttons [i].SetActive (false);
                    continue;
                }

                btnComponent.OnInit (resSkill.iID, isEscort);
            }
        }
    }

    bool CheckSkillDisplay(ResSkill resSkill)
    {
        // In the endless tower either the endless or the normal flag is enough; elsewhere only the
        // normal flag counts.
        if(PointsSystem.instance.IsInEndlessTower() 
            && Convert.ToBoolean(resSkill.chIsDisplayEndless))
        {
            return true;
        }

        if(Convert.ToBoolean(resSkill.chIsDisplayNormal))
        {
            return true;
        }

        return false;
    }

    // 弹出购买道具对话框
    public void ShowBuySkillDlg(int itemid, SkillBtn button)
    {
        ResItem item = m_ResSystem.resItemBag.GetRecord(itemid);

        if (item == null)
        {
            Debug.Log("物品id" + itemid + "不存在");
            return; 
        }

        // 显示对话框
        if (SkillBuyDlg == null)
        {
            return; 
        }
        // The game is paused only once the item exists and a dialog is assigned.
        GameManager.instance.PauseGame(true);

        SkillBuyDlg.SetActive(true);

        // 将按钮ID传给购买道具对话框
        BuySingleItem buyItem = SkillBuyDlg.GetComponent<BuySingleItem>();
        if (buyItem != null)
        {
            buyItem.Init(itemid, true, button);      
        }
    }
}
