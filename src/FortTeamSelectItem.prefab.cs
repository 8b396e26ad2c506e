/*
 * One row of the lineup editor's full tank list. UpdateTeamItemInfo is called by the panel's grid
 * with a tank index, fills the name, rank frame, fight power, icon and attributes, and then calls
 * UpdateSelectState. That method marks the tank destroyed, already deployed or selectable.
 * Clicking a selectable row appends its ID to CFortSystem.m_FightTankList, up to six entries, and
 * asks FortTeamConfigPanel to redraw.
 */
using System.Collections.Generic;
using UnityEngine;
using cs;

/// <summary>
/// 战车要塞坦克选择Item
/// </summary>
public class FortTeamSelectItem : MonoBehaviour
{
    private const int TANK_FORTSTATUS_DIE = 2;
    private const int FORT_TANK_NUM = 6;

    //名称
    public UILabel NameLab;

    //名称边框
    public UISprite NameFrame;

    //战斗力
    public UILabel FightPowerLab;

    //出战标签
    public GameObject FightStatusGo;

    //已阵亡标签
    public GameObject DeadStatusGo;

    //图标
    public SimpleTankIconItem TankIcon;

    //属性列表
    public Transform AttrsTrans;


    //坦克数据
    TankRoleDB m_RoleDB;
    //是否可以选择
    bool m_CanSelect;

    //更新TeamItem信息
    public void UpdateTeamItemInfo(int iIndex)
    {
        CTankRoleSystem TankSys = CGameRoot.GetGameSystem<CTankRoleSystem>();
        if (TankSys == null)
            return;

        //坦克基础数据
        TankRoleDB roleDB = TankSys.GetTankRoleInfoByIndex(iIndex);
        // On failure the previous m_RoleDB and displayed values remain.
        if (roleDB == null)
            return;

        m_RoleDB = roleDB;

        //坦克名字
        if (NameLab != null)
        {
            NameLab.text = CTankRoleSystem.GetColorTankNameByID(roleDB.iID, roleDB.chRank);
        }

        if (NameFrame != null)
        {
            NameFrame.spriteName = CItemSystem.GetRankSpriteName(roleDB.chRank);
        }

        //额外属性(总的战力)
        if (FightPowerLab != null)
        {
            int totalFightPower = TankSys.GetTotalFightPower(roleDB.iID);
            FightPowerLab.text = totalFightPower.ToString();
        }
        
        //坦克图标
        if (TankIcon != null)
        {
            TankIcon.UpdateItem(roleDB.iID, (int)roleDB.nLevel, (int)roleDB.chRank, (int)roleDB.chStar);
        }

        //坦克属性
        int[] AttrsVals;
        CTankRoleSystem.instance.GetTotalAttrs(roleDB.iID,out AttrsVals);
        UIAttrList AttrList = AttrsTrans.GetComponent<UIAttrList>();
        if(AttrList != null)
        {
            AttrList.UpdateAttrListUI(AttrsVals);
        }

        //更新选中状态
        UpdateSelectState();
    }

    //更新选择状态
    public void UpdateSelectState()
    {
        // If either tag object is unassigned, m_CanSelect keeps its previous value.
        if (FightStatusGo == null || DeadStatusGo == null)
            return;

        FightStatusGo.SetActive(false);
        DeadStatusGo.SetActive(false);
        m_CanSelect = false;

        // Destroyed takes priority, so a destroyed tank in the lineup shows only the dead tag.
        if (m_RoleDB.bFortStatus == TANK_FORTSTATUS_DIE)
        {
            //坦克被摧毁了
            DeadStatusGo.SetActive(true);
        }
        else if (CFortSystem.instance.IsFortTankFight(m_RoleDB.iID))
        {
            //坦克已经出战了
            FightStatusGo.SetActive(true);
        }
        else
        {
            //坦克可选择出战
            m_CanSelect = true;
        }
    }

    //点击坦克
    void OnClick()
    {
        //出战状态或阵亡状态不允许选择
        if (!m_CanSelect)
            return;

        //添加出战阵容
        List<int> FightList = CFortSystem.instance.m_FightTankList;
        if (FightList == null)
            return;

        //出战阵容已满
        if (FightList.Count >= FORT_TANK_NUM)
        {
            SysNotice.instance.AddNotice("当前出战坦克已满");
            return;
        }

        //加入出战阵容
        FightList.Add(m_RoleDB.iID);
        // Updates this row's tags at once; UpdateUI then redraws both panel grids.
        UpdateSelectState();

        //刷新编队界面
        if (FortTeamConfigPanel.instance)
        {
            FortTeamConfigPanel.instance.UpdateUI();
        }
    }

}
