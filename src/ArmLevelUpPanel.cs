/*
 * Drives the equipment level-up panel for the arm chosen in CTankArmSystem. UpdateUI reads the
 * arm's record and rank config, switches between the normal and max-level views, and fills in the
 * condition text, material item, item count and gold cost. Along the way it caches three flags.
 * UpdateCostMoeny re-checks the player's gold on each RoleMoneyUpdate message by parsing the cost
 * label back. OnClickLevelUpBtn acts only on those cached flags, so UpdateUI must have run for the
 * current arm before the button is pressed.
 */
using UnityEngine;
using cs;

public class ArmLevelUpPanel : MonoBehaviour {
	
	public GameObject	NormalPanel;
	public GameObject	MaxLevelPanel;
	
	public UILabel		CondTipsLab;
	public GameObject	LevelUpItem;

	public UILabel		ItemNumLab;
	public UILabel		CostMoney;
	public UILabel		MaxTipsLab;

	int		m_iArmID;

	/// <summary>
	/// These flags are written by UpdateUI and UpdateCostMoeny and read only by OnClickLevelUpBtn;
	/// an early return in UpdateUI leaves their previous values in place.
	/// </summary>
	bool 	m_bCurMaxLevel = false;
	bool	m_bItemEnough = false;
	bool	m_bGoldEnough = false;
	
	
	// Use this for initialization
	void Start () 
	{
		Messenger.AddListener("RoleMoneyUpdate", UpdateCostMoeny);
	}
	
	public void UpdateUI()
	{
		int iArmID = CTankArmSystem.instance.CurOptArmID;
		CTankArmSystem ta = CGameRoot.GetGameSystem<CTankArmSystem>();
		CItemSystem it = CGameRoot.GetGameSystem<CItemSystem>();
		if( ta == null || it == null ) {
			return;
		}

		m_iArmID = iArmID;
		cs.TankArmDB tankarm = ta.GetTankArmDB( iArmID );
		if( tankarm == null ) {
			return;
		}
		
		bool bMaxLevel = tankarm.chLevel == csMacros.MAX_TANK_ARM_LEVEL;
		if( NormalPanel != null && MaxLevelPanel != null )
		{
			NormalPanel.SetActive(!bMaxLevel);
			MaxLevelPanel.SetActive(bMaxLevel);
		}
		
		if( bMaxLevel )
		{
			return;
		}

		conf.ResTankArmLevelConf armLvlConf = ta.GetTankArmLevelConf( tankarm.iID, tankarm.chRank );
		if( armLvlConf == null ) {
			return;
		}
		
		// Being at the rank's level cap means the arm must advance a rank before levelling
		// further, so the panel then shows the next rank's material and hides the count and the
		// cost.
		bool check5StarMax = tankarm.chLevel == armLvlConf.bMaxLevel;
		m_bCurMaxLevel = check5StarMax;
		if( CondTipsLab != null )
		{
			cs.TankRoleDB ro = ta.GetTankRoleByArmID( iArmID );
			if( ro == null ) {
				return;
			}
			var tankLvNeed = Common.GetNumCompareColor(armLvlConf.bLeastTankLevel, ro.nLevel);
			var armLvlNeed = Common.GetNumCompareColor(armLvlConf.bMaxLevel, tankarm.chLevel);
			string sCond = string.Format("[B0D6DA]坦克达到[-]{2}{0}级[-][B0D6DA]，装备达到[-]{3}{1}级[-][B0D6DA]可进阶[-]", armLvlConf.bLeastTankLevel, armLvlConf.bMaxLevel, tankLvNeed, armLvlNeed);
			
			if( check5StarMax )
			{
				sCond = string.Format("[B0D6DA]装备进阶至[-][FF0000]{0}阶[-][B0D6DA]可继续升级[-]", tankarm.chRank + 1 );
			}
			CondTipsLab.text = sCond;
		}
		
		if( LevelUpItem != null )
		{
			// 满级显示下一级道具，否则显示本级升满道具
			int iShowItemID = armLvlConf.iLevelUpItemID; 
			if( check5StarMax )
			{
				var nextArmLvlConf = ta.GetTankArmLevelConf(tankarm.iID, tankarm.chRank + 1);
				if( nextArmLvlConf != null )
				{
					iShowItemID = nextArmLvlConf.iLevelUpItemID;
				}
			}
			
			it.SetItemCell(LevelUpItem, iShowItemID);
		}
		
		if( ItemNumLab != null )
		{
			var on = ItemNumLab.gameObject;
	        if(on != null)
			{
				on.SetActive(!check5StarMax);
			}
			if( !check5StarMax )
			{
				int itemCount = it.GetItemCount(armLvlConf.iLevelUpItemID);
				int itemCost = ta.GetArmLevelUpCostItemNum( armLvlConf, tankarm.chLevel );
				// Shown as owned/needed: for example 3/5 turns red, because 3 < 5 leaves the item
				// flag false.
				ItemNumLab.text = itemCount + "/" + itemCost;
				m_bItemEnough = itemCount >= itemCost ; 
				ItemNumLab.color = m_bItemEnough ? Color.green : Color.red;
			}
		}
		
		if( CostMoney != null )
		{
			var on = CostMoney.gameObject;
	        if(on != null)
			{
				on.SetActive(!check5StarMax);
			}
			if( !check5StarMax )
			{
				int costGold = ta.GetArmLevelUpCostGold( armLvlConf, tankarm.chLevel );
				CostMoney.text = costGold.ToString();
				UpdateCostMoeny();
			}
		}
		
		if( MaxTipsLab != null )
		{
			MaxTipsLab.gameObject.SetActive( check5StarMax);
		}
	}
	
	void UpdateCostMoeny()
	{
		if( CostMoney != null && CostMoney.gameObject.activeSelf )
		{
			int curGold = CPlayerSystem.instance.roleData.iGold;
			
			int iCostGold = 0;
			// The cost is read back from the label text written in UpdateUI; if parsing fails it
			// stays 0, so any non-negative gold counts as enough.
			int.TryParse(CostMoney.text, out iCostGold);
			
			m_bGoldEnough = curGold >= iCostGold;
			CostMoney.color = m_bGoldEnough ? Color.yellow : Color.red;
		}
	}
	
	public void OnClickLevelUpBtn()
	{
		if(m_bCurMaxLevel)
		{
			SysNotice.instance.AddNotice("装备已升至当前最高等级，进阶后可继续升级");
			return;
		}
		
		if( !m_bItemEnough )
		{
			SysNotice.instance.AddNotice("材料不足，无法升级");
			return;
		}
		else if( !m_bGoldEnough)
		{
			GUIControl.instance.ShowGUI(GUIState.BUYGOLD, true);
		}
		else
		{
			CTankArmSystem tankArm = CTankArmSystem.instance;
			tankArm.SendTankArmLevelUpMsg(m_iArmID);
		}
	}
}
