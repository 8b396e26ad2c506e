/*
 * Tank icon on the arm upgrade screen. It shows an upgrade mark when CTankRoleSystem reports that
 * the tank can rank up, and on click opens the tank role screen for this tank.
 */
using UnityEngine;

public class ArmUpgradeTankItem : SimpleTankIconItem
{
    public GameObject UpgradeMark;

    // 继承类绘制Item
    protected override void DrawItem()
    {
        if(UpgradeMark != null)
        {
            // 设置升级标志
            bool bTankCanRankUp = CTankRoleSystem.instance.CanTankRankUp(m_iTankID);
            UpgradeMark.SetActive(bTankCanRankUp);
        }
    }

    // 点击切换到坦克进阶界面
    void OnClick()
    {
        // The tank role screen is shown first, and TankRoleMainUI.instance is checked before it is
        // refreshed with this tank ID.
        GUIControl.instance.ShowGUI(GUIState.TANKROLE, true);

        if (TankRoleMainUI.instance)
        {
            TankRoleMainUI.instance.UpdateUI(m_iTankID);
        }
    }
}
