/*
 * Shows the chosen server's name and status on the login screen and starts the connection. Start
 * takes the last login id from Configuration. SetCurSelectSvrShow then falls back to the latest
 * recommended server and after that to the latest server, and it stores the chosen id both here
 * and in CServerMgr. ServerItem calls SetCurSelectSvrShow when the player picks a server.
 */
using UnityEngine;

public class SelectedSvrPanel : MonoBehaviour
{
      #region Singleton
      static public SelectedSvrPanel instance = null;
      #endregion

      #region UI_ELEMENT
      public UILabel m_StatusLab = null;
      public UISprite m_StatusImg = null;
      public UILabel m_NameLab = null;
      #endregion

      #region PUBLIC
      /// <summary>
      /// Id of the server on display. It stays 0 until SetCurSelectSvrShow finds a server, and the
      /// start button looks this id up again.
      /// </summary>
      [HideInInspector]
      public int m_CurSelectSvrId;
      #endregion

      #region MONO_FUNCTION
      void Awake()
      {
            instance = this;
            m_CurSelectSvrId = 0;
      }
      void OnDestroy()
      {
            instance = null;
      }
      void Start()
     {
            OnInit();
      }
      #endregion

      #region FUNCTION
      public void OnInit()
      {
            int svrId = Configuration.GetInt("LastLoginSvrID", 0);
            SetCurSelectSvrShow(svrId);
      }

      public void SetCurSelectSvrShow(int svrId)
      {
            CSvrItem curSvr = CServerMgr.Instance.GetSvrItemById(svrId);
            if (curSvr == null)
                  curSvr = CServerMgr.Instance.GetLatestRecommendSvr();
            if (curSvr == null)
                  curSvr = CServerMgr.Instance.GetLatestServer();
            // When no server is found at all, the labels and both ids keep their previous values.
            if (curSvr == null)
                  return;

            m_CurSelectSvrId = curSvr.id;
            CServerMgr.Instance.CurSelectSvrId = curSvr.id;
            m_NameLab.text = curSvr.name;
            m_StatusLab.text = ServerItem.GetSvrStatusStr(curSvr.status);
            m_StatusImg.spriteName = ServerItem.GetStatusSpriteName(curSvr.status);
      }

      public void OnClickSelectSvrBtn()
      {
            LoginScript.Instance.ShowSelectServerPanel(true);
      }
      public void OnClickStartBtn()
      {
            CSvrItem item = CServerMgr.Instance.GetSvrItemById(m_CurSelectSvrId);
            if (item != null)
            {
                  // releaseEnv is copied before the status check, so it is set even when the
                  // server is closed.
                  CPlayerSystem.instance.releaseEnv = item.releaseEnv;
                  if (item.status == (int)SvrStatus.Close)
                  {
                        MessageBox.ShowBox("出错了", "服务器处于维护状态");
                        return;
                  }

                  string connect = CServerMgr.Instance.GetConnectUrlById(m_CurSelectSvrId);
                  // Connect runs only when CServerMgr returns a url for the id.
                  if (connect != null)
                        LoginScript.Instance.Connect(connect);
            }
      }

      public void OnClickBackBtn()
      {
            // Logs out of the account, drops the network link if the interface exists, then shows
            // the login platform UI and loads the Login scene.
            Apollo.ApolloAccountService.Instance.Logout();

            INetworkSystem NetworkSystem = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
            if (NetworkSystem != null)
                  NetworkSystem.Disconnect();

            LoginScript.Instance.ShowLoginPlatformUI();
            Application.LoadLevel("Login");
      }
      #endregion
}
