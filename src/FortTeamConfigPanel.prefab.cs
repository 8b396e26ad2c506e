/*
 * Lineup editor for the fort mode. TeamSelectGrid shows every owned tank through
 * FortTeamSelectItem, and TeamFightGrid shows the IDs in CFortSystem.m_FightTankList. That shared
 * list is edited in place: select items append to it and call UpdateUI, and clicking a fight item
 * here removes it. UpdateUI rebuilds both grids and sums the fight power of deployed tanks that
 * are not destroyed. The challenge button checks the lineup before SendFortTankConfigMsg sends it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using cs;

/// <summary>
/// 战车要塞编队界面
/// </summary>
public class FortTeamConfigPanel : MonoBehaviour
{
    private const int TANK_FORTSTATUS_DIE = 2;
    /// <summary>
    /// Maximum lineup size; FortTeamSelectItem uses the same value to cap additions.
    /// </summary>
    private const int FORT_TANK_NUM = 6;

    public static FortTeamConfigPanel instance;

    //战斗力
    public UILabel MyFightPowerLab;

    public UIGridEx TeamSelectGrid;
    public UIGridEx TeamFightGrid;

	void Awake()
	{
        instance = this;
	}

    void OnDestroy()
    {
        instance = null;
    }

    void OnEnable()
    {
        // Redrawn on every show so lineup changes made while hidden appear.
        UpdateUI();
    }

    //更新界面显示
    public void UpdateUI()
    {
        RefreshTeamSelectList();
        RefreshTeamFightList();

        //计算战斗属性
        int MyTeamPower = 0;
        List<int> DataList = CFortSystem.instance.m_FightTankList;
        for (int i = 0; i < DataList.Count; i++)
        {
            TankRoleDB ItemDB = CTankRoleSystem.instance.GetTankRoleInfoByID(DataList[i]);

            // Destroyed tanks stay in the lineup but add nothing; powers 1000, 800 (destroyed) and
            // 500 give 1500.
            if (ItemDB != null && ItemDB.bFortStatus != TANK_FORTSTATUS_DIE)
            {
                MyTeamPower += CTankRoleSystem.instance.GetTotalFightPower(DataList[i]);
            }
        }

        if (MyFightPowerLab != null)
            MyFightPowerLab.text = MyTeamPower.ToString();
    }

    //刷新选择坦克列表
    public void RefreshTeamSelectList()
    {
        List<TankRoleDB> DataList = CTankRoleSystem.instance.GetTankRoleDBList();
        if (DataList == null)
            return;

        if (TeamSelectGrid != null)
        {
            // The grid is given a cell count and a callback, and UpdateTeamSelectInfo passes each
            // cell's index on as the tank index.
            TeamSelectGrid.UpdateGridInfo(DataList.Count, UpdateTeamSelectInfo);
        }
    }

    //更新选择坦克item
    public void UpdateTeamSelectInfo(Transform tran, int index)
    {
        FortTeamSelectItem TeamItem = tran.GetComponent<FortTeamSelectItem>();
        if (TeamItem != null)
        {
            TeamItem.UpdateTeamItemInfo(index);
        }
    }

    //刷新出战坦克列表
    public void RefreshTeamFightList()
    {
        List<int> DataList = CFortSystem.instance.m_FightTankList;
        if (DataList == null)
            return;

        if (TeamFightGrid != null)
        {
            TeamFightGrid.UpdateGridInfo(DataList.Count, UpdateTeamFightInfo);
        }
    }

    //更新出战坦克items
    public void UpdateTeamFightInfo(Transform tran, int index)
    {
        List<int> DataList = CFortSystem.instance.m_FightTankList;
        if (DataList == null)
            return;

        // Index comes from TeamFightGrid, whose cell count was this list's Count, so it matches a
        // lineup position.
        int TankID = DataList[index];

        //获取坦克当前等级
        TankRoleDB TankDB = CTankRoleSystem.instance.GetTankRoleInfoByID(TankID);
        if (TankDB == null)
            return;

        FortTeamFightItem FightItem = tran.GetComponent<FortTeamFightItem>();
        if (FightItem != null)
        {
            FightItem.UpdateItem(TankDB.iID, (int)TankDB.nLevel, (int)TankDB.chRank, (int)TankDB.chStar);
        }

    }
    
    public void OnClickLeftBtn()
    {
    }
    public void OnClickRightBtn()
    {
    }

    //是否含有活着的，但没有出战的
    bool CheckHasAliveTankUnFight()
    {
        List<TankRoleDB> DataList = CTankRoleSystem.instance.GetTankRoleDBList();
        if (DataList == null)
        {
            return false;
        }

        for (int i = 0; i < DataList.Count; ++i)
        {
            TankRoleDB roleDB = CTankRoleSystem.instance.GetTankRoleInfoByIndex(i);
            if (roleDB != null)
            {
                // Returns true at the first tank that is neither in the lineup nor destroyed.
                if (!CFortSystem.instance.IsFortTankFight(roleDB.iID) && roleDB.bFortStatus != TANK_FORTSTATUS_DIE)
                {
                    return true;
                }
            }
        }

        return false;
    }

    //挑战
    public void OnClickNextBtn()
    {
        List<int> dataList = CFortSystem.instance.m_FightTankList;
        if (dataList == null)
            return;

        //出战人数为0，返回提示信息
        if (dataList.Count == 0)
        {
            SysNotice.instance.AddNotice("长官，请先配置坦克阵容！");
            return;
        }
        
        //没满六人，提示上阵
        if (dataList.Count < FORT_TANK_NUM && CheckHasAliveTankUnFight())
        {
            string sContent = string.Format("您的出战阵容未满{0}辆，确认要开始挑战吗？", FORT_TANK_NUM);
            // Confirming runs ConfirmChallenge, which repeats the all-destroyed check before
            // sending.
            MessageBox.ShowBox(string.Empty, sContent, ConfirmChallenge, MessageBoxType.CONFIRM_CANCEL_BOX,
                "挑战",
                "取消");

            return;
        }
        
        //阵容全灭
        if (CFortSystem.instance.GetAliveFightTankNum() == 0)
        {
            MessageBox.ShowBox(string.Empty, "请选择可战斗的坦克出战");
            return;
        }

        //直接挑战
        CFortSystem.instance.SendFortTankConfigMsg();
    }

    public void ConfirmChallenge(GameObject go)
    {
        //阵容全灭
        if (CFortSystem.instance.GetAliveFightTankNum() == 0)
        {
            MessageBox.ShowBox(string.Empty, "请选择可战斗的坦克出战");
            return;
        }

        CFortSystem.instance.SendFortTankConfigMsg();
    }

    //关闭修改阵容界面
    public void OnClose()
    {
        gameObject.SetActive(false);
    }

    //点击战斗队列中的
    public void OnClickTankItem(GameObject go)
    {
        FortTeamFightItem TeamFightItem = go.GetComponent<FortTeamFightItem>(); 
        if (TeamFightItem == null)
        {
            return; 
        }

        int CurTankID = TeamFightItem.m_iTankID;
        List<int> FightList = CFortSystem.instance.m_FightTankList;
        // Removes the first matching ID; select items only add tanks not already fighting, so each
        // ID appears once.
        for (int i = 0; i < FightList.Count; i++)
        {
            if (FightList[i] == CurTankID)
            {
                FightList.RemoveAt(i);
                break;
            }
        }

        //更新界面
        UpdateUI();
    }
}
