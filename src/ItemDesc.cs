/*
 * Fills a description panel from the item-bag table: icon sprite, name, sell price and description
 * text. ResCtrlSystem is fetched in Awake, so ShowItemDesc needs Awake to have run, and an unknown
 * id leaves the panel unchanged.
 */
using UnityEngine;
using cs;


public class ItemDesc : MonoBehaviour {

    public UISprite icon;
    public UILabel itemName;
    public UILabel itemPrice;
    public UILabel itemText;

    ResCtrlSystem resCtrlSystem;

    void Awake()
    {
        resCtrlSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
    }

    public void ShowItemDesc(int itemID)
    {
        conf.ResItem resItem = resCtrlSystem.resItemBag.GetRecord(itemID);
        if (resItem == null)
        {
            return;
        }
        icon.spriteName = Common.UTF8ByteToString(resItem.szIcon);
        itemName.text = Common.UTF8ByteToString(resItem.szName);
        itemPrice.text = resItem.iSellPrice.ToString();
        itemText.text = Common.UTF8ByteToString(resItem.szDesc);
    }
}
