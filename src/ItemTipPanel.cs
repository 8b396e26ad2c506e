/*
 * A tooltip shown beside a pressed widget for either a bag item or a tank arm. SetItemInfo and
 * SetArmInfo each spawn their own preview cell the first time and hide the other preview. They
 * then fill the name and description from config, reparent the panel under the clicked object and
 * position it. SetPosition chooses above or below, and left or right, from where the clicked
 * object sits relative to the UI root.
 */
using UnityEngine;
using cs;

public class ItemTipPanel : MonoBehaviour 
{
    public UILabel LbName;
    public UILabel LbDesc;
    public UIWidget BKWidget;

    /// <summary>
    /// Root position and background size are cached once, so later resizes are not picked up.
    /// </summary>
    private bool bUIDataInit = false;
    private ItemCell itemCell = null;
    private UIArmItemSlot armCell = null;
    private GameObject _clickGO = null;
    private ItemDB _itemDB = null;
    private TankArmDB _armDB = null;

    /// <summary>
    /// These defaults are used when BKWidget is unassigned.
    /// </summary>
    private int TipBKWidth = 396;
    private int TipBKHeight = 140;
    private Vector3 rootPos = Vector3.zero;

    void GetUIData()
    {
        if (bUIDataInit)
            return;

        // The root is found by name once; if it is missing, rootPos stays zero.
        GameObject uiRoot = GameObject.Find("UI Root");
        if (uiRoot != null)
        {
            rootPos = uiRoot.transform.position;
        }

        if (BKWidget != null)
        {
            TipBKWidth = BKWidget.width;
            TipBKHeight = BKWidget.height;
        }

        bUIDataInit = true;
    }


    public void SetItemInfo(ItemDB item, GameObject clickGo, float fDistance)
    {
        if (item == null
        || clickGo == null)
            return;

        _clickGO = clickGo;
        _itemDB = item;
        _armDB = null;
        // Only one preview is visible at a time; the arm preview is hidden while an item is shown.
        if (armCell != null)
            armCell.gameObject.SetActive(false);

        if (itemCell == null)
        {
            GameObject itemGo = COMMON.MapHelper.LoadResource("Prefabs/GUI/Items/PackItem",
                                                                Vector3.zero,
                                                                this.transform);
            itemGo.name = "ItemCell";
            itemGo.transform.localPosition = Vector3.zero;
            itemGo.transform.localScale = Vector3.one;
            itemGo.SetActive(true);

            itemCell = itemGo.GetComponent<ItemCell>();
        }

        if (itemCell == null)
            return;

        itemCell.gameObject.SetActive(true);
        // The Data setter only marks the cell dirty; the cell's Update draws it on the next frame.
        itemCell.Data = item;

        conf.ResItem itemInfo = ResCtrlSystem.instance.resItemBag.GetRecord(item.iID);
        if (itemInfo != null)
        {
            LbName.text = Common.UTF8ByteToString(itemInfo.szName);
            LbDesc.text = Common.UTF8ByteToString(itemInfo.szFuncDesc);
        }

        // Because of this parenting, the local position set in SetPosition is relative to the
        // clicked object.
        this.transform.parent = clickGo.transform;
        this.transform.localScale = Vector3.one;
        SetPosition(clickGo, fDistance);
    }

    public void SetArmInfo(TankArmDB arm, GameObject clickGo, float fDistance)
    {
        if (arm == null
        || clickGo == null)
            return;

        _clickGO = clickGo;
        _armDB = arm;
        _itemDB = null;
        if (itemCell != null)
            itemCell.gameObject.SetActive(false);

        if (armCell == null)
        {
            GameObject itemGo = COMMON.MapHelper.LoadResource("Prefabs/GUI/TankArm/ArmItem",
                                                                Vector3.zero, 
                                                                this.transform);
            itemGo.name = "ArmItem";
            itemGo.transform.localPosition = Vector3.zero;
            itemGo.transform.localScale = Vector3.one;
            itemGo.SetActive(true);

            armCell = itemGo.GetComponent<UIArmItemSlot>();
        }

        if (armCell == null)
            return;

        armCell.gameObject.SetActive(true);
        armCell.SetArmItem(arm);

        conf.ResTankArmLevelConf armLevelConf = CTankArmSystem.instance.GetTankArmLevelConf(arm.iID, arm.chRank);
        if (armLevelConf != null)
        {
            LbName.text = Common.UTF8ByteToString(armLevelConf.szName);
            LbDesc.text = Common.UTF8ByteToString(armLevelConf.szDesc);
        }

        transform.parent = clickGo.transform;
        transform.localScale = Vector3.one;
        SetPosition(clickGo, fDistance);
    }

    void SetPosition(GameObject clickGo, float fDistance)
    {
        GetUIData();

        Vector3 dirPos = clickGo.transform.position - rootPos;
        Vector3 tipPos = Vector3.zero;

        // A clicked object below the root centre puts the tip one background height above it;
        // otherwise the tip goes one background height below.
        if (dirPos.y < 0)
        {
            tipPos.y += TipBKHeight;
        }
        else
        {
            tipPos.y -= TipBKHeight;
        }

        // Compares 1 minus the x offset with the background width over half the screen width. With
        // width 396 on a 1280-wide screen the ratio is about 0.62, so the tip shifts left once
        // dirPos.x passes about 0.38. With fDistance 80 the shift is 396 - 120 = 276.
        if (1 - dirPos.x < TipBKWidth * 1f / (Screen.width / 2))
        {
            tipPos.x -= (TipBKWidth - fDistance * 3 / 2);
        }
        else
        {
            tipPos.x = 10;
        }

        transform.localPosition = tipPos;
    }


}
