/*
 * Rank-up and star-up section of the activated role view. UpdateUI looks up the role's rank and
 * star cost tables, reads the cost of the next step at the current rank or star index, and
 * compares it with the items held. It then sets each button's look, progress bar and cost icon.
 * The enough-materials flags and the role ID are kept in fields for the click handlers, which
 * either show a shortage notice or open the confirm dialog with mode 0 for rank and 1 for star.
 */
using UnityEngine;
using cs;
using conf;


public class TankRoleStrengthenPanel : MonoBehaviour 
{
	// 进阶进度条
	public Transform rankProgBar;

	// 升星进度条
	public Transform starProgBar;

	// 进阶所需物品
	public GameObject rankNeedItem;

	// 升星所需物品
	public GameObject starNeedItem;

	// 进阶按钮
	public GameObject rankBtn;

	// 升星按钮
	public GameObject starBtn;

	// 已满阶
	public GameObject rankFull;

	// 已满星
	public GameObject starFull;

	/// <summary>
	/// Whether held items cover the next step's cost. UpdateUI writes it and the click handlers
	/// read it.
	/// </summary>
	private bool m_bRankItemOK;
	private bool m_bStarItemOK;
	private int m_iTankID;

	public void UpdateUI(int iTankID)
	{
		CTankRoleSystem TankRoleSys = CGameRoot.GetGameSystem<CTankRoleSystem>();
        CItemSystem itemSys = CGameRoot.GetGameSystem<CItemSystem>();
		if (TankRoleSys == null || itemSys == null)
			return;
		
		m_iTankID = iTankID;
		cs.TankRoleDB tankRoleInfo = TankRoleSys.GetTankRoleInfoByID(iTankID);
		if (tankRoleInfo == null)
			return;
		
		// 当前阶的消耗
		conf.ResTankRoleRankCostConf resTankRoleRankCostConf = TankRoleSys.GetTankRoleRankCostRes(tankRoleInfo.iID);
		if (resTankRoleRankCostConf != null)
		{
			// 默认的阶进度的消耗物品
			int itemID = 0;
			int itemNum = 0;

			// 是否已经进阶满级
			bool bRankMax = (tankRoleInfo.chRank >= 10);

			// At full rank the button is hidden and the full marker is shown, and itemID and
			// itemNum stay 0.
			if (!bRankMax)
			{
				// Example: at rank 3, entry 3 of astRankUpCost gives the item and count needed for
				// the next rank-up.
				itemID = resTankRoleRankCostConf.astRankUpCost[tankRoleInfo.chRank].iObjID;
				itemNum = resTankRoleRankCostConf.astRankUpCost[tankRoleInfo.chRank].iObjCost;
				
				int ownItemNum = itemSys.GetItemCount(itemID);
                m_bRankItemOK = ownItemNum >= itemNum;
				SetUpgradeBtnState(rankBtn, m_bRankItemOK);
            }

			// 阶进度展示
			rankBtn.SetActive(!bRankMax);
			rankFull.SetActive(bRankMax);

			// 更新进度条
			UpdateProgressUI(rankProgBar, itemID, itemNum);
			
			// 更新消耗物品-Icon
			if (bRankMax)
			{
				// At full rank the icon still shows the material of the last rank step, taken from
				// the previous entry.
				itemID = resTankRoleRankCostConf.astRankUpCost[tankRoleInfo.chRank - 1].iObjID;
			}
			itemSys.SetItemCell(rankNeedItem, itemID);
		}

		// 当前星的消耗
		conf.ResTankRoleStarCostConf resTankRoleStarCostConf = TankRoleSys.GetTankRoleStarCostRes(tankRoleInfo.iID);
		if (resTankRoleStarCostConf != null)
		{
            // 默认的星进度的消耗物品
			int itemID = 0;
			int itemNum = 0;

			// 是否已经升星满级
			bool bStarMax = (tankRoleInfo.chStar >= confMacros.RES_MAX_TANK_ROLE_STAR);

			// Star handling mirrors rank handling, with the full threshold taken from
			// confMacros.RES_MAX_TANK_ROLE_STAR.
			if (!bStarMax)
			{
				itemID = resTankRoleStarCostConf.astStarUpCost[tankRoleInfo.chStar].iObjID;
				itemNum = resTankRoleStarCostConf.astStarUpCost[tankRoleInfo.chStar].iObjCost;
				
				int ownItemNum = itemSys.GetItemCount(itemID);
                m_bStarItemOK = ownItemNum >= itemNum;
                SetUpgradeBtnState(starBtn, m_bStarItemOK);
            }

			// 星进度展示
			starBtn.SetActive(!bStarMax);
			starFull.SetActive(bStarMax);

			// 更新进度条
			UpdateProgressUI(starProgBar, itemID, itemNum);
			
			// 更新消耗物品-Icon
			if (bStarMax)
			{
				itemID = resTankRoleStarCostConf.astStarUpCost[tankRoleInfo.chStar - 1].iObjID;
			}
			itemSys.SetItemCell(starNeedItem, itemID);
		}
	}

