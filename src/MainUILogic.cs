/*
 * Main screen controller that shows or hides side elements and routes button clicks to GUIControl
 * screens. Screens are tracked through UpdateBackUIList, which keeps an ordered list of GUI state
 * ids. A coroutine run 0.1 s later shows the normal layout (player head, top rank button, left
 * panel buttons) when the list is empty, or the back button when it is not. The back button closes
 * the last id in the list. With OnlyShowResBar set, Start destroys the left anchor, the top panel
 * buttons and every top-left child except the back button.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class MainUILogic : MonoBehaviour {

    #region variable space
    public static MainUILogic instance;

    public GameObject playerHead;
    public GameObject backBtn;
    public GameObject TopRankBtn;
    public GameObject m_WebActivity;
    public GameObject m_WebNotice;
	public GameObject m_GmBtn;
    public GameObject RechargeTip;
    public GameObject m_QQMember;

    /// <summary>
    /// True while an UpdateSideButtonState run is pending. List changes made during the wait do not
    /// start a second run, because the pending run reads the list when it wakes.
    /// </summary>
    private bool _processMainUILater;
    private List<int> m_BackUIList = new List<int>();

    [Tooltip("是否只显示资源条")]
    public bool OnlyShowResBar = false;
    #endregion

    #region Monobehaviors
    void Awake()
    {
        instance = this;
        _processMainUILater = false;
	}

    void Start()
    {
        if (OnlyShowResBar)
        {
            // Destroy is deferred until the end of the frame, so childCount and the GetChild
            // indexes stay stable while this loop runs.
            for (int i=0; i<transform.childCount; ++i)
            {
                Transform child = transform.GetChild(i);
                if (child.name == "Anchor - Left")
                {
                    Destroy(child.gameObject);
                }
                else if (child.name == "Anchor - Top")
                {
                    child = child.FindChild("LeftPanelButtons");
                    if (child != null)
                    {
                        Destroy(child.gameObject);
                    }
                }
                else if (child.name == "Anchor - TopLeft")
                {
                    for (int j=0; j<child.childCount; ++j)
                    {
                        if (child.GetChild(j).name != backBtn.name)
                        {
                            Destroy(child.GetChild(j).gameObject);
                        }
                    }
                }
            }
        }
        else
        {
            RefreshGuide();
        }
    }

    void OnDestroy()
    {
        instance = null;
    }

    void OnEnable()
    {
        UpdateRechargeTip();
	    SetUiShow();
        // Coroutines stop when the object is disabled. A run cut off during its wait leaves the
        // flag set, so it is started again here.
        if (_processMainUILater)
        {
            StartCoroutine(UpdateSideButtonState());
        }
    }
    #endregion

    #region other publish method
    void SetUiShow()
    {
        if (m_WebActivity != null)
        {
            // One FunUiIsNeedHide(1) result controls both the activity and notice buttons, and
            // FunUiIsNeedHide(2) controls the GM button.
            if (CPlayerSystem.instance.FunUiIsNeedHide(1))
            {
                m_WebActivity.SetActive(false);
            }
            else
            {
                m_WebActivity.SetActive(true); 
            }
        }
        if (m_WebNotice != null)
        {
            if (CPlayerSystem.instance.FunUiIsNeedHide(1))
            {
                m_WebNotice.SetActive(false);
            }
            else
            {
                m_WebNotice.SetActive(true);
            }
        }
        if (m_GmBtn != null)
        {
            if(CPlayerSystem.instance.FunUiIsNeedHide(2) ) 
            {
                m_GmBtn.SetActive(false);
            }
            else
           {
                m_GmBtn.SetActive(true);
            }
        }
        if (m_QQMember != null)
        {
            m_QQMember.SetActive(false);
        }
    }
    public void UpdateRechargeTip()
    {
        bool buiCheck = false;
        CPlayerSystem playerSystem = CPlayerSystem.instance;
        if (RechargeTip != null && playerSystem != null)
        {
            bool not_enter_ids = (playerSystem.RechargeEntered == false);
            bool monthcard_can_buy = playerSystem.IsMonthCardCanBuy();
            RechargeTip.SetActive(buiCheck && not_enter_ids && monthcard_can_buy);
        }
    }

    /// <summary>
    /// 刷新返回按钮状态
    /// </summary>
    public void UpdateBackUIList(int id, bool bAdd)
    {
        if (bAdd)
        {
            // bHad stays true only when the id is not already in the list, so each id appears at
            // most once. Removal drops the first match.
            bool bHad = true;
            foreach (int one in m_BackUIList)
            {
                if (one == id)
                {
                    bHad = false;
                    break;
                }
            }
            if (bHad)
            {
                m_BackUIList.Add(id);
            }
        }
        else
        {
            m_BackUIList.Remove(id);
        }

        // At most one refresh is pending at a time, and one is scheduled only while this object is
        // activeSelf.
        if (!_processMainUILater && this.gameObject.activeSelf)
        {
            StartCoroutine(UpdateSideButtonState());
            _processMainUILater = true;
        }
    }

    IEnumerator UpdateSideButtonState()
    {
        // The short wait lets several open and close calls made close together settle into a
        // single layout change.
        yield return new WaitForSeconds(0.1f);
        var isEmpty = m_BackUIList.Count == 0;
        if (playerHead != null)
        {
            playerHead.SetActive(isEmpty);
        }
        if (TopRankBtn != null)
        {
            TopRankBtn.SetActive(isEmpty);
        }
        backBtn.SetActive(!isEmpty);
        var sideUI = this.transform.FindChild("Anchor - BottomRight");
        if (sideUI != null && isEmpty)
        {
            GuideSystem gs = CGameRoot.GetGameSystem<GuideSystem>();
            // When a guide is running and no screen is open, the task buttons under the
            // bottom-right anchor are closed.
            if (gs != null && gs.NeedGuide)
            {
                var tuc = sideUI.GetComponentInChildren<TaskUiControl>();
                if (tuc != null)
                {
                    tuc.OnCloseTaskButtons();
                }
            }
        }
        // In OnlyShowResBar mode LeftPanelButtons was destroyed in Start, so it is not looked up.
        if (!OnlyShowResBar)
        {
            var PanelButtons = this.transform.FindChild("Anchor - Top/LeftPanelButtons");
            if (PanelButtons != null)
            {
                PanelButtons.gameObject.SetActive(isEmpty);
            }
        }

        if (isEmpty)
        {
            RefreshGuide();
        }
        _processMainUILater = false;
    }

    void RefreshGuide()
    {
        // Sends OnStartMainUIGuide to this object and its ancestors; no receiver is required.
        SendMessageUpwards("OnStartMainUIGuide", null, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 点击回退按钮背调用
    /// </summary>
    public void OnClickBackBtn()
    {
        // Closes the most recently added screen, cast back to GUIState, and broadcasts its id. The
        // id is not removed from the list here; the list only changes through UpdateBackUIList.
        int iLast = m_BackUIList.Count - 1;
        if (iLast < 0)
        {
            return;
        }
        int iUiId = m_BackUIList[iLast];
        GUIControl.instance.ShowGUI((GUIState)iUiId, false);
        Messenger.Broadcast<int>("OnMainBackBtnClick", iUiId);
    }

    public void OnClickHeadBtn()
    {
        GUIControl.instance.ShowGUI(GUIState.ARMYRANK, true);
    }

	public void OnClickCheckInBtn()
	{
		GUIControl.instance.ShowGUI (GUIState.CHECKIN, true);
	}

    public void OnClickWebActivityBtn()
    {
        // The dialog opens only when the wrapper exists and reports itself enabled; otherwise the
        // click does nothing.
        if (null != AmsWrapper.Instance
            && AmsWrapper.Instance.IsEnable())
        {
            AmsWrapper.Instance.ShowActiveDialog();
        }
    }

    public void OnClickNotice()
    {
        if (null != AmsWrapper.Instance
            && AmsWrapper.Instance.IsEnable())
        {
            AmsWrapper.Instance.ShowGongGaoDialog();
        }
    }

    public void OnClickStorage()
    {
        GUIControl.instance.ShowGUI(GUIState.ITEMS, true);
    }

    public void OnClickTopRankBtn()
    {
        GUIControl.instance.ShowGUI(GUIState.TOPRANK, true);
    }

    public void OnClickPay()
    {

        // When FunUiIsNeedHide(3) is true, a notice is shown instead and the recharge screen is
        // not opened.
        if (CPlayerSystem.instance.FunUiIsNeedHide(3) )
        {
            SysNotice.instance.AddNotice("暂不开放");
            return;
        }
        
        GUIControl.instance.ShowGUI(GUIState.VIPRECHARGE, true);
    }

    public void OnClickGold()
    {
        GUIControl.instance.ShowGUI(GUIState.BUYGOLD, true);
    }

	public void OnClickGM()
	{
		GUIControl.instance.ShowGUI (GUIState.GM, true);
	}

	public void OnClickBuyPower()
	{
        BuyPower.OpenBuyPowerDiag(false);
	}

    public void OnClickQQMember()
    {
        GUIControl.instance.ShowGUI(GUIState.QQMEMBER, true);
    }
    #endregion
}
