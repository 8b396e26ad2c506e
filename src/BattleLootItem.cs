/*
 * Holds one battle-loot entry: an item id and count, plus the sprite and label that display them.
 */
using UnityEngine;
using System.Xml.Serialization;
using conf;

[System.Serializable]
public class BattleLootItem {
	public int itemID;										//道具ID
	public int itemNum;										//道具数目
	
	public UISprite itemIconSprite;							//道具图片
	public UILabel itemNumLabel;							//道具数目
	
	
	public BattleLootItem() {
		itemID = 0;
		itemNum = 0;
	}
	
	/// <summary>
	/// 设置道具ID、数目
	/// </summary>
	public void SetItem(int ID, int num) {
        // If the resource system or the item record is missing, this returns with the id, count
        // and widgets unchanged.
        ResCtrlSystem tmpResSys = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if (tmpResSys == null)
        {
            return;
        }
		ResItem tmpItem = tmpResSys.resItemBag.GetRecord(ID);
		if(tmpItem == null) {
			return;
		}
        
		itemID = ID;
		itemNum = num;
		itemIconSprite.spriteName = Common.UTF8ByteToString(tmpItem.szIcon);
		itemNumLabel.text = num.ToString();
	}
}
