/*
 * Confirmation dialog for raising a tank role's quality rank (operation 0) or star level
 * (operation 1). UpdateTankRoleUpConfirmInfo stores the tank and operation and fills the title,
 * name and cost labels from the matching rank-up or star-up cost record. OnClickConfirmBtn later
 * sends the request for the stored operation and hides the dialog. Awake publishes the component
 * in the static instance and caches both systems, and OnDestroy clears the instance.
 */
using UnityEngine;

public class TankRoleUpConfirmUI : MonoBehaviour {
	public static TankRoleUpConfirmUI instance = null;

	//UI
	public UILabel titleLab;
	public UILabel msgInfoLab;
	public UILabel goldLab;
	public UILabel itemLab;

	[HideInInspector]
	public int m_iTankRoleID;                                   //坦克ID
	[HideInInspector]
	public int m_iTankRoleOptType;                              //品质进阶or星级升级

	//SYSTEM
	ResCtrlSystem m_ResSystem;
	CTankRoleSystem m_TankRoleSystem;

	void Awake()
	{
		instance = this;
		m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		m_TankRoleSystem = CGameRoot.GetGameSystem<CTankRoleSystem>();
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void UpdateTankRoleUpConfirmInfo(int iTankID, int iOptType)
	{
		// These are stored before the lookups, so confirm acts on this tank and operation even
		// when a record is missing and the labels still show earlier text.
		m_iTankRoleID = iTankID;
		m_iTankRoleOptType = iOptType;

		conf.ResTankRole resData = m_ResSystem.resTankRole.GetRecord(m_iTankRoleID);
		cs.TankRoleDB tankRoleData = m_TankRoleSystem.GetTankRoleInfoByID(m_iTankRoleID);
		if (resData == null || tankRoleData == null)
			return;

		msgInfoLab.text = "进化" + Common.UTF8ByteToString(resData.szName);
		if (iOptType == 0)
		{
			titleLab.text = "品质进化";

			conf.ResTankRoleAttrUp powerCost = m_TankRoleSystem.GetTankRoleRankUpCost(tankRoleData);
			if (powerCost != null)
				UpdateTankRoleUpConsume(powerCost);
		}
		else if (iOptType == 1)
		{
			titleLab.text = "星级进化";

			conf.ResTankRoleAttrUp powerCost = m_TankRoleSystem.GetTankRoleStarUpCost(tankRoleData);
			if (powerCost != null)
				UpdateTankRoleUpConsume(powerCost);
		}
	}
	private void UpdateTankRoleUpConsume(conf.ResTankRoleAttrUp astPowerUpCost)
	{
		if (astPowerUpCost == null)
			return;

		goldLab.text = astPowerUpCost.iGoldenCost.ToString();
		string szItemName = CItemSystem.instance.GetItemNameByID(astPowerUpCost.iObjID);
		// Shows the cost item as name*count.
		itemLab.text = szItemName + "*" + astPowerUpCost.iObjCost;
	}
	public void OnClickConfirmBtn()
	{
		if (m_iTankRoleOptType == 0) {
			SendTankRoleRankUpMsg();
		}
		else if (m_iTankRoleOptType == 1) {
			SendTankRoleStarUpMsg();
		}

		// The dialog closes after confirm whatever the operation value is.
		OnClickCancelBtn();
	}

	public void SendTankRoleRankUpMsg()
	{
		cs.TankRoleDB tankRoleData = m_TankRoleSystem.GetTankRoleInfoByID(m_iTankRoleID);
		if (tankRoleData != null)
		{
			// Requests the step from the tank's current rank to rank + 1, with the rank read at
			// send time rather than when the dialog was filled.
			m_TankRoleSystem.SendTankRoleRankUpMsg(m_iTankRoleID,
				(int)tankRoleData.chRank, (int)tankRoleData.chRank + 1);
		}
	}
	public void SendTankRoleStarUpMsg()
	{
		cs.TankRoleDB tankRoleData = m_TankRoleSystem.GetTankRoleInfoByID(m_iTankRoleID);
		if (tankRoleData != null)
		{
			m_TankRoleSystem.SendTankRoleStarUpMsg(m_iTankRoleID,
				(int)tankRoleData.chStar, (int)tankRoleData.chStar + 1);
		}
	}

	public void OnClickCancelBtn()
	{
		gameObject.SetActive(false);
	}
}
