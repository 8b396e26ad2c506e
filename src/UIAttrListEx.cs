/*
 * Reusable before/after attribute comparison list. UpdateAttrListUI hides rows Attr1 to AttrN,
 * then fills them in order with attributes that are displayable and nonzero on both sides, up to
 * MaxAttrNum. It can also center the filled rows vertically. Separate methods fill the fight power
 * row and the level row.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAttrListEx : MonoBehaviour 
{
	// 属性条配置
	public int AttrSpace;
	public int MaxAttrNum = 4;

	public void UpdateAttrListUI(int[] oldAttrs,int[] newAttrs)
	{
		// 先隐藏所有的属性条目
		HideAllAttrItem();

		int curAttrNum = 0;
		// 记录所有的属性条目控件
		List<Transform> trsAttrList = new List<Transform>();

		for (int i = 0; i < oldAttrs.Length && i < newAttrs.Length && curAttrNum < MaxAttrNum; i++)
		{
			// 设定属性是否可显示
			if (!Attr.CanAttrShow(i))
				continue;
			// An attribute that is zero before or after is left out, so an attribute gained from
			// zero isn't listed.
			if (oldAttrs[i] == 0 || newAttrs[i] == 0)
				continue;

			// 找到相应的属性条目控件
			string strAttrName = "Attr" + (curAttrNum + 1);
			// Row names are 1-based, so the first shown attribute goes to "Attr1" whatever its
			// attribute index.
			Transform trsAttr = this.transform.FindChild(strAttrName);
			trsAttrList.Add(trsAttr);

			// 更新属性条目信息
			UpdateSingleAttrUI(trsAttr, i, oldAttrs[i], newAttrs[i]);

			// 增加属性条目计数器
			curAttrNum++;
		}

		// When AttrSpace is 0 or less, the rows keep their current positions.
		if (AttrSpace > 0)
		{
			// 属性间间隔对准排列
			for (int i = 0; i < curAttrNum; i++)
			{
				Transform trs = trsAttrList[i];
				if (trs == null)
					continue;

				// Example: AttrSpace 30 with 3 rows gives a start of -30 and Y positions of -30, 0
				// and 30, centered on 0.
				int startPosY = -AttrSpace / 2 * (curAttrNum - 1);
				float posY = AttrSpace * i + startPosY;
				trs.localPosition = new Vector3(0, posY, 0);
			}
		}
	}

	/// 战力更新
	public void UpdateFightPowerUI(int fromVal, int toVal)
	{
		Transform trsFightPower = this.transform.FindChild("FightPower");
		if (trsFightPower != null)
		{
			// The fight power attribute ID lets Common.GetAttrNameByID supply the label for this
			// row.
			UpdateSingleAttrUI(trsFightPower, (int)cs.BASE_ATTR_TYPE.ATTR_ROLE_BP, fromVal, toVal);
		}
	}

	/// 属性更新:等级
	public void UpdateLevel(int fromVal, int toVal)
	{
		Transform trsLevel = this.transform.FindChild("Level");
		if (trsLevel != null)
		{
			Transform trsFromVal = trsLevel.FindChild("FromVal");
			if (trsFromVal != null)
			{
				trsFromVal.GetComponent<UILabel>().text = "Lv." + fromVal;
			}
			Transform trsToVal = trsLevel.FindChild("ToVal");
			if (trsToVal != null)
			{
				trsToVal.GetComponent<UILabel>().text = "Lv." + toVal;
			}
		}
	}

	// 隐藏所有的属性条目
	public void HideAllAttrItem()
	{
		// Hides rows by name only up to MaxAttrNum, so rows past that count are left untouched.
		for (int i = 0; i < MaxAttrNum; i++)
		{
			string strAttrName = "Attr" + (i + 1);
			Transform trsAttr = this.transform.FindChild(strAttrName);
			if (trsAttr != null)
			{
				trsAttr.gameObject.SetActive(false);
			}
		}
	}

	/// 属性更新:各自属性类型
	private void UpdateSingleAttrUI(Transform trans,int attrType, int fromVal,int toVal)
	{
		if (trans == null)
			return;
		trans.gameObject.SetActive(true);

		// 名称
		Transform trsName = trans.FindChild("Name");
		if (trsName != null)
		{
			string attrName = Common.GetAttrNameByID(attrType);
			trsName.GetComponent<UILabel>().text = attrName;
		}

		// 变化前值
		Transform trsFromVal = trans.FindChild("FromVal");
		if (trsFromVal != null)
		{
			trsFromVal.GetComponent<UILabel>().text = fromVal.ToString();
		}
		// 变化后值
		Transform trsToVal = trans.FindChild("ToVal");
		if (trsToVal != null)
		{
			trsToVal.GetComponent<UILabel>().text = toVal.ToString();
		}
		// 变化值
		Transform trsValVal = trans.FindChild("AddVal");
		if (trsValVal != null)
		{
			// Example: 100 to 120 shows "20" here and "+20" in the Add label. Equal values leave
			// the Add label empty.
			int val = toVal - fromVal;
			trsValVal.GetComponent<UILabel>().text = val.ToString();
		}

		// 变化值(注意：升级的需求，是值变化不能大于0时就显示，只要变化范围不为0就要显示)
		Transform trsAdd = trans.FindChild("Add");
		if (trsAdd != null)
		{
			int val = toVal - fromVal;
			trsAdd.GetComponent<UILabel>().text = (val != 0) ? ("+" + val.ToString()) : string.Empty;
		}
		
	}
}
