/*
 * Keeps one Apollo connection to the game server and moves client packages over it.
 * StartConnection creates a connector and arms a frame-counted connect timer. SysUpdate advances
 * that timer, the rebuild timer and the heartbeat counter, then drains received packages.
 * Connector events either send the login package, retry the connect, destroy the connector for a
 * delayed rebuild through RecoverConnector, or stop everything through QuitCurrentGame once the
 * delay table is used up. SendMsg packs a body into the shared send buffer, shows a waiting tip
 * for commands marked important in MsgTable and caches one failed message for SendCachedMessage.
 */
using System.Collections.Generic;
using cs;
using tsf4g_tdr_csharp;
using UnityEngine;

public class NetworkSystem : CGameSystem, INetworkSystem
{
	/// <summary>
	/// Set by SysInitial to the system that was last initialised.
	/// </summary>
	public static NetworkSystem Instance = null;

	private const int TIMEOUT_INIT_CONNECTOR = 30;
	private const int TIMEOUT_SEND_MESSAGE = 10;

	/// <summary>
	/// Update counts that SysUpdate waits before a retry: _connectorCounter indexes it for
	/// connector rebuilds and _tryConnectCount for connect attempts, so each side allows five waits
	/// that grow longer. Example: after one rebuild has run, _connectorCounter is 1, so the next
	/// rebuild waits delay[1] = 120 updates.
	/// </summary>
	private static int[] delay = new int[] { 40, 120, 200, 280, 360 };

	/// <summary>
	/// Partition number put into the URL that GetLoginInfoUrl builds; set by SetPartition.
	/// </summary>
	public int m_partition;
	/// <summary>
	/// Within this class it is set only by ApolloCallback_NetworkChanged, which is subscribed after
	/// a successful connect. While it is false, ConnectStat reports no connection, and that also
	/// stops heartbeats.
	/// </summary>
	public bool bIsMobileNetworkConnected;

	public static int withAuthServerPort = 6641;
	public static int noneAuthServerPort = 6642;

	/// <summary>
	/// Current connection; null before CreateConnector and after DestroyConnector, and every send
	/// and receive checks it first.
	/// </summary>
	private Apollo.IApolloConnector _connector;

	/// <summary>
	/// Index into delay for the next rebuild wait. -1 means no connection has been started or
	/// Disconnect ran, and StartConnection raises it by one each time it creates a connector.
	/// </summary>
	private int _connectorCounter;
	/// <summary>
	/// Rebuild timer: 0 is off and 1 starts it. SysUpdate counts it up until it reaches
	/// delay[_connectorCounter].
	/// </summary>
	private int _connectorFramer;

	/// <summary>
	/// Reused for every outgoing package; SendMsg packs into it and passes only the packed length
	/// on.
	/// </summary>
	private byte[] mSendBuff;
	private byte[] mRecvBuff;

	private List<CSCltPkg> mCSMsgToSend;
	private List<CSSvrPkg> mCSMsgReceived;

	private TalkerInitPara _lastInitParam;

	/// <summary>
	/// Connect attempts made on the current connector. StartConnection resets it, it rises after
	/// each Connect call, and it indexes delay.
	/// </summary>
	private int _tryConnectCount;
	/// <summary>
	/// Connect timer: values of 0 or below are off and 1 starts it. Init sets -1, which SysUpdate
	/// treats like 0.
	/// </summary>
	private int _tryConnectFramer;
	/// <summary>
	/// While this is positive, SendMsg refuses important commands; ReceiveMsg sets it back to 0
	/// when an important response arrives.
	/// </summary>
	private int _messagePendingFramer;
    private CS_CMD_TYPE _WaitResponseCmdTypeID;
    
    /// <summary>
    /// Heartbeat body reused for every heartbeat; only its counter changes between sends.
    /// </summary>
    private CSCltPkgBody _hb;
	private int _heartBeatingFramer;

	/// <summary>
	/// Holds at most one failed message, and a later failed send replaces it. CS_CMD_TEST in
	/// _notSentCmdTypeID marks the slot as empty.
	/// </summary>
	private CSCltPkgBody _notSentMsg;
	private CS_CMD_TYPE _notSentCmdTypeID;

	/// <summary>
	/// Links a request command to the response command that ends its wait, and marks whether the
	/// request shows the waiting tip.
	/// </summary>
	private struct MsgParam
	{
		public CS_CMD_TYPE request_cmd;
		public CS_CMD_TYPE response_cmd;
		public bool important;

