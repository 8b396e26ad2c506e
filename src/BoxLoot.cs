/*
 * Turns a loot notification into one BoxLootSingle prefab per loot group and adds each to
 * GroupList, which the LootGroup base then scrolls through; a lone group sits under ItemListGO,
 * several go into the scroll view.
 */
using UnityEngine;
using cs;

public class BoxLoot : LootGroup
{
	public static BoxLoot instance = null;
	private string PrefName = "Prefabs/GUI/Loot/BoxLootSingle";
	private Vector3 SingleGroupBasePos = new Vector3(0, 0, 0);
	private Vector3 MultiGroupBasePos = new Vector3(-240, 160, 0);

	void Awake()
	{
		instance = this;
	}

	public void SetLootResult(CSLootNotifyS result)
	{
		// Destroys groups from an earlier result first, so GroupList matches only this one.
		ClearGroupData();
		
		GroupCount = result.bLootCount;
		MultiGroupGO.SetActive(GroupCount > 1);

		Vector3 baseGroupPos = GroupCount > 1 ? MultiGroupBasePos : SingleGroupBasePos;
		int index = 0;
		for (int i = 0; i < GroupCount; i++) {	
			GameObject group = (GameObject)GameObject.Instantiate(Resources.Load(PrefName));
			if (group == null) {
				return;
			}
			index = i + 1;
			
			if (GroupCount == 1) {
				group.name = "SingleBox";
				group.transform.parent = ItemListGO.transform;
				group.transform.localPosition = new Vector3(-240, 120, 0);
			} else {
				group.name = "Box" + i;
				group.transform.parent = ScrollView.gameObject.transform;
				// Groups stack downward from the base position; with the default SingleHeight of
				// -100 and three groups, y is 160, 60 and -40.
				group.transform.localPosition = new Vector3(0, SingleHeight * i, 0) + baseGroupPos;
			}
			group.transform.localScale = new Vector3(1, 1, 1);
			
			BoxLootSingle single = group.GetComponent<BoxLootSingle>();
			if (single != null) {
				single.SetData(result.astLootInfos[i], index);
			}

			GroupList.Add(group);
		}
	}

	public override void OpenLootEffectEnd(AnimationMessager.SkillAnimationParams a)
	{
		if (a.step == 1)
		{
			// Step 1 still falls through to the base, so the list, sound and splash mask appear on
			// every callback.
			OpenLootEffect.SetActive(false);
		}

		base.OpenLootEffectEnd(a);
	}
	
	public void QuitThisDlg()
    {
        GUIControl.instance.ShowGUI(GUIState.BOXLOOT, false);
    }
}
