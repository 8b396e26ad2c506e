/*
 * Shows a newly gained whole card (tank, equipment or raider), or a duplicate that was converted
 * into items. Slots 0, 1 and 2 map to tank, equipment and raider in CardGO, titleSprite and
 * cardType, and the decomposition type is 1-based, so type - 1 picks the same slot. The main UI is
 * hidden on enable and restored on click, when the GETWHOLECARD GUI object is destroyed.
 */
using UnityEngine;
using cs;
public class WholeCardLoot : MonoBehaviour {

    public UISprite title;
    public UILabel decomposeText;
    public GameObject decomposeGo;

    public SoldierCardLoot soldierCard;
    public TankCardLoot tankCard;
    public ArmCardLoot armCard;

    /// <summary>
    /// Filled lazily by InitCardGameObject on the first SetNewData or SetDecomposeData call.
    /// </summary>
    GameObject[] CardGO = new GameObject[3];        //分别对应坦克，装备，智将卡片组件;

    string[] titleSprite = new string[]{"xintanke", "xinzhuangbei", "xinqibing"};
    string[] cardType = new string[]{"坦克", "装备", "奇兵"};
    private void OnEnable()
    {
        if (MainUILogic.instance && MainUILogic.instance.gameObject.activeSelf)
        {
            MainUILogic.instance.gameObject.SetActive(false);
        }
    }

    private void InitCardGameObject()
    {
        if (CardGO[0] != null)
        {
            return;
        }
        CardGO[0] = tankCard.gameObject;
        CardGO[1] = armCard.gameObject;
        CardGO[2] = soldierCard.gameObject;
    }
    void HideAll()
    {
        soldierCard.gameObject.SetActive(false);
        tankCard.gameObject.SetActive(false);
        armCard.gameObject.SetActive(false);
    }

    //若显示坦克，刷新坦克数据并显示
    public void ActiveTank(TankRoleDB data)
    {
        SetNewData(0);
        tankCard.RefreshContent(data.iID, data.chRank, data.chStar);
    }

    //若显示装备，刷新装备数据并显示
    public void ActiveArm(CSItemID data)
    {
        // When the item data is missing, the card falls back to rank 1 and star 1.
        SetNewData(1);
        ItemDB stArm = CItemSystem.instance.GetItemDBByID(data.iResID);
        if (stArm == null)
        {
            armCard.RefreshContent(data.iResID, 1, 1);
        }
        else
        {
            armCard.RefreshContent(data.iResID, stArm.stItemSpecAttr.stArmAttr.chRank, stArm.stItemSpecAttr.stArmAttr.chStar);
        }
    }

    //若显示智将，刷新智将数据并显示
    public void ActiveSoldier(int iResID, int iRank, int iStar)
    {
        SetNewData(2);
        soldierCard.RefreshContent(iResID, iRank, iStar);
    }

    //设置显示牌子的数据
    public void SetNewData(int iIdx)
    {
        // Plain new cards hide the conversion text that SetDecomposeData shows.
        InitCardGameObject();
        decomposeGo.SetActive(false);
        HideAll();
        title.spriteName = titleSprite[iIdx];
        CardGO[iIdx].SetActive(true);
    }

    public void SetDecomposeData(sbyte type, CSDecomposeTankItemDataS data)
    {
        InitCardGameObject();
        decomposeGo.SetActive(true);
        SetDecomposeText(type, data);
        HideAll();
        // type is expected to be 1 to 3; other values fall outside the three slots.
        title.spriteName = titleSprite[type-1];
        CardGO[type - 1].SetActive(true);

        if (type == 1)
        {
            tankCard.RefreshContent(data.stTankItem.iID, data.stTankItem.bRank, data.stTankItem.bStar);
        }
        else if (type == 2)
        {
            armCard.RefreshContent(data.stTankItem.iID, data.stTankItem.bRank, data.stTankItem.bStar);
        }
        else if (type == 3)
        {
            soldierCard.RefreshContent(data.stTankItem.iID, data.stTankItem.bRank, data.stTankItem.bStar);
        }
    }

    /// <summary>
    /// Appends each converted item as name plus count, separated by commas and ending with a full
    /// stop at the last index. Two items A×5 and B×2 give "...A5个,B2个。"; items with no record are
    /// skipped.
    /// </summary>
    private void SetDecomposeText(sbyte type, CSDecomposeTankItemDataS data)
    {
        string prefix = "已拥有此" + cardType[type - 1] + ", " + data.stTankItem.bStar + "星" + data.stTankItem.bRank + "阶" + cardType[type-1] + "自动转换为";
        for (int i = 0; i<data.bNum; ++i)
        {
            conf.ResItem res = ResCtrlSystem.instance.resItemBag.GetRecord(data.astItemList[i].iResID);
            if (res == null)
            {
                continue;
            }
            string itemName = Common.UTF8ByteToString(res.szName);
            prefix += (itemName + data.astItemList[i].wNum + "个");
            if (i == data.bNum-1){
                prefix += "。";
            }
            else{
                prefix += ",";
            }
        }
        decomposeText.text = prefix;
    }

    void OnClick()
    {
        // The broadcast goes out before the GUI object is destroyed and the main UI is shown
        // again.
        Messenger.Broadcast("CloseWholeCardLoot");
        GameObject go = GUIControl.instance.ShowGUI(GUIState.GETWHOLECARD, false);
        Destroy(go);

        if (MainUILogic.instance)
        {
            MainUILogic.instance.gameObject.SetActive(true);
        }       
    }
}
