/*
 * Renders one titled list. It sizes the background to 40 plus one grid cell height per row, spawns
 * a detail-cell prefab under the grid for each entry, fills it, and then lets the grid lay the
 * cells out.
 */
using System.Collections.Generic;
using UnityEngine;
using COMMON;

public class ItemDetailList : MonoBehaviour 
{

    public UILabel title;
    public UIWidget BackGround;
    public UIGrid Grid;

    string pathDetailCellPrefab = "Prefabs/GUI/Items/ItemDetailCell";

	public void SetData(string strTitle, List<ItemDetailInfo.DetailInfo> detailList)
	{
		title.text = strTitle;
		// For example, a cell height of 50 with 3 rows gives a background height of 190.
		BackGround.height = 40 + (int)Grid.cellHeight * detailList.Count;

        for (int i = 0; i < detailList.Count; ++i)
		{
			ItemDetailInfo.DetailInfo detail = detailList[i];

            GameObject cellGo = MapHelper.LoadResource(pathDetailCellPrefab, Vector3.zero, Grid.transform);
			if(cellGo == null)
			{
				return;
			}
			cellGo.name = "DetailCell" + i;
			cellGo.transform.localPosition = new Vector3(0,0,0);
			cellGo.transform.localScale = new Vector3(1,1,1);

            ItemDetailCell detailCell = cellGo.GetComponent<ItemDetailCell>();
            if (detailCell == null)
                continue;

            detailCell.UpdateItem(detail);
		}

		Grid.Reposition();
	}
}
