/*
 * Looks up an item's shop, slot index, money type and price from the item and shop tables, and
 * drives a popup that buys 1 or 5 of that item. BuyItemData does the same lookup into plain fields
 * with no UI. Init must run before BuyOne or BuyFive, since the request and the money check use
 * the values it stores. Awake subscribes to shop replies, and a successful buy reply for the same
 * shop and slot closes the popup and fires the stored skill button.
 */
using UnityEngine;
using conf;
using cs;

public class BuyItemData {

	// 商品ID
	public int iItemID;
	public int iItemNum;
	
	// 商店ID
	public int iShopID;
	// 商品Index
	public int iIdxInShop = -1;

	// 货币类型
	public int iMoneyType = 1;
	// 游戏币数量
	public int iPrice;
	
	
	public int iIntParam;

	/// <summary>
	/// Stores the request, then copies shop ID, slot index, money type and price from the first
	/// slot in the item's shop whose item ID matches. If the item or shop record is missing, or no
	/// slot matches, those fields keep their earlier values (index -1 and type 1 on a new object).
	/// </summary>
	public void SetData(int id, int num, int iParam = 0)
	{
		iItemID = id;
		iItemNum = num;
		iIntParam = iParam;

		conf.ResItem itemInfo = CItemSystem.instance.GetItemFromTableByID(iItemID);
		if (itemInfo == null)
		{
			return;
		}

		conf.ResShopDesc shopConfig = ResCtrlSystem.instance.resShop.GetRecord(itemInfo.iShopID);
		if (shopConfig == null)
		{
			return;
		}
		
		iShopID = itemInfo.iShopID;
		
		for (int i = 0; i < shopConfig.astItems.Length; ++i)
		{
			conf.ResShopItemDesc shopItem = shopConfig.astItems[i];
			if (shopItem.iItemID != iItemID)
			{
				continue;
			}
			iIdxInShop = i;
			iMoneyType = shopItem.chMoneyType;
			iPrice = shopItem.iMoneyPrice;
			break;
		}
	}
}

public class BuySingleItem : MonoBehaviour {
	
	public UILabel BuyInfo;
	public UILabel OnePrice;
	public UILabel MultiPrice;
	
	public UISprite OneMoneyType;
	public UISprite MultiMoneyType;
	
	private ResCtrlSystem m_ResSystem;
	
	// 商品ID
	private int m_iItemID;
	
	// 商店ID
	private int m_iShopID;
	// 商品Index
	private int m_iIdxInShop = -1;
	
	// 货币类型
	private int m_iMoneyType = 1;
	// 游戏币数量
	private int m_iPrice;
	
	private bool m_bUseAfterBuy;
	private SkillBtn m_skillBtn;

