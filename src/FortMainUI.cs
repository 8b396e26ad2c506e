/*
 * Builds the fort map screen. Awake instantiates one stage item and one reward box per configured
 * position under FortsRoot. Start sizes the scroll clip, draws everything and subscribes to
 * "UpdateFortData", which redraws all items and the current-fight marker. OnEnable asks the fort
 * system for data each time the screen is shown. List position is the stage index given to each
 * item, so the two position arrays set how many stages and boxes exist. The screen also opens the
 * enemy panel, the help panel, the reset confirmation and the shop.
 */
using UnityEngine;
using System.Collections.Generic;

public class FortMainUI : MonoBehaviour 
{
	public static FortMainUI 	instance;

	public GameObject			FortsRoot;
	public GameObject			CurFightEff;
	public GameObject			FortDescPanel;
	public GameObject			HelpPanel;

	public Vector2[]			m_FortItemPos;
	public Vector2[]			m_FortBoxItemPos;

	UIScrollView				ScrollView;
	List<GameObject>			m_FortGoList;
	List<GameObject>			m_FortBoxList;

	void Awake()
	{
		instance = this;

		m_FortGoList = new List<GameObject>();
		m_FortBoxList = new List<GameObject>();

		ScrollView = GetComponentInChildren<UIScrollView>();

		// Items are built here, before Start runs UpdateFortUI, which reads both lists.
		InitFortListItem();
		InitFortBoxListItem();
		UICamera.onScreenResize += ScreenSizeChanged;
	}

	void OnDestroy()
	{
		UICamera.onScreenResize -= ScreenSizeChanged;
		// The listener added in Start is removed together with the resize handler, so a destroyed
		// screen receives no more redraw calls.
		Messenger.RemoveListener("UpdateFortData", UpdateFortUI);
		instance = null;
	}

	void Start()
	{
		ScreenSizeChanged();

		UpdateFortUI();
		Messenger.AddListener("UpdateFortData", UpdateFortUI);
	}

	void OnEnable()
	{
		SendGetFortDataMsg();
	}

	private void ScreenSizeChanged()
	{
		if(ScrollView != null)
		{
			Vector4 Region = new Vector4(0,0,Screen.width,Screen.height);
			Region *= Common.GetScreenScale();
			Region.z += 1;		//确保底部多余的不可见区域正确裁剪

			// The clip region follows the screen size times the UI scale, and ResetPosition
			// realigns the scroll content inside the new clip.
			ScrollView.panel.baseClipRegion = Region;
			ScrollView.ResetPosition();
		}
	}

	private void InitFortListItem()
	{
		for(int i = 0; i < m_FortItemPos.Length; i++)
		{
			string prefabPath = "Prefabs/GUI/Fort/FortItem";
			GameObject FortItemGo = GameObject.Instantiate(Resources.Load(prefabPath)) as GameObject;
			if (FortItemGo == null)
			{
				continue;
			}

			FortItemGo.name = "Fort" + (i+1);
			FortItemGo.transform.parent = FortsRoot.transform;
			FortItemGo.transform.localScale = Vector3.one;
			FortItemGo.transform.localPosition = new Vector3(m_FortItemPos[i].x, m_FortItemPos[i].y , 0);
			
			m_FortGoList.Add(FortItemGo);
		}
	}

	private void InitFortBoxListItem()
	{
		for(int i = 0; i < m_FortBoxItemPos.Length; i++)
		{
			string prefabPath = "Prefabs/GUI/Fort/FortAwardBoxItem";
			GameObject FortBoxItemGo = GameObject.Instantiate(Resources.Load(prefabPath)) as GameObject;
			if (FortBoxItemGo == null)
			{
				continue;
			}
			
			FortBoxItemGo.name = "FortAwardBoxItem" + (i+1);
			FortBoxItemGo.transform.parent = FortsRoot.transform;
			FortBoxItemGo.transform.localScale = Vector3.one;
			FortBoxItemGo.transform.localPosition = new Vector3(m_FortBoxItemPos[i].x, m_FortBoxItemPos[i].y , 0);
			
			m_FortBoxList.Add(FortBoxItemGo);
		}
	}

