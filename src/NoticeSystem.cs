/*
 * NetNotice is the component on the notice window; it sets the window's text and resets its scroll
 * position. NoticeSystem keeps one lazily created instance that holds the window object.
 * ShowNetNotice fetches Apollo notice data for a type and ID and joins the items whose ContentType
 * is 0. Only when that text is non-empty does it create the window from a prefab on first use,
 * activate it and pass the text to NetNotice.
 */
using UnityEngine;
using Apollo;

public class NetNotice : MonoBehaviour
{
    public UIScrollView m_ScrollView;
    public UILabel m_Content;

    public NetNotice()
    {
    }

    void Start()
    {

    }

    /// <summary>
    /// Cleared on each enable so the scroll view resets on the first Update after the panel becomes
    /// active.
    /// </summary>
    private bool hasReset = false;
    void OnEnable()
    {
        hasReset = false;
    }

    void Update()
    {
        if (!hasReset)
        {
            ResetPanel();
            hasReset = true;
        }
    }

    void ResetPanel()
    {
        if (m_ScrollView != null)
        {
            m_ScrollView.ResetPosition();
        }
    }

    public void OnSetNotice(string strContent)
    {
        if (m_Content != null)
        {
            m_Content.text = strContent;
            // The collider is resized to the new text before the scroll position is reset.
            m_Content.ResizeCollider();

            ResetPanel();
        }
    }

    public void OnClickClose()
    {
        // Only deactivates the window; NoticeSystem keeps the reference and reactivates it for the
        // next notice.
        gameObject.SetActive(false);
    }
}

public class NoticeSystem
{
    private static NoticeSystem Ins = null;
    /// <summary>
    /// Created on first access and kept for the process lifetime.
    /// </summary>
    private static NoticeSystem Instance
    {
        get
        {
            if (Ins == null)
            {
                Ins = new NoticeSystem();
            }

            return Ins;
        }
    }

    public static void ShowNetNotice(Apollo.APOLLO_NOTICETYPE noticeType = Apollo.APOLLO_NOTICETYPE.APO_NOTICETYPE_ALERT,
        string TypeID = "269")
    {
        ApolloNoticeInfo poNoticeInfo = new ApolloNoticeInfo();
        Apollo.Notice.Instance.GetNoticeData(noticeType, TypeID, ref poNoticeInfo);

        string TitleContent = string.Empty;
        // Items are joined in list order with no separator. For example, ContentType values 0, 1,
        // 0 with texts "A", "B", "C" give "AC".
        if (poNoticeInfo.DataList.Count > 0)
        {
            int o;
            for (o = 0; o < poNoticeInfo.DataList.Count; ++o)
            {
                ApolloNoticeData data = poNoticeInfo.DataList[o];
                if (data.ContentType == 0)
                {
                    TitleContent += data.MsgContent;
                }
            }
        }

        if (TitleContent.Length > 0)
        {
            if (Instance.m_goNoticeWindow == null)
            {
                CreateUiPerfab();
            }

            // If the prefab failed to load, the notice is dropped with no message.
            if (Instance.m_goNoticeWindow == null)
                return;

            Instance.m_goNoticeWindow.SetActive(true);
            NetNotice NetNoticeScipt = Instance.m_goNoticeWindow.GetComponent<NetNotice>();

            if (NetNoticeScipt != null)
            {
                NetNoticeScipt.OnSetNotice(TitleContent);
            }
        }
    }

    private GameObject m_goNoticeWindow;

    private static void CreateUiPerfab()
    {
        string strMapName = "Prefabs/GUI/Notice/Panel - Notice";
        Instance.m_goNoticeWindow = COMMON.MapHelper.CreateGameObjWithPerfab(strMapName);
        if (Instance.m_goNoticeWindow != null)
        {
            // Parented to the UI camera, with scale, position and rotation reset so the window
            // keeps the prefab's layout centered under it.
            Instance.m_goNoticeWindow.transform.parent = UICamera.mainCamera.transform;
            Instance.m_goNoticeWindow.transform.localScale = Vector3.one;
            Instance.m_goNoticeWindow.transform.localPosition = Vector3.zero;
            Instance.m_goNoticeWindow.transform.localEulerAngles = Vector3.zero;
        }
    }
}
