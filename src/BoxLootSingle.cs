/*
 * Fills one loot group's grid with PackItem cells, first the loot items and then the score
 * entries, and remembers a whole-card item so LootGroup can pause its scroll on this group.
 */
using UnityEngine;
using System;
using cs;

public class BoxLootSingle : MonoBehaviour
{
    public UIGrid Grid;
    public UILabel Index;

	/// <summary>
	/// Last whole-card item seen by SetData; stays null when the group has none.
	/// </summary>
	private CSItemID wholeCardInfo = null;
    string ItemCellName = "Prefabs/GUI/Items/PackItem";

	public CSItemID WholeCardInfo
	{
		get
		{
			return wholeCardInfo;
		}
	}

	public virtual void SetData(CSLootInfoS result, int index)
	{
		if (Grid == null) {
			return;
		}
		// BoxLoot passes a one-based index; zero or less leaves the label as it is.
		if (index > 0) {
			Index.text = index.ToString();
		}
		
		for (int i = 0; i < result.bLootNum; i++) {
			GameObject item = (GameObject)GameObject.Instantiate(Resources.Load(ItemCellName));
			if (item == null) {
				// A failed load returns at once, leaving earlier cells in place and skipping
				// Grid.Reposition.
				return;
			}
			
			item.SetActive(true);
			item.name = "ItemCell" + i;
			item.transform.parent = Grid.transform;
			item.transform.localPosition = new Vector3(0, 0, 0);
			item.transform.localScale = new Vector3(1, 1, 1);
			
			ItemDB itemInfo = new ItemDB();
			itemInfo.iID = result.astLootItems[i].iResID;
			itemInfo.wNum = result.astLootItems[i].wNum;
			
			ItemCell itemCell = item.transform.GetComponent<ItemCell>();
			itemCell.ShowName = true;
			itemCell.ShowEffect = true;
			itemCell.Data = itemInfo;

			if (CItemSystem.IsWholeCard(itemInfo.iID)) {
				wholeCardInfo = result.astLootItems[i];
			}
		}

		for (int i = 0; i < result.bScoreNum; ++i) {
			GameObject item = (GameObject)GameObject.Instantiate(Resources.Load(ItemCellName));
			if (item == null) {
				return;
			}
			
			item.SetActive(true);
			// Names continue after the loot items, so two items and one score give ItemCell0,
			// ItemCell1 and ItemCell2.
			item.name = "ItemCell" + (i + result.bLootNum);
			item.transform.parent = Grid.transform;
			item.transform.localPosition = new Vector3(0, 0, 0);
			item.transform.localScale = new Vector3(1, 1, 1);
			
			ItemDB itemInfo = new ItemDB();
			// Score cells reuse ItemDB, with the score type in iID and the amount in wNum.
			itemInfo.chItemType = (sbyte)CItemSystem.LOOT_ITEM_TYPE_SCORE;
			itemInfo.iID = result.astGameScore[i].bType;
			itemInfo.wNum = (ushort)result.astGameScore[i].iValue;
			
			ItemCell itemCell = item.transform.GetComponent<ItemCell>();
			itemCell.ShowName = true;
			itemCell.ShowEffect = true;
			itemCell.Data = itemInfo;
		}
		Grid.Reposition();
	}
}
