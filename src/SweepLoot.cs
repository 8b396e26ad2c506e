/*
 * Builds the sweep loot screen with one SweepLootSingle prefab per loot group and records the
 * commander XP at that moment. On closing, it reopens the single-loot GUI and hands that XP to
 * AwardLootResult as the value before the battle, then shows its first panel.
 */
using UnityEngine;
using cs;
using conf;

public class SweepLoot : LootGroup
{
    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one referenced.
    /// </summary>
    public static SweepLoot instance = null;
    private int          m_iOldXP        = 0;

    private string PrefName = "Prefabs/GUI/Loot/SweepLootSingle";

    private Vector3 SingleGroupBasePos = new Vector3(0.0f, 0.0f, 0.0f);
    private Vector3 MultiGroupBasePos = new Vector3(-240.0f, 160.0f, 0.0f);

    private void Awake() 
    { 
        instance = this;
    }

    public void SetLootResult(CSLootNotifyS result)
    {
        ClearGroupData();
        GroupCount = result.bLootCount;
        MultiGroupGO.SetActive(GroupCount > 1);

        // With several groups, boxes are stacked from MultiGroupBasePos: box i sits at (-240, 160
        // + SingleHeight × i).
        Vector3 basePos = GroupCount > 1 ? MultiGroupBasePos : SingleGroupBasePos;

        int iBoxId = 0;
        for (int i = 0; i < GroupCount; i++)
        {
            GameObject icon = Instantiate(Resources.Load(PrefName)) as GameObject;
            if (icon == null)
            {
                // A failed load stops the loop and keeps the boxes already built.
                return;
            }
            // Box IDs passed to SetData start at 1.
            iBoxId = i + 1;

            if (GroupCount == 1)
            {    //单个数据的话位置填写死;
                icon.name = "SingleBox";
                icon.transform.parent = ItemListGO.transform;
                icon.transform.localPosition = new Vector3(-240.0f, 120.0f, 0.0f);
            }
            else
            {
                icon.name = "Box" + i;
                icon.transform.parent = ScrollView.gameObject.transform;
                icon.transform.localPosition = new Vector3(0.0f, SingleHeight * i, 0.0f) + basePos;
            }

            icon.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            SweepLootSingle ss = icon.GetComponent<SweepLootSingle>();
            if (ss != null)
            {
                ss.SetData(result.astLootInfos[i], iBoxId);
            }
            GroupList.Add(icon);
        }
        CPlayerSystem sys = CGameRoot.GetGameSystem<CPlayerSystem>();
        if (sys)
        {
            // XP is read after the boxes are built and used later by QuitThisDlg.
            m_iOldXP = (int)sys.roleData.llXp;
        }
    }

    public override void OpenLootEffectEnd(AnimationMessager.SkillAnimationParams a)
    {
        OpenLootEffect.SetActive(false);

        // The open effect is hidden before the base class handles the end of the effect.
        base.OpenLootEffectEnd(a);
    }

    public override void QuitThisDlg()
    {
        gameObject.SetActive(false);

        if (GUIControl.instance)
        {
            GUIControl.instance.ShowGUI(GUIState.LOOTSINGLE, true);
        }

        if (AwardLootResult.instance)
        {
            AwardLootResult.instance.SetXP(m_iOldXP);
            AwardLootResult.instance.ShowFirstPanel();
        }
    }
}