	void Awake()
	{
		m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		
		EventDispatcher eventDisp = CGameRoot.GetGameSystem<EventDispatcher>();
		eventDisp.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_SHOP, OnShopNetCmd);
	}

	/// <summary>
	/// Only the first matching slot sets the price labels. If the item, shop or slot is missing,
	/// the labels keep whatever they showed before.
	/// </summary>
	public void Init(int iItemID, bool bUseAfterBuy, SkillBtn button)
	{
		m_iItemID = iItemID;
		m_bUseAfterBuy = bUseAfterBuy;
		m_skillBtn = button;

		string sItemName = CItemSystem.instance.GetItemNameByID(iItemID);

		conf.ResItem itemInfo = CItemSystem.instance.GetItemFromTableByID(iItemID);
		if (itemInfo == null)
		{
			return;
		}
		conf.ResShopDesc shopConfig = m_ResSystem.resShop.GetRecord(itemInfo.iShopID);
		if (shopConfig == null)
		{
			return;
		}

		BuyInfo.text = "马上购买使用" + sItemName + "消灭敌人!";
		
		m_iShopID = itemInfo.iShopID;
		
		for (int i = 0; i < shopConfig.astItems.Length; ++i)
		{
			conf.ResShopItemDesc shopItem = shopConfig.astItems[i];
			if (shopItem.iItemID != iItemID)
			{
				continue;
			}
			m_iIdxInShop = i;
			m_iMoneyType = shopItem.chMoneyType;
			OneMoneyType.spriteName = "GoldIcon";
			// Type 2 shows the diamond icon; every other type keeps the gold icon.
			if (m_iMoneyType == 2) {
				OneMoneyType.spriteName = "DiamondIcon";
			}

			m_iPrice = shopItem.iMoneyPrice;
		
			OnePrice.text = "购买1个      " + m_iPrice;
			// The five-pack price is plain multiplication, e.g. a unit price of 20 shows 100.
			MultiPrice.text = "购买5个      " + m_iPrice * 5;

			break;
		}
	}

	public void BuyOne()
	{
		BuyItem(m_iShopID, m_iIdxInShop, 1);
	}
	
	public void BuyFive()
	{
		BuyItem(m_iShopID, m_iIdxInShop, 5);
	}
	
	public void CloseDlg()
	{
		gameObject.SetActive(false);
		GameManager.instance.PauseGame(false);
	}

	/// <summary>
	/// The money check uses the total, e.g. price 20 × 5 = 100. If the check fails, no request is
	/// sent.
	/// </summary>
	private void BuyItem(int iShopID, int iIdx, int iCount)
	{
		CPlayerSystem playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();
		if (playerSystem == null)
		{
			return;
		}
		if (false == playerSystem.CheckMoneyGuide(m_iMoneyType, m_iPrice * iCount))
		{
			return;
		}
		
		CSCltPkgBody pkgBody = new CSCltPkgBody();
		pkgBody.construct((long)CS_CMD_TYPE.CS_CMD_SHOP);
		
		pkgBody.stShop.chOperation = 1;
		// stData is constructed with 1 before its stShopBuy fields are filled, matching operation
		// 1, which OnShopNetCmd reads back.
		pkgBody.stShop.stData.construct(1);
		pkgBody.stShop.stData.stShopBuy.iItemID = m_iItemID;
		pkgBody.stShop.stData.stShopBuy.iShopID = iShopID;
		// The slot index is sent as a byte, so it must fit 0–255.
		pkgBody.stShop.stData.stShopBuy.bItemIndex = (byte)iIdx;
		pkgBody.stShop.stData.stShopBuy.iNum = iCount;
		
		CGameRoot.GetGameSystem<NetworkSystem>().SendMsg(pkgBody, CS_CMD_TYPE.CS_CMD_SHOP);
	}

	/// <summary>
	/// Returns EVENT_CONTINUE on every path so other listeners still see the reply. Replies with a
	/// non-zero nEno, another operation, or a different shop or slot change nothing here.
	/// </summary>
	private HandleEventReturns OnShopNetCmd(EventBase eventBase)
	{
		CSSvrPkgBody svrBody = eventBase.eventValue as CSSvrPkgBody;
		if (svrBody != null)
		{
			CSShopS shopCmd = svrBody.stShop;

			if (shopCmd.nEno != 0)
			{
				return HandleEventReturns.EVENT_CONTINUE;
			}

			switch (shopCmd.chOperation)
			{
			case 1:
			{
				// Buy Item Succ
				if (shopCmd.stData.stShopBuy.iShopID == m_iShopID &&
				    shopCmd.stData.stShopBuy.bItemIndex == m_iIdxInShop)
				{
					CollectStageStaticsData(shopCmd.stData.stShopBuy.iNum);

					CloseDlg();
					// Runs after CloseDlg, so the skill fires with the popup hidden and
					// PauseGame(false) already called.
					m_skillBtn.UseSkill();
				}
				else
				{
					return HandleEventReturns.EVENT_CONTINUE;
				}
			}
			break;
			default:
				break;
			}
		}
		
		return HandleEventReturns.EVENT_CONTINUE;
	}

	private void CollectStageStaticsData(int iCount)
	{
		// Only bomb purchases are counted; the quantity from the reply, not the requested one, is
		// added to the bomb tally.
		if (m_iItemID != CItemSystem.BOMB_ITEMID)
		{
			return;
		}

		CGameSafe gameSafe = CGameRoot.GetGameSystem<CGameSafe>();

		Bomb bomb = gameSafe.GetBomb();
		bomb.iBombCount2 += iCount;
	}
};
