/*
 * Runs the login screen. Start finds the platform buttons, wires their clicks and initializes
 * networking. Button clicks are ignored until ShowNotice, triggered from the first Update, sets
 * m_CanLogin. Login shows a waiting indicator and starts a directory query. It then either reuses
 * a saved account record for the same platform or subscribes to the account service's login event
 * and asks it to log in. Either path sets mIsLoginSuccess, which Update polls until the directory
 * query is also done before building the server list and switching to the current-server view.
 */
using UnityEngine;
using System;
using Apollo;
/// <summary>
/// 登录逻辑
/// </summary>
public class LoginScript : MonoBehaviour
{
    #region const
    private const string LOGTAG = "[LoginScript]";
    private const string defaultQQNoTips = "请输入QQ账号";
    private const string defaultQQCodeTips = "请输入QQ密码";
    #endregion

    /// <summary>
    /// Shown by the guest button. Closing it through OnCloseGuestWarning is what starts the guest
    /// login.
    /// </summary>
    public GameObject GuestWarning;

    /// <summary>
    /// Set only on a successful login, either from the saved record or from the login event.
    /// Connect reads its Platform, so it must run after login.
    /// </summary>
    public static ApolloAccountInfo m_LoginInfo;
    public static ApolloPlatform m_Platform;

    public UIPopupList popuplist;

    public UIInput InputQQNo;
    public UIInput InputQQCode;

    public UIToggle GuideToggle;
    public UIInput GuideStep;

    public GameObject m_objLoginPanel;
    public GameObject m_LoginPart;
    public GameObject m_CurServerPart;
    public GameObject m_SelectSvrPanel;
    public UILabel m_VersionLab;

    /// <summary>
    /// Found by hierarchy path in Start rather than assigned in the inspector, so renaming those
    /// objects breaks the lookup.
    /// </summary>
    GameObject m_BtnWeChat;
    GameObject m_BtnQQ;
    GameObject m_BtnGuest;

    /// <summary>
    /// Refreshed by SetQQData4PCLogin at the start of every Login call.
    /// </summary>
    IApolloAccountService m_AccService = null;

    /// <summary>
    /// Set by the login callback or the saved record, then consumed and cleared by Update;
    /// m_HasLogin makes that switch happen only once.
    /// </summary>
    bool mIsLoginSuccess = false;
    bool m_HasLogin = false;
    bool m_hasShowNotice = false;
    /// <summary>
    /// Gates every platform button until ShowNotice has run.
    /// </summary>
    bool m_CanLogin = false;

    /// <summary>
    /// Assigned in Awake and cleared in OnDestroy, so it is null whenever no login screen exists.
    /// </summary>
    public static LoginScript Instance = null;

    public static string m_ClientVersion;
    
    public void Awake()
    {
        // The key is spelled "FristLogin" and must match that spelling wherever it is written; a
        // missing key counts as a first login.
        bool isFirstLogin = Configuration.GetBool("FristLogin", true);
        if ( isFirstLogin )
        {
            PlayOpenMovie();
        }

        Instance = this;

        ReadClientVersion();
    }

    void OnDestroy()
    {
        Instance = null;
    }

    // Use this for initialization
    void Start()
    {
        m_objLoginPanel.SetActive(false);
        m_BtnQQ = GameObject.Find("UI Root/Camera/Panel - Login/Platform/QQPlay");
        UIEventListener.Get(m_BtnQQ).onClick = OnQQButtonClick;

        m_BtnWeChat = GameObject.Find("UI Root/Camera/Panel - Login/Platform/WechatPlay");
        UIEventListener.Get(m_BtnWeChat).onClick = OnWeChatButtonClick;

        m_BtnGuest = GameObject.Find("UI Root/Camera/Panel - Login/Platform/Guest");
        UIEventListener.Get(m_BtnGuest).onClick = OnGuestButtonClick;

        EventDelegate.Add(popuplist.onChange, OnPopupListChanged);

        // A failure only shows a message; Start still goes on to set up the buttons.
        if ( !NetworkSystem.Instance.InitApollo() )
		{
            MessageBox.ShowBox("Login Failed", "底层网络系统初始化失败，请退出游戏稍后再试。");
        }

        ShowOrHideWeChatBtn();


        ZalviniaSdk.ZalviniaSdkInit(2042);
    }

