/*
 * Lists a tank role's description and its nonzero total attributes. UpdateUI stores the ID and
 * fills the description. UpdateAttrListUI then hides every row under attrListTrans and reuses the
 * rows in child order, one for each displayable attribute whose value is above zero.
 */
using UnityEngine;
using cs;
using conf;

public class TankRoleAttrPanel : MonoBehaviour
{
	public UILabel descLab;
	public Transform attrListTrans;

	private int m_iTankID;

	public void UpdateUI(int iTankID)
	{
		m_iTankID = iTankID;
		conf.ResTankRole resTankRole = ResCtrlSystem.instance.resTankRole.GetRecord(iTankID);
		if (resTankRole == null)
			return;

		if (descLab != null)
		{
			descLab.text = Common.UTF8ByteToString(resTankRole.szDetailsDesc);
		}
		
		UpdateAttrListUI();
	}

	public void UpdateAttrListUI()
	{
		if (attrListTrans == null)
			return;

		// 先隐藏所有的属性条目
		HideAllAttrItem();

		// 获取所有属性
		int[] nAttrs;
		CTankRoleSystem.instance.GetTotalAttrs(m_iTankID, out nAttrs);
		
		// Rows are packed, because curShowIndex advances only for shown attributes. For example,
		// if the first displayable attribute is zero, the second one lands in child 0.
		int curShowIndex = 0;
		// Gives the display order as indexes into the total attribute array, so rows follow this
		// order rather than attribute index order.
		int[] showAttrs = Attr.UIShowAttrs;
		for (int i=0; i<showAttrs.Length && i<nAttrs.Length; ++i)
		{
			int attrIndx = showAttrs[i];
			int attrVal = nAttrs[attrIndx];
			if (attrVal > 0)
			{
				Transform trs = attrListTrans.GetChild(curShowIndex);

				// 更新属性条目信息
				UpdateSingleAttrUI(trs, attrIndx, attrVal);
				
				// 增加属性条目计数器
				curShowIndex++;
			}
		}
	}

	// 隐藏所有的属性条目
	private void HideAllAttrItem()
	{
		for (int i = 0; i < attrListTrans.childCount; i++)
		{
			Transform trs = attrListTrans.GetChild(i);
			if (trs != null)
			{
				trs.gameObject.SetActive(false);
			}
		}
	}
	
	/// 属性更新:各自属性类型
	private void UpdateSingleAttrUI(Transform trans, int attrType, int value)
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
		
		// 属性值
		Transform trsVal = trans.FindChild("Val");
		if (trsVal != null)
		{
			trsVal.GetComponent<UILabel>().text = value.ToString();
		}
	}
}
