/*
 * Fills a loot card for one tank arm item. The item record supplies the name and description, and
 * the arm record supplies the position name. A TankArmDB built from the id and rank is passed to
 * CTankArmSystem to draw the slot.
 */
using UnityEngine;
using cs;

public class ArmCardLoot : MonoBehaviour {

    #region MONO_FUNCTION
    public UILabel nameLab;
    public UILabel descLab;
    public UILabel posLab;
    public GameObject armItem;

    public void RefreshContent(int iResID, int iRank, int iStar)
    {
        conf.ResItem item = ResCtrlSystem.instance.resItemBag.GetRecord(iResID);
        conf.ResTankArmItem resArmItem = ResCtrlSystem.instance.resTankArmItem.GetRecord(iResID);
        TankArmDB armItemData = new TankArmDB();
        armItemData.iID = iResID;
        armItemData.chRank = (sbyte)iRank;
       
        // Both records are looked up with the same id. If either table lacks it, no label is
        // touched, so the card keeps whatever it showed before.
        if (item == null || resArmItem == null || armItemData == null)
            return;

        if (nameLab != null)
        {
            nameLab.text = Common.UTF8ByteToString(item.szName);
        }
        if (descLab != null)
        {
            descLab.text = Common.UTF8ByteToString(item.szDesc);
        }
        if (posLab != null)
        {
            posLab.text = CTankArmSystem.GetArmPositionName(resArmItem.iPostionID);
        }
        if (armItem != null)
        {
            CTankArmSystem.instance.SetArmSlotItem(armItem, armItemData);
        }
    }
    #endregion


}
