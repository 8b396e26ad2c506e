/*
 * Shows one shop slot (icon, price, money-type sprite, optional name and description, and how many
 * the player already owns) and sends a buy request for it. InitItem must be called before the buy
 * button or the owned-count refresh, since both rely on the item ID, price and slot it stores.
 */
using UnityEngine;
using conf;

public class EndlessShopItem : MonoBehaviour
{
	public UISprite iconSpr;
	public UISprite priceSpr;
	public UILabel priceNumLab;
	public UILabel itemOwnNumLab;

	public UILabel itemNameLab;
	public UILabel itemDescLab;

	private ResCtrlSystem _resSystem;
	private CItemSystem _itemSystem;
	private int _idx;
	private int _shopID;
	
	private int _itemID;
	private int _itemNum;
	private int _iMoneyType;
	private int _iPrice;
	
	void Awake()
	{
		_resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		_itemSystem = CGameRoot.GetGameSystem<CItemSystem>();
	}
	
	/// <summary>
	/// Reads the slot by index directly, so iIdx must lie within the shop's item list. A missing
	/// item record stops setup after the item ID and stack size are stored, leaving the icon, price
	/// and labels unset.
	/// </summary>
	public void InitItem(int iShopID, int iIdx)
	{
		_idx = iIdx;
		_shopID = iShopID;
		
		conf.ResShopDesc shopDesc = _resSystem.resShop.GetRecord(iShopID);
		if (shopDesc == null)
		{
			return;
		}
		
		_itemID = shopDesc.astItems[_idx].iItemID;
		_itemNum = shopDesc.astItems[_idx].iItemNum;
		conf.ResItem itemRes = _resSystem.resItemBag.GetRecord(_itemID);
		if (itemRes == null)
		{
			Debug.Log("EndlessShopItem: InitItem: get item res by [" + _itemID + "] fail");
			return;
		}
		
		iconSpr.spriteName = Common.UTF8ByteToString(itemRes.szIcon);
		_iPrice = shopDesc.astItems[_idx].iMoneyPrice;
		priceNumLab.text = _iPrice.ToString();
		_iMoneyType = shopDesc.astItems[_idx].chMoneyType;
		priceSpr.spriteName = Common.GetPriceSpriteByType(_iMoneyType);
		
		UpdateShopItemOwnInfo();
		
		if (null != itemNameLab)
		{
			itemNameLab.text = _itemSystem.GetItemNameByID(_itemID);
		}

		if (null != itemDescLab)
		{
			itemDescLab.text = Common.UTF8ByteToString(itemRes.szFuncDesc);
		}

	}
	
	public void OnClickBuyBtn()
	{
		CPlayerSystem playerSystem = CPlayerSystem.instance;
		// Cost is the slot price, which already covers the slot's whole stack.
		if (false == playerSystem.CheckMoneyGuide(_iMoneyType, _iPrice))
		{
			return;
		}
		
		CTradeSystem tradeSystem = CTradeSystem.instance;
		// Requests the slot's whole stack (_itemNum), matching the single slot price checked
		// above.
		tradeSystem.SendBuyItemMsg(_shopID, _idx, _itemNum);
	}

	#region UpdateShopItemOwnInfo

	//更新 商店 道具数量信息
	public bool UpdateShopItemOwnInfo()
	{
		// Returns false only when there is no count label. The label's parent is shown with the
		// count when the player owns at least one, except for item ID 101, which always hides it.
		if (null != itemOwnNumLab)
		{

			int count = _itemSystem.GetItemCount(_itemID);
		
			
			if (count > 0 && _itemID != 101)
			{
				if(itemOwnNumLab.transform.parent.gameObject.activeInHierarchy == false)
				{
					itemOwnNumLab.transform.parent.gameObject.SetActive(true);
				}
				itemOwnNumLab.text = count.ToString();
			}
			else
			{
				itemOwnNumLab.transform.parent.gameObject.SetActive(false);
			}
			return true;
		}
		return false;
	}

	#endregion


}
