/*
 * Shows a lottery result. OnEnable shows the opening effect and hides the items and price bar.
 * SetLootResult must run first: it shuffles the first loot group, fills the item cells and records
 * the lottery type and count used for the price and for rebuying. OpenLootEffectEnd then reveals
 * the items, plays the loot sound, clears the lottery lock and, one second later, passes any
 * whole-card item to the tank role system.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using cs;

/// <summary>
/// 抽奖掉落显示（调用本脚本前需要先调用LotteryResult脚本进行数据保存）
/// </summary>
public class LotteryLoot : MonoBehaviour {

	//抽奖动画物体
	public GameObject OpenLootEffect;

	//抽奖掉落物体
	public GameObject LootItems;

	//底部显示价格的位置的Group
	public GameObject BottomGroup;
	
	//价格单位的Sprite
	public UISprite MoneySpr;
	
	//价格显示label
	public UILabel PriceLab;

	//是否隐藏抽奖开箱的动画
	public bool bLootEffectHide = true;

	//抽奖道具对象
	public List<GameObject> LootItemList;

	//抽奖类型
	private int m_iLotteryType;

	private int m_iLotteryNum;

	private CSItemID wholeCardInfo;

	#region 接口

	void OnEnable () {
		if(OpenLootEffect != null) {
			OpenLootEffect.SetActive(true);
		}
		LootItems.SetActive(false);
		BottomGroup.SetActive(false);
	}

	/// <summary>
	/// 开箱动画播放结束
	/// </summary>
	/// <param name="a"></param>
	public void OpenLootEffectEnd (AnimationMessager.SkillAnimationParams a) {
		// The opening effect hides only on step 1 when bLootEffectHide is set, but the items are
		// revealed on every call.
		if(bLootEffectHide && a.step == 1) {
			OpenLootEffect.SetActive(false);
		}
		
		LootItems.SetActive(true);
		BottomGroup.SetActive(true);
		AudioManager.instance.PlayEffectSoundByType(ClipType.BOXLOOT, false);
		CActivitySystem.instance.m_LotteryLock = false;

        // Invoke looks the method up by its name string, so renaming ShowWholeCard silently breaks
        // this delayed call.
        Invoke("ShowWholeCard", 1f);
	}

    private void ShowWholeCard()
    {
        CTankRoleSystem.instance.HandleWholeCard(wholeCardInfo);
    }

	/// <summary>
	/// 验证抽奖结果
	/// </summary>
	/// <param name="result"></param>
	public void SetLootResult (CSLootNotifyS result) {
		int iLootCount = result.bLootCount;
		if(iLootCount <= 0) {
			return;
		}

        // Only astLootInfos[0] is displayed. Each slot is swapped with a random index to vary the
        // order, and items beyond LootItemList.Count are not shown.
        wholeCardInfo = null;
		CSLootInfoS infos = result.astLootInfos[0];
		for(int i = 0; i < infos.bLootNum; i++) {
			int iTargetIndex = UnityEngine.Random.Range(0, infos.bLootNum - 1);
			Swap(infos.astLootItems, i, iTargetIndex);
		}

		for(int i = 0; i < infos.bLootNum && i < LootItemList.Count; i++) {
			SetItemData(infos.astLootItems[i], LootItemList[i]);
		}

		// Reasons 3, 4 and 12 map to lottery types 1, 2 and 3. Any other reason keeps the type
		// from the previous result.
		switch(result.bReason) {
			case 3://菜刀抽奖
				m_iLotteryType = 1;
				break;
			case 4://钥匙剑抽奖
				m_iLotteryType = 2;
				break;
			case 12://点击武器
				m_iLotteryType = 3;
				break;
		}
		// Any result with more than one item is treated as a ten-draw, and that count is reused
		// for the price and for rebuying.
		m_iLotteryNum = (infos.bLootNum > 1) ? 10 : 1;

		//显示抽奖价格
		MoneyUnit mu = CActivitySystem.instance.GetLotteryMoney(m_iLotteryType, m_iLotteryNum);
		
		if(MoneySpr != null) {
			MoneySpr.spriteName = Common.GetPriceSpriteByType(mu.chMoneyType);
		}
		
		if(PriceLab != null) {
			PriceLab.text = mu.iMoneyPrice.ToString();
		}
	}

	/// <summary>
	/// 把某个数组内index和index2的位置调换
	/// </summary>
	/// <param name="array"></param>
	/// <param name="indexA"></param>
	/// <param name="indexB"></param>
	private static void Swap<T>(T[] array, int indexA, int indexB) {
		T temp = array[indexA];
		array[indexA] = array[indexB];
		array[indexB] = temp;
	}

	/// <summary>
	/// 把物品信息放入到GameObject中
	/// </summary>
	/// <param name="item"></param>
	/// <param name="itemGo"></param>
	public void SetItemData (CSItemID item, GameObject itemGo) {
		if(itemGo == null) {
			return;
		}

		ItemDB dbItem = new ItemDB();
		dbItem.iID = item.iResID;
		dbItem.wNum = item.wNum;
		ItemCell cell = itemGo.transform.GetComponent<ItemCell>();
		if(cell != null) {
			cell.ShowName = true;
            cell.ShowEffect = true;
			cell.SetItemData(dbItem, true);
		}

        // If several whole-card items appear, the last one filled is the one handed on later.
        if (CItemSystem.IsWholeCard(dbItem.iID))
        {
            wholeCardInfo = item;
        }
	}

	/// <summary>
	/// 再次购买道具
	/// </summary>
	public void OnClickRebuyBtn () {
		CActivitySystem.instance.SendLotteryMsg(m_iLotteryType, m_iLotteryNum);
	}
	//退出界面
	public void QuitThisDlg() {
		this.gameObject.SetActive(false);
	}

	#endregion
}