		public MsgParam(CS_CMD_TYPE cmd1, CS_CMD_TYPE cmd2, bool flag)
		{
			request_cmd = cmd1;
			// A response of 0 or below falls back to the request: MsgParam(CS_CMD_TASK, 0, true)
			// waits for CS_CMD_TASK.
			response_cmd = cmd2 <= 0 ? cmd1 : cmd2;

			important = flag;
		}
	}

    /// <summary>
    /// Each of the nine entries answers with its own command and is important, so sending any of
    /// them shows the waiting tip until the same command comes back. Commands not listed here, such
    /// as the heartbeat, never wait.
    /// </summary>
    private static MsgParam[] MsgTable = new MsgParam[]{
        new MsgParam(CS_CMD_TYPE.CS_CMD_LOGIN, CS_CMD_TYPE.CS_CMD_LOGIN, true),
        new MsgParam(CS_CMD_TYPE.CS_CMD_RAIDER_OP, CS_CMD_TYPE.CS_CMD_RAIDER_OP, true),
        new MsgParam(CS_CMD_TYPE.CS_CMD_TASK, CS_CMD_TYPE.CS_CMD_TASK, true),
        new MsgParam(CS_CMD_TYPE.CS_CMD_ITEM_OP, CS_CMD_TYPE.CS_CMD_ITEM_OP, true),        
        new MsgParam(CS_CMD_TYPE.CS_CMD_SHOP, CS_CMD_TYPE.CS_CMD_SHOP, true),
        new MsgParam(CS_CMD_TYPE.CS_CMD_PAY, CS_CMD_TYPE.CS_CMD_PAY, true),
        new MsgParam(CS_CMD_TYPE.CS_CMD_BATTLE, CS_CMD_TYPE.CS_CMD_BATTLE, true),
        new MsgParam(CS_CMD_TYPE.CS_CMD_MISC, CS_CMD_TYPE.CS_CMD_MISC, true),
        new MsgParam(CS_CMD_TYPE.CS_CMD_TANKARM_OP, CS_CMD_TYPE.CS_CMD_TANKARM_OP, true)
        
    };

    #region InterfaceImplements
    public override void SysInitial()
	{
		Instance = this;
		this.szSysName = "NetWorkSys";
		IsSysEnable = true;
		Init();
	}

	private void Init()
	{
		_connector = null;

		_connectorCounter = -1;
		_connectorFramer = 0;

		// pack is given this array's 12800 bytes as the room for one outgoing package.
		mSendBuff = new byte[12800];
		// ReceiveMsg's ReadData assigns this field through an out parameter, so the array
		// allocated here can be replaced by the one the connector returns.
		mRecvBuff = new byte[65535];

		_lastInitParam = null;

		_tryConnectCount = 0;
		_tryConnectFramer = -1;

		_messagePendingFramer = 0;

		_hb = new CSCltPkgBody();
		_hb.chHeartBeat = 0;
		_heartBeatingFramer = 0;

		_notSentMsg = null;
		_notSentCmdTypeID = CS_CMD_TYPE.CS_CMD_TEST;
		
		// Thirty minutes counted in fixed steps: with fixedDeltaTime 0.02, 30 * 60 / 0.02 = 90000.
		// RefreshWeixinToken compares Time.frameCount against this value.
		m_fRefreshWeixinTokenFrameCount =  30 * 60  / UnityEngine.Time.fixedDeltaTime;
	}
	#endregion

	/// <summary>
	/// Builds Apollo info from both app ids, routes Apollo log lines to Debug.Log and reports
	/// whether Initialize returned Success.
	/// </summary>
	public bool InitApollo()
	{
		Apollo.ApolloInfo info = new Apollo.ApolloInfo(
			ApolloPara.StaticVariables.QQAppID,
			ApolloPara.StaticVariables.WXAppID,
			65535,
			string.Empty);
		Apollo.IApollo.Instance.SetApolloLogger(Apollo.ApolloLogPriority.None, (pri, msg) =>
		{
			UnityEngine.Debug.Log("ApolloLog " + pri + " | " + msg);
		});
		Apollo.ApolloResult initResult = Apollo.IApollo.Instance.Initialize(info);
		return initResult == Apollo.ApolloResult.Success;
	}

