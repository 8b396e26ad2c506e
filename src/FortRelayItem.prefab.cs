/*
 * Drives the fort relay screen shown between fights, and the game stays paused while it is
 * visible. Awake shows one FightTanks slot per ID in CFortSystem.m_FightTankList and hides the
 * rest. OnEnable redraws each slot, shows the alive count and selects the first tank that is not
 * destroyed. Clicking a slot stores its ID in CFortSystem.m_iSelFightTankID and moves SelectEff
 * onto it. The continue and exit buttons both hide the panel, and hiding it unpauses the game
 * through OnDisable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using cs;

/// <summary>
/// 战车要塞中继界面
/// </summary>
public class FortRelayUI : MonoBehaviour
{
    /// <summary>
    /// bFortStatus value that marks a tank as destroyed in the fort; such tanks are never
    /// auto-selected and ignore clicks.
    /// </summary>
    private const int TANK_FORTSTATUS_DIE = 2;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    public static FortRelayUI instance;

    public UILabel LeftNumLab;
    public GameObject[] FightTanks;

    public GameObject SelectEff;
    
    private void Awake()
    {
        instance = this;

        // Slot visibility is set only here, once per instance; later OnEnable calls refresh slot
        // contents but do not show or hide slots.
        ShowFightTankItem();
    }
    
    private void OnDestroy()
    {
        instance = null;
    }

    private void OnEnable()
    {
        UpdateTankStatus();

        // Paired with the unpause in OnDisable; both buttons hide this gameObject, which triggers
        // it.
        GameManager.instance.PauseGame(true);
    }

    private void OnDisable()
    {
        GameManager.instance.PauseGame(false);
    }

    //显示出战坦克
    void ShowFightTankItem()
    {
        List<int> DataList = CFortSystem.instance.m_FightTankList;
        if (DataList == null)
            return;

        for(int i = 0;i < FightTanks.Length;i++)
        {
            // Example: 4 deployed tanks and 6 slots gives slots 0 to 3 shown and slots 4 and 5
            // hidden.
            bool Active = (i < DataList.Count);
            FightTanks[i].SetActive(Active);
        }
    }

    //更新所有出战坦克状态
    void UpdateTankStatus()
    {
        List<int> DataList = CFortSystem.instance.m_FightTankList;
        if (DataList == null)
            return;

        int SelectIndex = -1;
        // Bounded by both lengths so IDs beyond the number of slots are never indexed into
        // FightTanks.
        for (int i = 0; i < DataList.Count && i < FightTanks.Length; i++)
        {
            TankRoleDB ItemDB = CTankRoleSystem.instance.GetTankRoleInfoByID(DataList[i]);
            if (ItemDB == null) continue;

            // SelectIndex keeps only the first live tank; statuses [2, 0, 0] give index 1.
            if (ItemDB.bFortStatus != TANK_FORTSTATUS_DIE && SelectIndex == -1)
                SelectIndex = i;

            FortTeamFightItem TeamItem = FightTanks[i].GetComponent<FortTeamFightItem>();
            if (TeamItem != null)
            {
                TeamItem.UpdateItem(ItemDB.iID, (int)ItemDB.nLevel,(int)ItemDB.chRank,(int)ItemDB.chStar);
            }

        }

        //更新剩余坦克数量
        if (LeftNumLab != null)
        {
            int LeftNum = CFortSystem.instance.GetAliveFightTankNum();
            LeftNumLab.text = LeftNum.ToString();
        }

        //初始化选中第一辆可用的坦克
        if (SelectIndex >= 0)
        {
            int SelTankID = DataList[SelectIndex];
            CFortSystem.instance.m_iSelFightTankID = SelTankID;
            ShowSelectEffect(FightTanks[SelectIndex]);
        }
    }

    //显示选择效果
    public void ShowSelectEffect(GameObject go)
    {
        if(SelectEff != null)
        {
            SelectEff.SetActive(true);
            SelectEff.transform.position = go.transform.position; 
        }
    }

    //继续战斗
    public void OnClickContinueBtn()
    {
        PlayerTankCreate.instance.ReviveTank(0);
        gameObject.SetActive(false);
    }

    //退出战斗
    public void OnClickExitBtn()
    {
        GameManager.instance.GameOver(false);
        gameObject.SetActive(false);
    }

    //点击出战坦克
    public void OnClickTankItem(GameObject go)
    {
        // Reached through SendMessageUpwards from FortTeamFightItem.OnClick.
        FortTeamFightItem TeamFightItem = go.GetComponent<FortTeamFightItem>(); 
        if (TeamFightItem == null)
            return;

        int CurTankID = TeamFightItem.m_iTankID;
        TankRoleDB CurTankDB = CTankRoleSystem.instance.GetTankRoleInfoByID(CurTankID);
        if (CurTankDB == null || CurTankDB.bFortStatus == TANK_FORTSTATUS_DIE)
            return;

        //选中播放背景效果
        CFortSystem.instance.m_iSelFightTankID = CurTankID;
        ShowSelectEffect(go);

    }
}
