/*
 * Shows up to three boss-stage reward boxes, each with the first item of one loot group and a box
 * name looked up by loot ID. Enabling plays the open effect and hides the items. Animation
 * callbacks then hide the effect at step 1, and at any other step they reveal the items with a
 * sound. Closing hands back to the endless score panel.
 */
using UnityEngine;
using System.Collections.Generic;
using cs;

public class EndlessBossLoot : MonoBehaviour
{
    private const int ENDLESS_BOSSBOX_NUM = 3;	// Boss关的战利品界面箱子按钮个数
    public static EndlessBossLoot instance;
    public GameObject BossLootGo;
    public GameObject OpenLootEffect;
    public GameObject LootItems;
    public List<GameObject> LootItemList;
    public List<UILabel> LootBoxList;

    private int m_iLootBoxNum;
    private Dictionary<int, string> m_BossBoxName;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Maps the loot IDs stored in endless hard-code config slots 0 to 2 to box display names;
        // Add throws if two slots hold the same ID. SetLootResult reads this map, so it must run
        // after Start.
        m_BossBoxName = new Dictionary<int, string>();
        m_BossBoxName.Add(Common.GetHardCodeValue((int)conf.ResHardCode.HARDCODE_ID_ENDLESS_CONF, 0, 0), "金宝箱");
        m_BossBoxName.Add(Common.GetHardCodeValue((int)conf.ResHardCode.HARDCODE_ID_ENDLESS_CONF, 1, 0), "银宝箱");
        m_BossBoxName.Add(Common.GetHardCodeValue((int)conf.ResHardCode.HARDCODE_ID_ENDLESS_CONF, 2, 0), "铜宝箱");
    }
    
    void OnEnable()
    {
        if (OpenLootEffect != null)
        {
            OpenLootEffect.SetActive(true);
        }
        LootItems.SetActive(false);
    }

    public void OpenLootEffectEnd(AnimationMessager.SkillAnimationParams a)
    {
        if (a.step == 1)
        {
            OpenLootEffect.SetActive(false);
        }
        else
        {
            LootItems.SetActive(true);
            AudioManager.instance.PlayEffectSoundByType(ClipType.BOXLOOT, false, 0);
        }
    }

    public void SetLootResult(CSLootNotifyS result)
    {
        BossLootGo.SetActive(true);
        int LootCount = (int)result.bLootCount;
        // A zero count returns after showing the panel, leaving the box slots as the previous call
        // set them.
        if (LootCount <= 0)
        {
            return;
        }
        // Clamped to the three slots: five groups show three boxes, while two groups show slots 0
        // and 1 and hide slot 2.
        int LootBoxCount = Mathf.Min((int)result.bLootCount, ENDLESS_BOSSBOX_NUM);
        Debug.Log("Boss Box Loot Num: " + LootBoxCount);

        for (int i = 0; i < ENDLESS_BOSSBOX_NUM; i++)
        {
            LootItemList[i].SetActive(i < LootBoxCount);
        }

        for (int i = 0, index = 0; index < LootBoxCount; i++, index++)
        {
            // Only the first item of each group is shown.
            SetItemData(result.astLootInfos[i].astLootItems[0], LootItemList[i]);
            if (m_BossBoxName.ContainsKey(result.astLootInfos[i].iLootID)) {
				LootBoxList[i].text = m_BossBoxName[result.astLootInfos[i].iLootID];
			} else {
				LootBoxList[i].text = string.Empty;
			}
        }
    }

    public void SetItemData(CSItemID item, GameObject itemGo)
    {
        if (itemGo == null)
        {
            return;
        }
        
        ItemDB itemInfo = new ItemDB();
        itemInfo.iID = item.iResID;
        itemInfo.wNum = item.wNum;
        
        ItemCell itemCell = itemGo.transform.GetComponent<ItemCell>();
        if (itemCell != null)
        {
            itemCell.ShowName = true;
            itemCell.ShowEffect = true;
            itemCell.SetItemData(itemInfo, true);
        }
    }

    public void QuitThisDlg()
    {
        BossLootGo.SetActive(false);
        EndlessScorePanel.instance.ShowSelf();
    }
}