    private void SetUpgradeBtnState(GameObject go, bool bEnable)
    {
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null)
        {
            // Buttons without enough materials stay visible but are tinted black, and their label
            // palette changes too.
            sprite.color = bEnable ? Color.white : Color.black;
        }

        SetFontStyle(go, bEnable);
    }

	private void SetFontStyle(GameObject go, bool bEnable)
	{
		UILabel lab = go.GetComponentInChildren<UILabel>();
		if (lab == null)
			return;
		
		// Two fixed label palettes, one for the lit state and one for the dimmed state.
		if (bEnable)
		{	// 点亮
			lab.gradientTop = new Color(120f/255f,57f/255f,57f/255f,255f/255f);
			lab.gradientBottom = new Color(30f/255f,0f,0f,255f/255f);
			lab.effectColor = new Color(250f/255f,255f/255f,165f/255f,105f/255f);
		}
		else
		{	// 暗
			lab.gradientTop = new Color(118f/255f,137f/255f,125f/255f,255f/255f);
			lab.gradientBottom = new Color(51f/255f,60f/255f,55f/255f,255f/255f);
			lab.effectColor = new Color(164f/255f,179f/255f,170f/255f,180f/255f);
		}
	}

    /// <summary>
    /// 更新进度条
    /// </summary>
    private void UpdateProgressUI(Transform progBar, int iItemID, int iItemNum)
    {
        UISlider slider = progBar.GetComponent<UISlider>();
        UILabel lab = progBar.GetComponentInChildren<UILabel>();
        if (slider == null || lab == null)
            return;

        // An item ID of 0, which UpdateUI passes when the step is full, shows a full bar with no
        // text.
        if (iItemID > 0)
        {
            int ownNum = CItemSystem.instance.GetItemCount(iItemID);
            // Example: 3 owned of 5 needed sets the slider to 0.6 and the label to "3/5".
            slider.value = (float)ownNum / iItemNum;
            lab.text = ownNum + "/" + iItemNum;
        }
        else
        {
            slider.value = 1f;
            lab.text = string.Empty;
        }
    }

    public void OnClickTankRankUpBtn()
    {
        // 阶材料是否充足
        if (!m_bRankItemOK)
        {
            SysNotice.instance.AddNotice("材料不足，无法进阶");
            return;
        }
        GUIControl.instance.ShowGUI(GUIState.TANKROLEUPCONFIRM, true);
        TankRoleUpConfirmUI.instance.UpdateTankRoleUpConfirmInfo(m_iTankID, 0);
    }

    public void OnClickTankStarUpBtn()
    {
        // 星材料是否充足
        if (!m_bStarItemOK)
        {
            SysNotice.instance.AddNotice("材料不足，无法升星");
            return;
        }
		GUIControl.instance.ShowGUI(GUIState.TANKROLEUPCONFIRM, true);
		TankRoleUpConfirmUI.instance.UpdateTankRoleUpConfirmInfo(m_iTankID, 1);
	}

    /// <summary>
    /// 升级面板
    /// </summary>
	public void OnClickTankLevelUpBtn()
	{
		// Level-up is handled by the activated panel, which swaps its group view for the upgrade
		// panel.
		if (TankRoleActivedPanel.instance)
		{
			TankRoleActivedPanel.instance.ShowUpgradePanel(true);
		}
	}
}
