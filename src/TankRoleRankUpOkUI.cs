/*
 * Result popup after a rank-up. It shows the role's icon at the previous and the current rank. It
 * also compares attributes and fight power computed at the same level and stars, once with rank
 * minus one and once with the current rank.
 */
using UnityEngine;

public class TankRoleRankUpOkUI : MonoBehaviour
{
    public static TankRoleRankUpOkUI instance;

	public TankRoleIconItem OldItem;
	public TankRoleIconItem NewItem;
	public UIAttrListEx AttrList;
	
	void Awake()
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
    public void UpdateUI(int iTankID)
	{
		CTankRoleSystem tankRoleSystem = CGameRoot.GetGameSystem<CTankRoleSystem>();
		if (tankRoleSystem == null)
			return;
		
		cs.TankRoleDB tankRoleInfo = tankRoleSystem.GetTankRoleInfoByID(iTankID);
		if (tankRoleInfo == null)
			return;

		if (OldItem != null)
		{
			OldItem.UpdateItem(iTankID, tankRoleInfo.chRank - 1);
		}
		if (NewItem != null)
		{
			NewItem.UpdateItem(iTankID, tankRoleInfo.chRank);
		}

		if (AttrList != null)
		{
            int[] oldAttrs, newAttrs;
            // Both calls use the player's current level and stars, so the difference shown comes
            // only from the rank.
            tankRoleSystem.GetTankRoleAttrs(tankRoleInfo.iID, out oldAttrs,
												tankRoleInfo.nLevel, tankRoleInfo.chRank - 1, tankRoleInfo.chStar);
            tankRoleSystem.GetTankRoleAttrs(tankRoleInfo.iID, out newAttrs,
												tankRoleInfo.nLevel, tankRoleInfo.chRank, tankRoleInfo.chStar);
			// 属性条目列表
			AttrList.UpdateAttrListUI(oldAttrs, newAttrs);

			// 战力
			if (oldAttrs != null && newAttrs != null)
			{
				// Fight power rows are filled only when both attribute arrays came back.
				int oldVal = CPlayerSystem.instance.CalcFightPower(oldAttrs);
				int newVal = CPlayerSystem.instance.CalcFightPower(newAttrs);
				AttrList.UpdateFightPowerUI(oldVal, newVal);
			}

		}
	}
	
	public void OnClose()
	{
		gameObject.SetActive(false);
	}
}
