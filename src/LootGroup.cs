/*
 * Base for box-loot dialogs that reveals the item list after an open effect and then auto-scrolls
 * through the groups in GroupList one at a time. A small state machine alternates pauses of
 * scrollTimeDelta seconds with scroll steps driven in Update. A group holding a whole-card item
 * hands off to CTankRoleSystem, and scrolling resumes only when the CloseWholeCardLoot message
 * calls TakeScroll. The quit button appears when scrolling ends or when there is at most one
 * group.
 */
using UnityEngine;
using System.Collections.Generic;

public class LootGroup : MonoBehaviour
{
    public GameObject OpenLootEffect;
    public GameObject QuitBtn;
    public GameObject ItemListGO;
	public GameObject MultiGroupGO;
    public GameObject SplashMask;
    public UIScrollView ScrollView;

	private float curScrollPos;
	private int curScrollGroupIdx;
	public float SingleHeight = -100;
	private enum ScrollState { State_Scroll, State_Wait, State_End };
	protected int GroupCount = 6;
	protected List<GameObject> GroupList = new List<GameObject>();
	private float scrollTimeDelta = 0.5f;
	private ScrollState curScrollState = ScrollState.State_End;

	void Start ()
	{
		Messenger.AddListener("CloseWholeCardLoot", TakeScroll);
	}

    void OnEnable()
    {
        if (OpenLootEffect != null)
        {
            OpenLootEffect.SetActive(true);            
        }

		if (ItemListGO != null)
		{
            // Without an open effect the list shows and scrolling starts at once; with one, the
            // list waits for OpenLootEffectEnd.
            ItemListGO.SetActive(OpenLootEffect == null);
            if (OpenLootEffect == null)
            {
				BeginScroll();
				AudioManager.instance.PlayEffectSoundByType(ClipType.BOXLOOT, false, 0);
			}
		}

        if (QuitBtn != null)
        {
            QuitBtn.SetActive(false);
        }
    }

	public virtual void OpenLootEffectEnd(AnimationMessager.SkillAnimationParams a)
	{
		ItemListGO.SetActive(true);
		AudioManager.instance.PlayEffectSoundByType(ClipType.BOXLOOT, false, 0);
		SplashMask.SetActive(true);
	}

	public void BeginScroll() 
	{
		if (GroupCount > 1) {
			ScrollView.ResetPosition();
			curScrollPos = 0;
			curScrollGroupIdx = 0;
			curScrollState = ScrollState.State_Wait;
			// Invoke looks TakeScroll up by name, so renaming that method breaks the timer.
			Invoke("TakeScroll", scrollTimeDelta);
		} else {
			QuitBtn.SetActive(true);
		}
	}

	void Update ()
	{
		if (curScrollState != ScrollState.State_Scroll) {
			return;
		}
		// Each group takes scrollTimeDelta seconds: with four groups, a step covers 0.25 of the
		// drag range in 0.5 seconds.
		float addValue = Time.deltaTime / scrollTimeDelta / GroupCount;
		curScrollPos += addValue;
		if (curScrollPos >= (float)(curScrollGroupIdx+1) / GroupCount) {
			curScrollGroupIdx ++;
			// Snaps to the group boundary so overshoot from a long frame does not carry into the
			// next step.
			curScrollPos = (float)curScrollGroupIdx / GroupCount;
			cs.CSItemID wholeCardInfo = GetWholeCardInfo(curScrollGroupIdx-1);
			if (wholeCardInfo != null) {
				CTankRoleSystem.instance.HandleWholeCard(wholeCardInfo);
			}
			if (curScrollGroupIdx == GroupCount) {
				curScrollState = ScrollState.State_End;
				QuitBtn.SetActive(true);
			} else {
				curScrollState = ScrollState.State_Wait;
				if (wholeCardInfo == null) {
					Invoke("TakeScroll", scrollTimeDelta);
				}
			}
		}

		ScrollView.SetDragAmount(0, curScrollPos, false);
	}

	private void TakeScroll() {
		if (curScrollState == ScrollState.State_End) {
			// Ignored once scrolling has ended, so a late timer or message cannot restart it.
			return;
		}
		curScrollState = ScrollState.State_Scroll;
		AudioManager.instance.PlayEffectSoundByType(ClipType.BOXLOOT_SCROLL, false, 0);
	}

	private cs.CSItemID GetWholeCardInfo(int iIdx) 
	{
		if (iIdx < 0 || iIdx >= GroupList.Count) {
			return null;
		}
		BoxLootSingle group = GroupList[iIdx].GetComponent<BoxLootSingle>();
		if (group == null) {
			return null;
		}
		return group.WholeCardInfo;
	}

    public virtual void QuitThisDlg()
    {
        gameObject.SetActive(false);
    }

	protected void ClearGroupData() {
		for (int i = 0; i < GroupList.Count; i++) {
			GroupList[i].transform.parent = null;
			DestroyImmediate(GroupList[i]);
		}
		GroupList.Clear();
	}
}