    /// <summary>
    /// Returns an empty string when no account record exists. Otherwise the QQ platform selects the
    /// QQ app id and QQ path segment, and any other platform selects the Weixin ones. The URL
    /// carries the account's open id, its access token and m_partition.
    /// </summary>
    public string GetLoginInfoUrl()
	{
		string strAuthorizeServerDomain1 = "https://game.example/ams/ingame/";
		Apollo.ApolloAccountInfo info = new Apollo.ApolloAccountInfo();
		if (Apollo.ApolloAccountService.Instance.GetRecord(ref info) == Apollo.ApolloResult.Success)
		{
			string UserOpenID = string.Empty;;
			string strAppId = string.Empty;
			string strOpenID = info.OpenId;
			string UserAccessToken = string.Empty;;
			string strPlandId = string.Empty;;
			string strPlatId = string.Empty;;
			string strZoneId = string.Empty;;
			string strParitionId = m_partition.ToString();
			int acctype = (int)Apollo.ApolloTokenType.QQAccess;
			if (info.Platform == Apollo.ApolloPlatform.QQ)
			{
				strAppId = ApolloPara.StaticVariables.QQAppID.ToString();
				strPlandId = "qq";
				strPlatId = "2";
			}
			else
			{
				strAppId = ApolloPara.StaticVariables.WXAppID.ToString();
				acctype = (int)Apollo.ApolloTokenType.WXAccess;
				strPlandId = "wx";
				strPlatId = "1";
			}
			Apollo.ApolloToken token = info.GetToken((Apollo.ApolloTokenType)acctype);
			UserAccessToken = token.Value;
			strZoneId = "0";
			strZoneId = "1";
			if (info.Platform == Apollo.ApolloPlatform.QQ)
			{
				UserOpenID = "androidqq/";
			}
			else
			{
				UserOpenID = "androidwx/";
			}
			string url = string.Format(
				"{0}{1}index.shtml?appid={2}&openid={3}&access_token={4}&acctype={5}&areaid={6}&platid={7}&partition={8}", 
				strAuthorizeServerDomain1, UserOpenID, 
				strAppId, strOpenID, UserAccessToken, 
				strPlandId, strPlatId, strZoneId, 
				strParitionId);
			return url;
		}
		return string.Empty;
	}

    /// <summary>
    /// True only while the mobile network flag is set and a connector exists and reports Connected.
    /// </summary>
    public bool ConnectStat
	{
		get
		{
			if(!bIsMobileNetworkConnected)
			{
				return false;
			}
			return _connector != null && _connector.Connected;
		}
		private set { }
	}