	/// <summary>
	/// Out-of-range indices return null, which UpdateFortFightProgress treats as nothing to mark.
	/// </summary>
	private GameObject GetFortItem(int iIndex)
	{
		if(iIndex >= 0 && iIndex < m_FortGoList.Count)
		{
			return m_FortGoList[iIndex];
		}
		return null;
	}

	private GameObject GetFortBoxItem(int iIndex)
	{
		if(iIndex >= 0 && iIndex < m_FortBoxList.Count)
		{
			return m_FortBoxList[iIndex];
		}
		return null;
	}

	private void UpdateFortListItem()
	{
		for(int i = 0; i < m_FortGoList.Count; i++)
		{
			FortItem item = m_FortGoList[i].GetComponent<FortItem>();
			if(item != null)
			{
				item.m_FortIdx = i;
				item.UpdateFortItemInfo();
			}
		}
	}

	private void UpdateFortBoxListItem()
	{
		for(int i = 0; i < m_FortBoxList.Count; i++)
		{
			FortAwardBoxItem item = m_FortBoxList[i].GetComponent<FortAwardBoxItem>();
			if(item != null)
			{
				item.m_FortIdx = i;
				item.UpdateItemInfo();
			}
		}
	}

	private void UpdateFortFightProgress()
	{
		if(CurFightEff == null)
		{
			return;
		}

		cs.FortFightDataS fortData = CFortSystem.instance.m_FortData;
		if(fortData == null)
		{
			return;
		}

		GameObject temp = null;
		Vector3 vecEffOffset = Vector3.zero;
		// A claimable reward puts the marker 40 units above the box at bProgress. Any other status
		// except received puts it 70 units above the stage at bProgress. A received status, or an
		// index with no item, hides the marker.
		if(fortData.bFortStatus == (int)cs.FortStatus.FORT_ITEM_CAN_GET_RECEIVED)
		{
			temp = GetFortBoxItem(fortData.bProgress);
			vecEffOffset = new Vector3(0, 40, 0);
		}
		else if(fortData.bFortStatus != (int)cs.FortStatus.FORT_ITEM_RECEIVED)	//最后一关之前
		{
			temp = GetFortItem(fortData.bProgress);
			vecEffOffset = new Vector3(0, 70, 0);
		}

		if(temp != null)
		{
			Vector3 vecPos = temp.transform.localPosition + vecEffOffset;

			CurFightEff.SetActive(true);
			CurFightEff.transform.localPosition = vecPos;
		}
		else
		{
			CurFightEff.SetActive(false);
		}
	}

	/// <summary>
	/// Redraws every stage item, every reward box and the current-fight marker from the latest fort
	/// data, and serves as the handler for the UpdateFortData message.
	/// </summary>
	private void UpdateFortUI()
	{
		UpdateFortListItem();
		UpdateFortBoxListItem();
		UpdateFortFightProgress();
	}

	private void SendGetFortDataMsg()
	{
		CFortSystem.instance.CheckFirstGetFortData();
	}

	public void ShowFortEnemyInfoPanel(bool bShow)
	{
		if(FortDescPanel != null)
		{
			FortDescPanel.SetActive(bShow);
		}
	}

	public void OnClickResetBtn()
	{
		cs.FortFightDataS fortData = CFortSystem.instance.m_FortData;
		if(fortData == null)
		{
			return;
		}

		// The confirmation shows today's used and total reset counts, and the reset request is
		// only sent from ConfirmReset after the player confirms.
		string strText = string.Format("您确认要重置挑战吗？\n(今天第{0}/{1}重置)", fortData.bResetNum, fortData.bTotalCanResetNum);
		MessageBox.ShowBox(string.Empty, strText, ConfirmReset, MessageBoxType.CONFIRM_CANCEL_BOX, "重置", "取消");
	}

	public void ConfirmReset(GameObject go)
	{
		if(CFortSystem.instance != null)
		{
			CFortSystem.instance.SendFortResetMsg();
		}
	}

	public void OnClickHelpBtn()
	{
		ShowFortHelpPanel(true);
	}
	
	public void OnCloseHelpPanel()
	{
		ShowFortHelpPanel(false);
	}

	public void ShowFortHelpPanel(bool bShow)
	{
		if(HelpPanel != null)
		{
			HelpPanel.SetActive(bShow);
		}
	}

	public void ShowFortShop()
	{
		if(GUIControl.instance != null)
		{
			GUIControl.instance.OpenShop(2, 1);
		}
	}
}