    /// <summary>
    /// 是否显示微信登陆按钮和QQ的 太大方便游客登陆
    /// </summary>
    void ShowOrHideWeChatBtn()
    {
        if (!Apollo.IApollo.Instance.GetAccountService().IsPlatformInstalled(Apollo.ApolloPlatform.Weixin))
        {
            
        }

        // Whatever the install check finds, the end state is guest and WeChat hidden and QQ alone,
        // centered at (0, -220).
        m_BtnGuest.SetActive(false);
        m_BtnWeChat.transform.localPosition = new Vector3(-180, -220,0);
        m_BtnQQ.transform.localPosition = new Vector3(180, -220, 0);
        m_BtnWeChat.SetActive(false);
        m_BtnQQ.transform.localPosition = new Vector3(0, -220, 0);

    }

    void Update()
    {
        if (TDirBase.Instance != null)
        {
            bool isTDirQueryDone = TDirBase.Instance.IsQueryTdirDone();
            // Waits for both the login and the directory query, whichever finishes last. Clearing
            // mIsLoginSuccess and setting m_HasLogin keeps this block to a single run.
            if (mIsLoginSuccess && !m_HasLogin && isTDirQueryDone)
            {
                mIsLoginSuccess = false;
                m_HasLogin = true;
                // Restores the 10 second timeout after Login raised it to 30.
                SysWaiting.Instance.TimeoutToHide = 10f;
                SysWaiting.Instance.Hide();
                CServerMgr.Instance.InitSvrListData();
                ShowCurSelectedSvrUI();
            }
        }

        if ( !m_hasShowNotice && !m_CanLogin )
        {
            // Invoke calls the method by name, so renaming ShowNotice breaks this silently;
            // m_hasShowNotice stops it from repeating every frame.
            Invoke("ShowNotice", 0f);
            m_hasShowNotice = true;
        }
    }

    public void ShowNotice()
    {
        // Login is enabled before the notice is fetched, even if the notice turns out empty and no
        // window appears.
        m_CanLogin = true;
        NoticeSystem.ShowNetNotice(APOLLO_NOTICETYPE.APO_NOTICETYPE_ALERT, "269");
    }

    int SetQQData4PCLogin()
    {
        m_AccService = IApollo.Instance.GetAccountService();
        // Returns 0 in every case; its only effect is fetching the account service.
        return 0;
    }

    void OnPopupListChanged()
    {
        // Stores the chosen entry under the key "LastSeletedSvrUrl".
        Configuration.SetString("LastSeletedSvrUrl", popuplist.value);
    }

    void OnMacButtonClick(GameObject button)
    {
        Login(ApolloPlatform.None);
    }

    void OnWeChatButtonClick(GameObject button)
    {
        if ( !m_CanLogin )
        {
            return;
        }

        if ( !IApollo.Instance.GetAccountService().IsPlatformInstalled(ApolloPlatform.Weixin))
        {
            MessageBox.ShowBox("", "请先安装微信，再使用微信登录游戏");
            return;
        }

        Login(ApolloPlatform.Weixin);
    }

    void OnQQButtonClick(GameObject button)
    {
        if (!m_CanLogin)
        {
            return;
        }
        Login(ApolloPlatform.QQ);
    }

    void OnGuestButtonClick(GameObject button)
    {
        if (!m_CanLogin)
        {
            return;
        }
        // A guest click only opens the warning; login follows when the warning is closed.
        if (GuestWarning != null)
            NGUITools.SetActive(GuestWarning, true);
    }