	#region Apollo_Callbacks
    private void OnBeforeRoleLogin(Apollo.ApolloAccountInfo loginfo)
    {
        switch(loginfo.Platform)
        {
            case Apollo.ApolloPlatform.QQ:
                UnityEngine.Debug.Log("On QQ Login Suc, Init Zalvinia== Set UserInfo"+loginfo.OpenId.ToString()+" "+ApolloPara.StaticVariables.QQAppID.ToString());
                break;
            case Apollo.ApolloPlatform.Weixin:
                UnityEngine.Debug.Log("On Wexin Login Suc, Init Zalvinia== Set UserInfo" + loginfo.OpenId.ToString() + " " + ApolloPara.StaticVariables.QQAppID.ToString());
                break;
            default:
                UnityEngine.Debug.Log("Zalvinia Set UserInfo fails, cant find its platform!!!");
                break;
        }
    }
	/// <summary>
	/// Leaves payInfo unchanged when no account record is found. szOpenKey comes from the QQ pay
	/// token, the Weixin access token or the guest access token, by platform. It stays as it was
	/// when that token is null or the platform is none of these.
	/// </summary>
	public void GetPayInfo(ref TankPayInfo payInfo)
	{
		Apollo.ApolloAccountInfo info = new Apollo.ApolloAccountInfo();
		if (Apollo.ApolloAccountService.Instance.GetRecord(ref info) == Apollo.ApolloResult.Success)
		{
			payInfo.szPf = Common.StringToUTF8Byte(info.Pf);
			payInfo.szPfKey = Common.StringToUTF8Byte(info.PfKey);
			if (info.Platform == Apollo.ApolloPlatform.QQ)
			{
				Apollo.ApolloToken token = info.GetToken(Apollo.ApolloTokenType.QQPay);
				if (token != null)
				{
					payInfo.szOpenKey = Common.StringToUTF8Byte(token.Value);
				}
			}
			else if (info.Platform == Apollo.ApolloPlatform.Weixin)
			{
				Apollo.ApolloToken token = info.GetToken(Apollo.ApolloTokenType.WXAccess);
				if (token != null)
				{
					payInfo.szOpenKey = Common.StringToUTF8Byte(token.Value);
				}
			}
			else if (info.Platform == Apollo.ApolloPlatform.Guest)
			{
				Apollo.ApolloToken token = info.GetToken(Apollo.ApolloTokenType.GuestAccess);
				if (token != null)
				{
					payInfo.szOpenKey = Common.StringToUTF8Byte(token.Value);
				}
			}
		}
	}
	/// <summary>
	/// Builds a login body with fixed terminal strings and the account's pay info. It asks for
	/// server packages in CSSvrPkg.CURRVERSION, the version ReceiveMsg passes to unpack. Login is
	/// important in MsgTable, so the waiting tip stays until a login response arrives.
	/// </summary>
	public void SendLoginMsg()
	{
		CSCltPkgBody stBody = new CSCltPkgBody();
		// Selects the login member of the body before stLogin is filled.
		stBody.construct((long)CS_CMD_TYPE.CS_CMD_LOGIN);
		stBody.stLogin.stTerminalInfo.szClientVersion = Common.StringToUTF8Byte("0.0.0.1");
		stBody.stLogin.stTerminalInfo.szSystemSoftware = Common.StringToUTF8Byte("unknown");
		stBody.stLogin.stTerminalInfo.szSystemHardware = Common.StringToUTF8Byte("unknown");
		stBody.stLogin.stTerminalInfo.szTelecomOper = Common.StringToUTF8Byte("unknown");
		stBody.stLogin.stTerminalInfo.szNetwork = Common.StringToUTF8Byte("unknown");
		stBody.stLogin.stTerminalInfo.szCpuHardware = Common.StringToUTF8Byte("unknown");
		GetPayInfo(ref stBody.stLogin.stPayInfo);
		stBody.stLogin.dwSvrPkgVersion = CSSvrPkg.CURRVERSION;
		SendMsg(stBody, CS_CMD_TYPE.CS_CMD_LOGIN);
	}

	/// <summary>
	/// Retries the one message cached by a failed SendMsg. SendMsg clears the cache if this send
	/// succeeds and fills it again if it fails.
	/// </summary>
	public void SendCachedMessage()
	{
		if (_notSentMsg == null)
		{
			return;
		}
		SendMsg(_notSentMsg, _notSentCmdTypeID);
	}
	#endregion

	#region Connector_Recover_and_Timer_Callbacks
	/// <summary>
	/// Keeps para for later rebuilds by TimerCallback_RecoverConnector. A new connector starts with
	/// a fresh connect count. A true result only means the connect timer was armed, not that the
	/// connection is open.
	/// </summary>
	public bool StartConnection(TalkerInitPara para)
	{
		_lastInitParam = para;
		if (CreateConnector(_lastInitParam))
		{
			_connectorCounter++;
			_tryConnectCount = 0;
			return TryConnectorConnect();
		}
		return false;
	}

	/// <summary>
	/// Setting _connectorCounter to -1 makes a later RecoverConnector start its waits again from
	/// delay[0].
	/// </summary>
	public void Disconnect()
	{
		if (_connector != null)
		{
			_connector.Disconnect();
		}
		ClearRecoverConnectorTimer();
		_connectorCounter = -1;
	}

	/// <summary>
	/// Drops the current connector, then either gives up once every delay entry has been used or
	/// arms the rebuild timer. SysUpdate later calls TimerCallback_RecoverConnector, which starts a
	/// new connection from _lastInitParam.
	/// </summary>
	public void RecoverConnector()
	{
		DestroyConnector();
		if (_connectorCounter < 0)
		{
			_connectorCounter = 0;
		}

		if (_connectorCounter >= delay.Length)
		{
			MessageBox.ShowBox(string.Empty, "与服务器建立连接失败，请退出游戏稍后再试。");
			QuitCurrentGame();
		}
		else
		{
			_connectorFramer = 1;
		}
	}

