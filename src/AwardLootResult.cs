/*
 * Stores itself as the static instance, forwards loot results to its base unchanged, and closes by
 * hiding the LOOTSINGLE GUI.
 */
using UnityEngine;
using cs;

public class AwardLootResult : LootOneByOne
{
	public static AwardLootResult instance = null;

    void Awake()
    {
        instance = this;
    }

	public override void SetLootResult(CSLootNotifyS result)
	{
        base.SetLootResult(result);
	}

    protected override void QuitThisDlg()
    {
        GUIControl.instance.ShowGUI(GUIState.LOOTSINGLE, false);
    }
}