    void Login(ApolloPlatform platform)
    {
        if (SetQQData4PCLogin() != 0)
        {
            return;
        }

        if (m_AccService == null)
        {
            return;
        }

        // A 30 second timeout covers the platform login round trip; Update hides the indicator on
        // success.
        SysWaiting.Instance.TimeoutToHide = 30f;
        SysWaiting.Instance.Show(null);
        
        m_Platform = platform;

        // 先查询平台
        TDirBase.Instance.QueryTdir();

        if (!LoadLoginRecord(platform))
        {
            // The handler only sets the flag on success; Update does the rest. A cancel hides the
            // waiting indicator quietly. Any other result shows the numeric result code, taken
            // from the enum value by Convert.ToInt32.
            m_AccService.LoginEvent += delegate(ApolloResult logResult, ApolloAccountInfo logInfo)
            {
                Debug.Log(LOGTAG + "Enter LoginEvent");
                Debug.Log(LOGTAG + "accountService logined event:" + logResult);
                if (logResult == ApolloResult.Success)
                {
                    this.mIsLoginSuccess = true;
                    m_LoginInfo = logInfo;

                    Debug.Log(LOGTAG + "Login Succuss");
                }
                else if (logResult == ApolloResult.UserCancel)
                {
                    Debug.Log(LOGTAG + "User Cancel Login");
                    SysWaiting.Instance.Hide();
                }
                else
                {
                    SysWaiting.Instance.Hide();
                    string msg = string.Format("登录出错了{0}", Convert.ToInt32(logResult));
                    MessageBox.ShowBox("Login Failed", msg);
                }
            };

            m_AccService.Login(platform);
        }
    }

    /// <summary>
    /// Returns true only when a record is read and its platform matches. For example, a saved QQ
    /// record does not satisfy a WeChat click, so Login falls back to a fresh login.
    /// </summary>
    bool LoadLoginRecord(ApolloPlatform platform)
    {
        ApolloAccountInfo logInfo = new ApolloAccountInfo();
        if ( m_AccService.GetRecord(ref logInfo) == ApolloResult.Success )
        {
            if (logInfo.Platform == platform)
            {
                mIsLoginSuccess = true;
                m_LoginInfo = logInfo;

                Debug.Log(LOGTAG + "Login Record Succuss");

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Builds connection parameters with no encryption or key making, using the logged-in platform
    /// and the given URL.
    /// </summary>
    public void Connect(string url)
    {
        TalkerInitPara initPara = new TalkerInitPara();
        initPara.enc = ApolloEncryptMethod.None;
        initPara.keyMaking = ApolloKeyMaking.None;
        initPara.platform = m_LoginInfo.Platform;
        initPara.url = url;
        SysWaiting.Instance.TimeoutToHide = 30f;
        SysWaiting.Instance.Show(null);
        INetworkSystem netSys = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        // A missing network interface skips the connection attempt without any message.
        if (netSys != null && !netSys.StartConnection(initPara))
        {
            MessageBox.ShowBox("", "无法打开服务器连接，请退出游戏稍后再试。");

            return;
        }
    }

    public void ShowCurSelectedSvrUI()
    {
        // The login buttons and the current-server view are shown one at a time;
        // ShowLoginPlatformUI reverses this.
        m_LoginPart.SetActive(false);
        m_CurServerPart.SetActive(true);
    }

    public void ShowLoginPlatformUI()
    {
        m_LoginPart.SetActive(true);
        m_CurServerPart.SetActive(false);
    }

    public void ShowSelectServerPanel(bool bShow)
    {
        if ( m_SelectSvrPanel != null )
        {
            m_SelectSvrPanel.SetActive(bShow);
        }
    }
    
    public void PlayOpenMovie()
    {        
    }

    void ReadClientVersion()
    {
        // The version text comes from version.txt in streaming assets and is shown with a "Ver:"
        // prefix when a label is assigned.
        m_ClientVersion = FileUtils.getInstance().readStreamingFile("version.txt");
        if ( m_VersionLab != null )
        {
            m_VersionLab.text = "Ver:" + m_ClientVersion;
        }
    }

    public void OnCloseGuestWarning()
    {
        if (GuestWarning != null)
        {
            NGUITools.SetActive(GuestWarning, false);
            // With no GuestWarning assigned, this method does nothing, so guest login can only
            // start from here when the warning exists.
            Login(ApolloPlatform.Guest);
        }
    }


}