    public override void SysUpdate()
	{
		// Example: with _connectorCounter at 2, the rebuild runs on the update where the count
		// reaches delay[2] = 200.
		if (_connectorFramer > 0)
		{
			_connectorFramer++;
			if (_connectorFramer >= delay[_connectorCounter])
			{
				TimerCallback_RecoverConnector(null);
				_connectorFramer = 0;
			}
        }

		// TryConnectorConnect arms this timer only while _tryConnectCount is below delay.Length,
		// so the index stays in range.
		if (_tryConnectFramer > 0)
		{
			_tryConnectFramer++;
			if (_tryConnectFramer >= delay[_tryConnectCount])
			{
				// Reset before the callback, because the callback can rearm the timer by setting it
				// to 1.
				_tryConnectFramer = 0;
				TimerCallback_ConnectorConnect(null);
			}
        }

		if (ConnectStat)
		{
			// After more than 2400 connected updates a heartbeat is sent, and SendHeartBeat
			// restarts the count.
			_heartBeatingFramer++;
			if (_heartBeatingFramer > 2400)
			{
				SendHeartBeat();
			}
		}

        // Runs on every update; ReceiveMsg and RefreshWeixinToken make their own checks.
        ReceiveMsg();
		RefreshWeixinToken();
	}

	/// <summary>
	/// The counter runs from 1 to 127 and then wraps to 0, so consecutive heartbeats carry
	/// different values. The heartbeat is not in MsgTable, so it never shows the waiting tip and a
	/// pending important request never blocks it.
	/// </summary>
	public void SendHeartBeat()
	{
		_heartBeatingFramer = 0;
		if (_hb.chHeartBeat < 127)
		{
			_hb.chHeartBeat++;
		}
		else
		{
			_hb.chHeartBeat = 0;
		}
		SendMsg(_hb, CS_CMD_TYPE.CS_CMD_HEARTBEAT);
	}
	#endregion

	#region IAPOLLO
	/// <summary>
	/// Handles the result of a Connect call. Success stops both timers and sends the login package.
	/// Queueing, timeout, a full server, a failed connect and unknown results arm another attempt
	/// on the same connector, which counts toward the five-attempt limit. GcpError rebuilds the
	/// connector, and a stopped session or an invalid token ends the connection.
	/// </summary>
	private void ApolloCallback_ConnectEvent(Apollo.ApolloResult result, Apollo.ApolloLoginInfo loginInfo)
	{
		SysWaiting waiting = SysWaiting.Instance;
		switch (result)
		{
			case Apollo.ApolloResult.Success:
			{
                OnBeforeRoleLogin(loginInfo.AccountInfo);
				ClearRecoverConnectorTimer();
				ClearConnectorConnectTimer();
				// The saved server list and the network-change subscription need CServerMgr;
				// without it the login is still sent.
				if (CServerMgr.Instance != null)
				{
					CServerMgr.Instance.SaveLoginServers();
					Apollo.ApolloNetworkService apolloSvr = Apollo.ApolloNetworkService.Intance;
					if (apolloSvr == null)
					{
						MessageBox.ShowBox(string.Empty, "网络异常(-1)，请退出游戏后尝试再打开一次。");
						QuitCurrentGame();
						return;
					}
					apolloSvr.NetworkChangedEvent += ApolloCallback_NetworkChanged;
				}
				SendLoginMsg();
				break;
			}
			case Apollo.ApolloResult.StayInQueue:
			{
				if (waiting != null)
				{
					string str = string.Format("服务器正在排队中({0}/{1})，预计时间{2}秒，请耐心等候。。。",
					                           loginInfo.WaitingInfo.Pos,
					                           loginInfo.WaitingInfo.QueueLen,
					                           loginInfo.WaitingInfo.EstimateTime);
					waiting.TimeoutToHide = TIMEOUT_INIT_CONNECTOR;
					waiting.ShowTip(str);
				}
				ClearRecoverConnectorTimer();
				TryConnectorConnect();
				break;
			}
			case Apollo.ApolloResult.Timeout:
			{
				if (waiting != null)
				{
					waiting.TimeoutToHide = TIMEOUT_INIT_CONNECTOR;
					waiting.ShowTip("网络异常(-2)，尝试恢复连接中");
				}
				ClearRecoverConnectorTimer();
				TryConnectorConnect();
				break;
			}
			case Apollo.ApolloResult.SvrIsFull:
			{
				if (waiting != null)
				{
					waiting.TimeoutToHide = TIMEOUT_INIT_CONNECTOR;
					waiting.ShowTip("网络异常(-3)，尝试恢复连接中");
				}
				ClearRecoverConnectorTimer();
				TryConnectorConnect();
				break;
			}
			case Apollo.ApolloResult.GcpError:
			{
				if (waiting != null)
				{
					waiting.TimeoutToHide = TIMEOUT_INIT_CONNECTOR;
					waiting.ShowTip("网络异常(-4)，尝试恢复连接中");
				}
				ClearConnectorConnectTimer();
                RecoverConnector();
				break;
			}
			case Apollo.ApolloResult.PeerStopSession:
			{
				MessageBox.ShowBox(string.Empty, "服务器断开连接，请退出游戏稍后再试。");
				QuitCurrentGame();
				break;
			}
			case Apollo.ApolloResult.TokenInvalid:
			{
				// The OK button runs OnConfirmLogin, which logs out and loads scene 1.
				// QuitCurrentGame runs at once, before the user answers.
				MessageBox.ShowBox(string.Empty, "账号口令过期，请退出游戏后再次登录。", new UIEventListener.VoidDelegate(this.OnConfirmLogin), MessageBoxType.OK_BOX, "确定", "取消");
				QuitCurrentGame();
				break;
			}
			case Apollo.ApolloResult.ConnectFailed:
			{
				if (waiting != null)
				{
					waiting.TimeoutToHide = TIMEOUT_INIT_CONNECTOR;
					waiting.ShowTip("网络异常(-5)，尝试恢复连接中");
				}
				ClearRecoverConnectorTimer();
				TryConnectorConnect();
				break;
			}
			default:
			{
				if (waiting != null)
				{
					waiting.TimeoutToHide = TIMEOUT_INIT_CONNECTOR;
					waiting.ShowTip("内部错误(" + result.ToString() + ")，尝试恢复连接中");
				}
				ClearRecoverConnectorTimer();
				TryConnectorConnect();
				break;
			}
		}
	}

