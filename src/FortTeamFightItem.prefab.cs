/*
 * Lineup slot icon that blacks out the icon and rank sprite of a destroyed tank and forwards
 * clicks to whichever ancestor defines OnClickTankItem.
 */
using UnityEngine;
using cs;

/// <summary>
/// 战车要塞出战坦克Item
/// </summary>
public class FortTeamFightItem : SimpleTankIconItem
{
    private const int TANK_FORTSTATUS_DIE = 2;

    protected override void DrawItem()
    {
        TankRoleDB RoleDB = CTankRoleSystem.instance.GetTankRoleInfoByID(m_iTankID);
        if (RoleDB == null)
            return;

        bool bDie = (RoleDB.bFortStatus == TANK_FORTSTATUS_DIE);

        if (Icon != null)
        {
            // White is set explicitly so a slot redrawn for a live tank loses an earlier black
            // tint.
            Icon.color = bDie ? Color.black : Color.white;
        }

        if (RankSpr != null)
        {
            RankSpr.color = bDie ? Color.black : Color.white;
        }
    }


    void OnClick()
    {
        //通知FortTeamConfigPanel ，TankItem被点中
        SendMessageUpwards("OnClickTankItem", gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
