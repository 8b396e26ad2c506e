/*
 * Presents the first loot group of a result one click at a time: gained XP with an animated bar, a
 * level-up panel, the money total, then each remaining item. SetXP and SetLootResult load the
 * data. OnClickPanel moves through those stages in that order, skips any that are empty and closes
 * the dialog after the last one. The XP coroutine also decides whether the level-up stage follows.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using cs;

public class LootMulti : MonoBehaviour
{
	public GameObject LootItemPanel;
	public ItemCell lootItemCell;
    public UILabel lootItemName;
	public ParticleSystem ItemEffect;
    public GameObject AddXPPanel;
    public GameObject LevelUpPanel;
	
	/// <summary>
	/// Money amount pulled out of the loot list; shown as its own stage rather than as an item.
	/// </summary>
	protected int lootMoney = 0;
	protected int _XPBefore, _XPAfter, _newLevel;
	protected enum ResultState {State_None, State_GetMoney, State_GetXP, State_LevelUp, State_GetItem, State_Max};
    protected ResultState CurState;
	protected List<ItemDB> LootItems = new List<ItemDB>();
	protected int iCurItemIdx = 0;

    public void Start()
    {
        // Start zeroes the money and state, so SetLootResult must come after Start for its money
        // to survive.
        lootMoney = 0;
        LootItemPanel.SetActive(false);
        CurState = ResultState.State_None;
    }

    public void SetXP(int XPBefore, int XPAfter)
    {
        _XPBefore = XPBefore;
        _XPAfter = XPAfter;
    }

	public void SetLootResult(CSLootNotifyS result)
	{
		// Resets only loot state; the XP values set by SetXP are kept.
		lootMoney = 0;
		LootItems.Clear();
		CurState = ResultState.State_None;
		iCurItemIdx = 0;
		
		CSLootInfoS groupInfo = result.astLootInfos[0];
		for (int i = 0; i < groupInfo.bLootNum; ++i) {
			if (groupInfo.astLootItems[i].iResID == 1) { // 金币
				// Assigned rather than added, so with several money entries the last one wins.
				lootMoney = groupInfo.astLootItems[i].wNum;
				continue;
			}
			ItemDB itemDB = new ItemDB();
			itemDB.iID = groupInfo.astLootItems[i].iResID;
			itemDB.wNum = groupInfo.astLootItems[i].wNum;
			LootItems.Add(itemDB);
		}
	}

    private IEnumerator ShowAddXP()
    {
        // Child paths must match the prefab; Transform.FindChild returns null for a missing path
        // and the following .gameObject then throws.
        UILabel level = AddXPPanel.transform.FindChild("PlayerFrame/Level").gameObject.GetComponent<UILabel>();
        UILabel name = AddXPPanel.transform.FindChild("PlayerFrame/Name").gameObject.GetComponent<UILabel>();
        UILabel addXP = AddXPPanel.transform.FindChild("XPBar/Text").gameObject.GetComponent<UILabel>();
        UISlider bar = AddXPPanel.transform.FindChild("XPBar").gameObject.GetComponent<UISlider>();
        UITexture headImg = AddXPPanel.transform.FindChild("UserFrame/Img").gameObject.GetComponent<UITexture>();
        CPlayerSystem playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();

        int currLevel = playerSystem.GetLevel(_XPBefore);
        int destLevel = playerSystem.GetLevel(_XPAfter);
        int currXP = playerSystem.GetLevelXP(_XPBefore);
        int destXP = playerSystem.GetLevelXP(_XPAfter);

        // Bar positions are encoded as level plus fraction: 40 of 100 XP at level 3 gives 3.4, and
        // 20 of 200 at level 4 gives 4.1.
        float currBarValue = (float)currXP / playerSystem.GetLevelMaxXP(currLevel) + currLevel;
        float destBarValue = (float)destXP / playerSystem.GetLevelMaxXP(destLevel) + destLevel;

        // Covers half the distance per second, so the fill takes about two seconds; from 3.4 to
        // 4.1 it advances 0.35 per second.
        float scale = (destBarValue - currBarValue) / 2;

        string url = CPlayerSystem.GetUrlHeadFromQQOrWeixin(Common.ByteToString(playerSystem.roleAccountData.szPicUrl));
        Texture2D img;
        // The head image is set only if the downloader has already cached it.
        if (ImageDownloader.Instance.ImageDictionary.TryGetValue(url, out img))
        {
            headImg.mainTexture = img;
        }
        
        // _newLevel is zero when no level is gained; OnClickPanel treats
        // nonzero as a level-up.
        if (destLevel > currLevel)
        {
            _newLevel = destLevel;
        }
        else
        {
            _newLevel = 0;
        }

        name.text = Common.UTF8ByteToString(playerSystem.roleAccountData.szNickName);
        addXP.text = "Exp +" + (_XPAfter - _XPBefore);

        // Each frame shows the whole part as the level and the fraction as the bar fill, so the
        // bar empties and the label ticks up when a level is crossed.
        while (currBarValue <= destBarValue)
        {
            currLevel = Mathf.FloorToInt(currBarValue);
            level.text = "Lv." + currLevel;
            bar.value = currBarValue - currLevel;

            currBarValue += Time.deltaTime * scale;

            yield return null;
        }
    }

    private void ShowLevelUp()
    {
        UILabel level = LevelUpPanel.transform.FindChild("Head/PlayerFrame/Level").gameObject.GetComponent<UILabel>();
        UILabel name = LevelUpPanel.transform.FindChild("Head/PlayerFrame/Name").gameObject.GetComponent<UILabel>();
        UILabel newLevel = LevelUpPanel.transform.FindChild("NewLevel").gameObject.GetComponent<UILabel>();
        CPlayerSystem playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();
        level.text = "Lv." + playerSystem.roleData.iLevel;
        name.text = Common.UTF8ByteToString(playerSystem.roleAccountData.szNickName);
        newLevel.text = _newLevel.ToString();
    }

	/// <summary>
	/// First picks the next stage from the current one, then shows it. State_GetItem matches none
	/// of the first branches, so each further click stays there and shows the next item. With XP
	/// but no level gained, money and two items, the clicks show XP, money, item 0 and item 1, and
	/// the fifth click closes.
	/// </summary>
	public virtual void OnClickPanel()
	{
		if (CurState == ResultState.State_None) {
            if (_XPBefore < _XPAfter)
            {
                CurState = ResultState.State_GetXP;
            }
            else if (lootMoney > 0)
            {
                CurState = ResultState.State_GetMoney;
            }
            else if (LootItems.Count > 0)
            {
                CurState = ResultState.State_GetItem;
            }
            else
            {
                QuitThisDlg();
                return;
            }
		} else if (CurState == ResultState.State_GetXP) {
            AddXPPanel.SetActive(false);
            if (_newLevel != 0)
            {
                CurState = ResultState.State_LevelUp;
            }
            else if (lootMoney > 0)
            {
                CurState = ResultState.State_GetMoney;
            }
            else if (LootItems.Count > 0)
            {
                CurState = ResultState.State_GetItem;
            }
            else
            {
                QuitThisDlg();
                return;
            }
        } else if (CurState == ResultState.State_LevelUp) {
            LevelUpPanel.SetActive(false);
            if (lootMoney > 0)
            {
                CurState = ResultState.State_GetMoney;
            }
            else if (LootItems.Count > 0)
            {
                CurState = ResultState.State_GetItem;
            }
            else
            {
                QuitThisDlg();
                return;
            }
        } else if (CurState == ResultState.State_GetMoney) {
			if (LootItems.Count > 0) {
				CurState = ResultState.State_GetItem;
			} else {
				QuitThisDlg();
				return;
			}	
		}

        if (CurState == ResultState.State_GetXP)
        {
            AddXPPanel.SetActive(true);
            // StartCoroutine runs ShowAddXP up to its first yield at once, so _newLevel is already
            // set when the next click reads it.
            StartCoroutine(ShowAddXP());
        }
        else if (CurState == ResultState.State_LevelUp)
        {
            LevelUpPanel.SetActive(true);
            ShowLevelUp();
        }
        else
        {
            LootItemPanel.SetActive(true);

            ItemDB itemDB = null;
            string itemName = string.Empty;
            if (CurState == ResultState.State_GetMoney)
            {
                itemDB = new ItemDB();
                // The money stage reuses the item cell with resource 1 and count 1; the amount
                // appears only in the label.
                itemDB.iID = 1;
                itemDB.wNum = 1;
                itemName = "获得金钱： " + lootMoney;
            }
            else if (CurState == ResultState.State_GetItem)
            {
                // Entries with ID 5 are never shown; if only those remain, the click closes the
                // dialog.
                while (iCurItemIdx < LootItems.Count && LootItems[iCurItemIdx].iID == 5)
                {
                    iCurItemIdx++;
                }
                if (iCurItemIdx >= LootItems.Count)
                {
                    QuitThisDlg();
                    return;
                }

                itemDB = LootItems[iCurItemIdx];
                itemName = CItemSystem.instance.GetItemNameByID(LootItems[iCurItemIdx].iID);
                iCurItemIdx++;
            }

            lootItemCell.gameObject.SetActive(true);
            lootItemCell.Data = itemDB;
            lootItemName.text = itemName;

            // Simulate(0) rewinds the particle effect so it replays from the start on each click.
            ItemEffect.Simulate(0);
            ItemEffect.Play();
        }
	}

	protected virtual void QuitThisDlg()
	{
		gameObject.SetActive(false);
	}
}