	/// <summary>
	/// Logs the account out when an account service exists, hides the waiting tip and loads scene
	/// index 1.
	/// </summary>
	private void OnConfirmLogin(GameObject go)
	{
		Apollo.IApolloAccountService acc = Apollo.IApollo.Instance.GetAccountService();
		if (acc != null)
		{
			acc.Logout();
		}
		SysWaiting.Instance.Hide();
		Application.LoadLevel(1);
		return;
	}

	private void ApolloCallback_DisconnectEvent(Apollo.ApolloResult result)
	{

	}

	/// <summary>
	/// Every error result rebuilds the connector after a delay; the two branches differ only in the
	/// tip they show.
	/// </summary>
	private void ApolloCallback_ErrorEvent(Apollo.ApolloResult result)
	{
		SysWaiting waiting = SysWaiting.Instance;
		switch (result)
		{
			case Apollo.ApolloResult.PeerStopSession:
			{
				if (waiting != null)
				{
					waiting.TimeoutToHide = TIMEOUT_INIT_CONNECTOR;
					waiting.ShowTip("网络异常(-6)，尝试恢复连接中");
				}
				RecoverConnector();
				break;
			}
			case Apollo.ApolloResult.NetworkException:
			default:
			{
				if (waiting != null)
				{
					waiting.TimeoutToHide = TIMEOUT_INIT_CONNECTOR;
					waiting.ShowTip("网络异常(-7)，尝试恢复连接中");
				}
				RecoverConnector();
				break;
			}
		}
	}

	/// <summary>
	/// Any state other than NotReachable counts as connected.
	/// </summary>
	private void ApolloCallback_NetworkChanged(Apollo.NetworkState state)
	{
		Apollo.ADebug.Log("NetworkStateChanged state:" + state);
		if (state == Apollo.NetworkState.NotReachable)
		{
			UnityEngine.Debug.Log("没有可用的网络");
			bIsMobileNetworkConnected = false;
		}
		else
		{
			bIsMobileNetworkConnected = true;
		}
	}
	#endregion

	#region Connector_Recover_and_Timer_Callbacks
	/// <summary>
	/// Returns false with no side effects for a null para. If Apollo returns no connection, the
	/// user is told and everything is torn down. Otherwise the connector's three events are wired
	/// to this class and its security settings come from para.
	/// </summary>
	private bool CreateConnector(TalkerInitPara para)
	{
		if (para == null)
		{
			return false;
		}

		_connector = Apollo.IApollo.Instance.CreateApolloConnection(para.platform, 0xFFFFFFu, para.url);
		if (_connector == null)
		{
			MessageBox.ShowBox(string.Empty, "底层网络系统启动失败，请尝试退出游戏后再次打开一遍。");
			QuitCurrentGame();
			return false;
		}
		_connector.ConnectEvent += ApolloCallback_ConnectEvent;
		_connector.DisconnectEvent += ApolloCallback_DisconnectEvent;
		_connector.ErrorEvent += ApolloCallback_ErrorEvent;
		
		_connector.SetSecurityInfo(para.enc, para.keyMaking, para.DH);

		return true;
	}

