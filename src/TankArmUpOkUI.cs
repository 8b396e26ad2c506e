/*
 * Success view after a rank-up. It shows the arm's current record next to a rebuilt record one
 * rank lower, and compares the attributes of the two. Awake sets the static instance and OnDestroy
 * clears it.
 */
using UnityEngine;

public class TankArmUpOkUI : MonoBehaviour
{
    public static TankArmUpOkUI instance;

    public GameObject OldItem;
    public GameObject NewItem;
    public Transform AttrPart;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy() 
    {
        instance = null;
    }

    // 更新装备进阶成功面板
    public void UpdateUI(int iArmID)
    {
        CTankArmSystem tankArmSys = CGameRoot.GetGameSystem<CTankArmSystem>();
        if(tankArmSys == null)
        {
            return;
        }

        cs.TankArmDB armDB = tankArmSys.GetTankArmDB(iArmID);
        if(armDB == null)
        {
            return;
        }

        // Only the ID and a rank lowered by one are copied. For example, rank 4 gives an old rank
        // of 3; every other field keeps the default of a new TankArmDB.
        cs.TankArmDB oldArmDB = new cs.TankArmDB();
        oldArmDB.iID = armDB.iID;
        oldArmDB.chRank = (sbyte)(armDB.chRank - 1);

        // new arm slot
        if(NewItem != null)
        {
            tankArmSys.SetArmSlotItem(NewItem, armDB);
        }
        // old arm slot
        if(OldItem != null)
        {
            tankArmSys.SetArmSlotItem(OldItem, oldArmDB);
        }

        // 获得属性值
        int[] newAttrs, oldAttrs;
        // Both records go through the same attribute calculation, and the attribute list is then
        // given the old values first and the new ones second.
        tankArmSys.GetTankArmAttrValue(armDB, out newAttrs);
        tankArmSys.GetTankArmAttrValue(oldArmDB, out oldAttrs);

        // attr part
        UIAttrListEx attrListEx = AttrPart.GetComponent<UIAttrListEx>();
        if(attrListEx != null)
        {
            attrListEx.UpdateAttrListUI(oldAttrs, newAttrs);
        }
    }

    // click
    public void OnClickUpOKUI()
    {
        // 关闭进阶成功界面
        GUIControl.instance.ShowGUI(GUIState.ARMUPOK, false);
    }
}
