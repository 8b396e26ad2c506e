/*
 * Detail view for a tank role the player has activated. UpdateUI reads the config record and the
 * player's role record, caches the latter in m_RoleDB, and fills the level, ranked name, frame,
 * picture, equipment slots, fighting state, total fight power, stars and the strengthen and
 * attribute subpanels. The later helpers and button handlers read m_RoleDB, so UpdateUI must run
 * before them. The buttons open the equipment upgrade, level-up and soldier screens, or send the
 * fight request.
 */
using UnityEngine;
using cs;
using conf;


public class TankRoleActivedPanel : MonoBehaviour
{
	public static TankRoleActivedPanel instance;

	// 伙伴等级
	public UILabel lvLab;
	// 伙伴名字
	public UILabel nameLab;
	// 伙伴名字的级别背景条
	public UISprite nameFrame;
	// 伙伴战力
	public UILabel fightPowerLab;
	// 伙伴模型贴图
	public UITexture modelTex;
	// 伙伴装备插件
	public Transform armPart;
	// 出战按钮
	public GameObject fightBtn;
	// 出战状态
	public GameObject fightStatus;
	// 级别装饰
	public GameObject starsGo;
	// 进阶升星面板
	public TankRoleStrengthenPanel strongPanel;
	// 属性面板
	public TankRoleAttrPanel attrPanel;
	// 总面板
	public GameObject groupPanel;
	// 升级面板
	public TankRoleUpgradePanel upgradePanel;

	// 当前伙伴的数据
	private TankRoleDB m_RoleDB;

	void Awake()
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	/// <summary>
	/// Returns early and leaves the previous display as it was if either system, the config record
	/// or the player's record for iTankID is missing.
	/// </summary>
	public void UpdateUI(int iTankID)
	{
		ResCtrlSystem resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		CTankRoleSystem TankRoleSys = CGameRoot.GetGameSystem<CTankRoleSystem>();
		if (resSystem == null || TankRoleSys == null)
			return;
		
		conf.ResTankRole resTankRole = resSystem.resTankRole.GetRecord(iTankID);
		if (resTankRole == null)
			return;

		// Cached here because UpdateTankArmInfo, UpdateFightStatus and the click handlers read
		// this field instead of taking an ID.
		m_RoleDB = TankRoleSys.GetTankRoleInfoByID(iTankID);
		if (m_RoleDB == null)
			return;
		
		if (lvLab != null)
		{
			lvLab.text = "Lv " + m_RoleDB.nLevel;
		}

		if (nameLab != null)
		{
            nameLab.text = CTankRoleSystem.GetColorTankNameByID(iTankID, m_RoleDB.chRank);
		}
        if (nameFrame != null)
        {
            nameFrame.spriteName = CItemSystem.GetRankSpriteName(m_RoleDB.chRank);
        }
		if (modelTex != null)
		{
			string strTexName = Common.UTF8ByteToString(resTankRole.szTankPic);
			string strTexPath = "Textures/TankRole/" + strTexName;
			modelTex.mainTexture = Resources.Load(strTexPath) as Texture;
		}

		// 伙伴装备面板
		UpdateTankArmInfo();

        // 更新出战/按钮状态
        UpdateFightStatus();

		// 总战力
		int totalFightPower = TankRoleSys.GetTotalFightPower(iTankID);
		if (fightPowerLab != null)
		{
			fightPowerLab.text = totalFightPower.ToString();
		}

		// 阶级星星
		if (starsGo != null)
		{
			StarsSet starsSet = starsGo.GetComponent<StarsSet>();
			if (starsSet != null)
			{
				starsSet.SetStarsNum(m_RoleDB.chStar);
			}
		}

		if (strongPanel != null)
		{
			strongPanel.UpdateUI(iTankID);
		}

		if (attrPanel != null)
		{
			attrPanel.UpdateUI(iTankID);
		}
	}

    /// <summary>
    ///  伙伴装备面板信息
    /// </summary>
	private void UpdateTankArmInfo()
	{
		if (armPart == null)
			return;
		
		// 六个装备位
		for (int i = 0; i < m_RoleDB.astArm.Length && i < 6; i++)
		{
			// 装备名称是固定的，根据名称来接着相应的装备槽位
			string armName = "Arm" + (i + 1);
			// Slots are found by child name, so index 0 maps to "Arm1" and index 5 to "Arm6". At
			// most six slots are filled even if astArm is longer, and missing children or
			// components are skipped.
			Transform trs = armPart.FindChild(armName);
			if (trs != null)
			{
				UIArmItemSlot armItemSlot = trs.GetComponent<UIArmItemSlot>();
				if (armItemSlot != null)
				{
					armItemSlot.SetArmItem(m_RoleDB.astArm[i]);
				}
			}
		}
	}

	public void OnClickArmItem(GameObject go)
	{
		UIArmItemSlot armItemSlot = go.GetComponent<UIArmItemSlot>();
		if (armItemSlot == null)
			return;
		
		int armID = armItemSlot.mArmID;
		
		// 显示进阶面板
		GUIControl.instance.ShowGUI(GUIState.ARMUPGRADE, true);
		TankArmUpgradeUI.instance.UpdateUI(armID);
		TankArmUpgradeUI.instance.ShowOptionalGuide();
	}

    /// <summary>
    /// 更新出战状态UI
    /// </summary>
    public void UpdateFightStatus()
    {
        if (fightBtn == null || fightStatus == null || m_RoleDB == null)
            return;

        // Exactly one of the two objects ends up active: the fight button when this role isn't the
        // fighting one, and the fighting badge when it is.
        bool bFight = (CTankRoleSystem.instance.FightTankRoleID == m_RoleDB.iID);
        fightBtn.SetActive(!bFight);
        fightStatus.SetActive(bFight);
    }

    /// <summary>
    /// 显示升级面板
    /// </summary>
	public void ShowUpgradePanel(bool bShow)
	{
		if (upgradePanel == null || groupPanel == null)
			return;
		
		// The upgrade panel and the group panel swap visibility, so passing false returns to the
		// group view. The upgrade panel is refreshed only when it is being shown.
		upgradePanel.gameObject.SetActive(bShow);
		groupPanel.SetActive(!bShow);
		
		if (bShow)
		{
			upgradePanel.UpdateUI(m_RoleDB.iID);
		}
	}

    /// <summary>
    /// 伙伴出战
    /// </summary>
    public void OnClickFightBtn()
    {
        // 发送给服务端：伙伴出战
        CTankRoleSystem.instance.SendTankRoleFightMsg(m_RoleDB.iID);
    }

    /// <summary>
    /// 打开伙伴兵种界面
    /// </summary>
	public void OnClickSoliderBtn()
	{
        if (m_RoleDB == null)
            return;

		GuideSystem guideSystem = CGameRoot.GetGameSystem<GuideSystem>();
		// The soldier screen stays locked behind a notice until the guide system allows it. With
		// no guide system the check is skipped.
		if (guideSystem != null && !guideSystem.CanLockAfterGuide())
		{
			SysNotice.instance.AddNotice("通关第一章解锁");
			return;
		}

        GameObject go = GUIControl.instance.ShowGUI(GUIState.SOLDIEREQUIP, true);
		SoldierEquipPanel panel = go.GetComponent<SoldierEquipPanel>();
		if (panel != null)
		{
			panel.RerefeshContent(m_RoleDB.iID);
		}
	}
}