	/// <summary>
	/// A failed start goes back into RecoverConnector, which either arms the rebuild timer again or
	/// gives up.
	/// </summary>
	public void TimerCallback_RecoverConnector(object state)
	{
		if (!StartConnection(_lastInitParam))
		{
			RecoverConnector();
		}
	}

	private void ClearRecoverConnectorTimer()
	{
		_connectorFramer = 0;
	}

	/// <summary>
	/// Arms the connect timer for the next attempt. With no connector it switches to a rebuild
	/// instead. Once _tryConnectCount reaches delay.Length, after five Connect calls, it tells the
	/// user and tears everything down.
	/// </summary>
	private bool TryConnectorConnect()
	{
		if (_connector != null)
		{
			if (_tryConnectCount < 0)
			{
				_tryConnectCount = 0;
			}

			if (_tryConnectCount >= delay.Length)
			{
				MessageBox.ShowBox(string.Empty, "无法连接到服务器，请检查网络状况，或者退出游戏稍后再试。");
				QuitCurrentGame();
				return false;
			}
			else
			{
				_tryConnectFramer = 1;
			}
		}
		else
		{
			RecoverConnector();
			return false;
		}
		return true;
	}

	/// <summary>
	/// Skips the Connect call if the connector is already connected. The attempt counter rises
	/// whether or not Connect succeeds. A failing call re-arms the timer at once, while a Success
	/// result waits for ApolloCallback_ConnectEvent.
	/// </summary>
	public void TimerCallback_ConnectorConnect(object state)
	{
		if (_connector == null)
		{
			return;
		}

		if (_connector.Connected)
		{
			ClearConnectorConnectTimer();
			return;
		}

		Apollo.ApolloResult ret = _connector.Connect();
		_tryConnectCount++;
		if (ret != Apollo.ApolloResult.Success)
		{
			TryConnectorConnect();
		}
	}

	private void ClearConnectorConnectTimer()
	{
		_tryConnectFramer = 0;
	}
	#endregion

	/// <summary>
	/// Hides the waiting tip, stops both timers, destroys the connector and empties the message
	/// cache; it does not change scene.
	/// </summary>
	private void QuitCurrentGame()
	{
		SysWaiting.Instance.Hide();
		ClearRecoverConnectorTimer();
		ClearConnectorConnectTimer();
		DestroyConnector();
		_notSentMsg = null;
		_notSentCmdTypeID = CS_CMD_TYPE.CS_CMD_TEST;
	}

	/// <summary>
	/// With the field null, sends and receives report no connection and TryConnectorConnect
	/// switches to a rebuild.
	/// </summary>
	private void DestroyConnector()
	{
		if (_connector != null)
		{
			Apollo.IApollo.Instance.DestroyApolloConnector(_connector);
			_connector = null;
		}
	}

	/// <summary>
	/// Reads packages until ReadData stops returning Success, so one update drains everything
	/// queued. Each package is dispatched to listeners by its command id. If that command ends an
	/// important request in MsgTable, the pending state is cleared and the waiting tip is hidden.
	/// </summary>
	private void ReceiveMsg()
	{
		if (_connector == null || _connector.Connected == false)
		{
			return;
		}

		Apollo.ApolloResult ret = _connector.ReadData(out mRecvBuff);
		while (ret == Apollo.ApolloResult.Success)
		{
			CSSvrPkg stPkg = new CSSvrPkg();
			// The read buffer spans the whole array that ReadData returned.
			TdrReadBuf stReadBuf = new TdrReadBuf(ref mRecvBuff, mRecvBuff.Length);
			TdrError.ErrorType iRet1 = stPkg.unpack(ref stReadBuf, CSSvrPkg.CURRVERSION);

			m_GameEventDispatcher.DispatchEvent((int)stPkg.stHead.nCmd, stPkg.stBody);

			for (int i = 0; i < MsgTable.Length; i++)
			{
				if ((short)MsgTable[i].response_cmd == stPkg.stHead.nCmd)
				{
					if (MsgTable[i].important)
					{
						_messagePendingFramer = 0;
						_WaitResponseCmdTypeID = (CS_CMD_TYPE)0;
						SysWaiting.Instance.Hide();
					}
                    break;
				}
			}
			ret = _connector.ReadData(out mRecvBuff);
		}
	}

    /// <summary>
    /// Returns 0 when the package was handed to the connector and -1 when it was refused or failed.
    /// An important command is refused while _messagePendingFramer is positive. A failed write
    /// caches the body and command for SendCachedMessage, and if the connector is down, OnSendData
    /// also starts a rebuild.
    /// </summary>
    public int SendMsg(CSCltPkgBody msg, CS_CMD_TYPE CmdTypeID)
	{
        bool important = false;
		for (int i = 0; i < MsgTable.Length; i++)
		{
			if (MsgTable[i].request_cmd == CmdTypeID)
			{
				important = MsgTable[i].important;
				break;
			}
        }
		if (important && _messagePendingFramer > 0)
		{
			return -1;
        }

		CSCltPkg stPkgToSend = new CSCltPkg();
		stPkgToSend.stHead.nCmd = (short)CmdTypeID;
		stPkgToSend.stHead.dwVersion = CSCltPkg.CURRVERSION;
		stPkgToSend.stBody = msg;

		int iPkgLen = 0;
		// iPkgLen receives the packed size, so only that many bytes of the shared buffer are
		// written.
		stPkgToSend.pack(ref mSendBuff, mSendBuff.Length, ref iPkgLen, CSCltPkg.CURRVERSION);

		Apollo.ApolloResult ret = OnSendData(mSendBuff, iPkgLen);

		if (ret != Apollo.ApolloResult.Success)
		{
			UnityEngine.Debug.Log("Seng message failed " + CmdTypeID + ", ret =" + ret);
			_notSentMsg = msg;
			_notSentCmdTypeID = CmdTypeID;
			return -1;
		}
		// Only a send of the cached command clears the cache: the reconnect's login leaves it for
		// SendCachedMessage.
		if (CmdTypeID == _notSentCmdTypeID)
		{
			_notSentMsg = null;
			_notSentCmdTypeID = CS_CMD_TYPE.CS_CMD_TEST;
		}

        // An important command shows the waiting tip only after a successful write, with
        // TIMEOUT_SEND_MESSAGE as its hide timeout. ReceiveMsg hides the tip when the matching
        // response arrives.
        if (important)
		{
            SysWaiting waiting = SysWaiting.Instance;
			if (waiting != null)
			{
				waiting.TimeoutToHide = TIMEOUT_SEND_MESSAGE;
				waiting.Show(null);
			}
		}
		return 0;
	}

	/// <summary>
	/// Writes only through a connected connector. Otherwise it shows a reconnect tip, starts a
	/// rebuild and returns NoConnection, which SendMsg treats like any failed write.
	/// </summary>
	private Apollo.ApolloResult OnSendData(byte[] data, int iPkgLen)
	{
		if (_connector != null && _connector.Connected)
		{
            return _connector.WriteData(data , iPkgLen );
		}

		SysWaiting waiting = SysWaiting.Instance;
		if (waiting != null)
		{
			waiting.TimeoutToHide = TIMEOUT_INIT_CONNECTOR;
			waiting.ShowTip("网络断开，正在尝试重新连接中，请检查网络状态。");
		}
		RecoverConnector();
		return Apollo.ApolloResult.NoConnection;
	}

	#region WeixinTokenRelated
	private float m_fRefreshWeixinTokenFrameCount;
	/// <summary>
	/// Runs only on frames whose frameCount is a multiple of m_fRefreshWeixinTokenFrameCount, and
	/// only for a Weixin login recorded in LoginScript.
	/// </summary>
	private void RefreshWeixinToken()
	{
		if(UnityEngine.Time.frameCount % m_fRefreshWeixinTokenFrameCount != 0)
		{
			return;
		}
		if(LoginScript.m_LoginInfo == null || LoginScript.m_LoginInfo.Platform != Apollo.ApolloPlatform.Weixin)
		{
			return;
		}
		Apollo.ApolloAccountService.Instance.RefreshAccessToken();
	}
	#endregion

	public void SetPartition(int partition)
	{
		this.m_partition = partition;
	}
}
