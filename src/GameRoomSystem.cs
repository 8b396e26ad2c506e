/*
 * Runs the client side of a two-player PvP room: it sends room requests and reacts to server
 * replies through EventDispatcher listeners registered in SysInitial. A host asks for the PvP
 * server address, connects there and creates a room. An invited friend accepts a prompt, connects
 * to the address in the invite and joins the given room. Both paths store their next step in
 * WhatToDoWhenPvpServerConnected, which OnPlayerLogin runs when the login reply arrives. StartGame
 * sends curRoomId, and its reply marks the room master and loads the level at
 * PvpManagerSystem.iPointID.
 */
using System.Net;
using UnityEngine;
using System.Text;
using cs;
using Apollo;
using ApolloPara;
using Timer = System.Timers.Timer;
public class GameRoomSystem : CGameSystem
{
  /// <summary>
  /// Seat number of the local player: 0 until a room reply, 1 after creating a room, otherwise the
  /// number the join reply gives this player's GID.
  /// </summary>
  public int playerInRoomNo=0;
  INetworkSystem network;
  CPlayerSystem playerSys;
  /// <summary>
  /// Most recent invite. Each new invite overwrites it, and both the accept and deny callbacks read
  /// this copy.
  /// </summary>
  CSInviteFriendEnterDoubleS invitedInfo;
  Timer timer4LoginOtherZone;

  // game room info
  public int curRoomId = 0;  // 表示全局变量，当前角色所在的游戏房间id


  // callback for message
  public OnPvpServerConnectDone WhatToDoWhenPvpServerConnected = OnPvpServerConnectDone.NONE;
  /// <summary>
  /// Room the queued join targets; -1 means none, and JoinRoom ignores that value.
  /// </summary>
  public int RoomIDToJoin = -1;
  public GameRoomSystem():base(){}
 
  /// <summary>
  /// Must run before any send method, since network and playerSys stay null until it caches them
  /// here.
  /// </summary>
  public override void SysInitial()
  {

    szSysName = this.GetType().ToString();
    network = CGameRoot.GetGameSystem<NetworkSystem>();
    playerSys = CGameRoot.GetGameSystem<CPlayerSystem>();

    // event regist
    EventDispatcher ed = CGameRoot.GetGameSystem<EventDispatcher>();
    ed.RegistEventListener(Cmd.RECV_INVITED_FRIEND, onInvitedGet);
    ed.RegistEventListener(Cmd.LOGIN, OnPlayerLogin);
    // create room 
    ed.RegistEventListener(Cmd.CREATE_GAMEROOM, OnCreateRoom);
    // join room
    ed.RegistEventListener(Cmd.JOIN_ROOM, OnJoinRoom);
    // start game
    ed.RegistEventListener(Cmd.START_GAME, OnStartGame);
    // connect to pvp server & server response
    ed.RegistEventListener(Cmd.GET_PVP_SERVER_INFO, OnGetPvpServerConnectInfo);

  }
  

  /// <summary>
  /// Builds Apollo talker settings with encryption and key making turned off and the platform taken
  /// from StaticVariables, then starts the connection to the given url.
  /// </summary>
  public void ConnectToPvPServer( string url) {
    Debug.Log("ConnectPvpZone PvpServer ...............................");
    // 链接 pvp server


    TalkerInitPara talkerInitPara = new TalkerInitPara();

    talkerInitPara.DH = "E703D7524AA9093E570927E291C4EC48F100B1FD9333C3BF5F9E7565A36DFF2AD1A32760F955AB4715D8581673E18BDEE750A7128648DD86CD0B79538689CA7B";
    talkerInitPara.enc = ApolloEncryptMethod.None;
    talkerInitPara.keyMaking = ApolloKeyMaking.None;
    talkerInitPara.platform = StaticVariables.platform;
    talkerInitPara.url = url;

    // 向 apollo 示意登录, 登录 pvp server 
    INetworkSystem network = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
    if (network != null) {

      network.StartConnection(talkerInitPara);
    }

  }

  /// <summary>
  /// First step of the host path: asks the server for the PvP server address, and the reply arrives
  /// in OnGetPvpServerConnectInfo.
  /// </summary>
  public void GetPvpServerConnectInfo() {
    CSCltPkgBody send = new CSCltPkgBody();
    send.construct((uint)Cmd.GET_PVP_SERVER_INFO);
    send.stEnterDoubleServer.iDummy = 0;
    network.SendMsg(send, CS_CMD_TYPE.CS_CMD_ENTER_DOUBLESERVER);
    Debug.Log("Send Get PvpServer ConnectInfo");
  }
  HandleEventReturns  OnGetPvpServerConnectInfo(EventBase eventBase)
  {
    CSSvrPkgBody recv = eventBase.eventValue as CSSvrPkgBody;
    if (recv != null)
    {
      // 取得了pvpServer ip 地址，基于此连接到pvp服务器，在此服务器进行角色登录
      CSEnterDoubleServerS info = recv.stEnterDoubleServer;
      IPAddress ipAddr = new IPAddress(info.ulIP);
      StringBuilder url = null;
      url = new StringBuilder("tcp://");
      url.Append(ipAddr.ToString());
      url.Append(":" + info.wPort.ToString());
      Debug.Log("Try to connect " + url.ToString());
      ConnectToPvPServer(url.ToString() );

      // Queues room creation to run when the login reply reaches OnPlayerLogin.
      WhatToDoWhenPvpServerConnected = OnPvpServerConnectDone.CREATE_GAMEROOM;
    }
    return HandleEventReturns.EVENT_END;
  }

  HandleEventReturns OnPlayerLogin(EventBase eb) {
    CSSvrPkgBody recv = eb.eventValue as CSSvrPkgBody;
    if (recv != null)
    {
      CSLoginS info = recv.stLogin;

      // A login reply reporting no such role returns here, so no queued room action runs for it.
      if (info.wEno == (ushort)ERROR_CODE.CS_CODE_LOGIN_NO_SUCH_ROLE) {
        return HandleEventReturns.EVENT_CONTINUE;
      }
      
    }

    // Runs the queued action. The value is not reset afterwards, so each later login reply repeats
    // it.
    switch (WhatToDoWhenPvpServerConnected) {
      case OnPvpServerConnectDone.CREATE_GAMEROOM:
        CreateRoom();
        break;
      case OnPvpServerConnectDone.JOIN_GAMEROOM:
        JoinRoom(RoomIDToJoin);
        break;
      case OnPvpServerConnectDone.NONE:
        // do nothing
        break;
    }

    return HandleEventReturns.EVENT_CONTINUE;
  }
  #region Create Room Fuc
  public void CreateRoom() {
  
    CSCltPkgBody send = new CSCltPkgBody();
    send.construct((uint)Cmd.CREATE_GAMEROOM);
    // The room is created for the level held in PvpManagerSystem.iPointID.
    send.stCreateRoom.iPointID = PvpManagerSystem.iPointID;
    network.SendMsg(send, CS_CMD_TYPE.CS_CMD_CREATE_ROOM);
    Debug.Log("Send Player Create Room Msg");
  
  }

  HandleEventReturns OnCreateRoom(EventBase eventBase) {
    CSSvrPkgBody recv = eventBase.eventValue as CSSvrPkgBody;
    if (recv != null)
    {
      CSCreateGameRoomS info = recv.stCreateRoom;
      curRoomId = info.iRoomID;
      playerInRoomNo = 1;  // position 1 up, 2 down
      Debug.Log("On CreateRoom Suc room id = " + curRoomId.ToString());
  
    }
    return HandleEventReturns.EVENT_END;
  
  }
  #endregion

  // join game room
  public void JoinRoom(int roomId) {
    // Covers a join queued while RoomIDToJoin still holds its -1 default; nothing is sent then.
    if (roomId == -1)
    {
      return;
    }
    CSCltPkgBody send = new CSCltPkgBody();
    send.construct((uint)Cmd.JOIN_ROOM);
    send.stJoinRoom.iRoomID = roomId;
    network.SendMsg(send, CS_CMD_TYPE.CS_CMD_JOIN_ROOM);
    Debug.Log("Send Player Join Room Msg roomdid=" + roomId.ToString());
  }
  HandleEventReturns OnJoinRoom(EventBase eventBase) {
    CSSvrPkgBody recv = eventBase.eventValue as CSSvrPkgBody;
    if (recv != null)
    {
      CSJoinGameRoomS info = recv.stJoinRoom;
      Debug.Log("On Join Room");
      // The room id is taken from each join reply, but the seat only when the joining GID is this
      // player's, so a reply about the other player leaves the local seat unchanged.
      curRoomId = info.stRoomInfo.iRoomId;

      if (info.ullJoinRoomPlayerGID == playerSys.playerGid)
      {
        playerInRoomNo = info.iPlayerInRoomNo;
      }
     }
    return HandleEventReturns.EVENT_CONTINUE;
  }

 
  public void UpdateRoomList() {
    CSCltPkgBody send = new CSCltPkgBody();
    send.construct((uint)Cmd.SEND_UPDATE_ROOM_LIST);
    // The request carries only a zero placeholder field.
    send.stRoomList.iDummy = 0;
    network.SendMsg(send, CS_CMD_TYPE.CS_CMD_ROOM_LIST);
    Debug.Log("Send UpdateRoom Msg");
  }


  public void pauseGame(GameObject go) {
    CSCltPkgBody send = new CSCltPkgBody();
    send.construct((uint)Cmd.REQ_PAUSE_GAME);
    // Both pause and resume identify the requester by the local player GID.
    send.stPauseGame.ullSourceGID = playerSys.playerGid;
    network.SendMsg(send, CS_CMD_TYPE.CS_CMD_PAUSE_GAME);
    Debug.Log("向服务器申请暂停游戏");
  }
  public void resumeGame(GameObject go) {
    CSCltPkgBody send = new CSCltPkgBody();
    send.construct((uint)Cmd.REQ_RESUME_GAME);
    send.stResumeGame.ullSourceGID = playerSys.playerGid;
    network.SendMsg(send, CS_CMD_TYPE.CS_CMD_RESUME_GAME);
    Debug.Log("向服务器发起继续游戏");
    
  }
  
  public void StartGame() {
    //发送请求
    CSCltPkgBody send = new CSCltPkgBody();
    send.construct((uint)Cmd.START_GAME);
    // Sends curRoomId, so a create or join reply should come first; before that it is 0.
    send.stRoomStart.iRoomID = curRoomId;
    network.SendMsg(send, CS_CMD_TYPE.CS_CMD_ROOM_START);
    Debug.Log("Send Player Start Room Msg");
  }
  HandleEventReturns OnStartGame(EventBase eventBase) {
    Debug.Log("On Start Game");
    //收到服务器回复、创建关卡
    CSSvrPkgBody recv = eventBase.eventValue as CSSvrPkgBody;
    if (recv != null)
    {
      CSRoomStartS info = recv.stRoomStart;

      // player sys 就标记当前角色是否是房主
      CPlayerSystem player = CGameRoot.GetGameSystem<CPlayerSystem>();
      // The client whose GID matches ullPlayerAIGID becomes room master, and every other client
      // clears the flag.
      if (player.playerGid == info.ullPlayerAIGID)
      {
        player.isRoomMaster = true;
      }
      else {
        player.isRoomMaster = false;
      }
      //进入关卡
      GameObject goManager = GameObject.Find("GameManager");
      if (null == goManager)
      {
        MessageBox.ShowBox("加载关卡", "查找 goManager 失败了， id = " + PvpManagerSystem.iPointID.ToString());
        return HandleEventReturns.EVENT_END;
      }
      PointsSystem PS = goManager.GetComponent<PointsSystem>();
      if (!PS)
      {
        MessageBox.ShowBox("加载关卡", "查找 ps 失败了， id = " + PvpManagerSystem.iPointID.ToString());
        return HandleEventReturns.EVENT_END;
      }
      PS.GotoPoint4PvP(PvpManagerSystem.iPointID);
    }
    return HandleEventReturns.EVENT_END;
  
  }


  // 好友双打邀请
  private void comfirmInvite(GameObject go) {
    // Accepting an invite rebuilds the host url from the stored invite, sends an agree reply to
    // the inviter, connects, and queues the join for the invite's room and level.
    IPAddress ipAddr = new IPAddress(invitedInfo.ulIP);
    StringBuilder url = null;
    url = new StringBuilder("tcp://");
    url.Append(ipAddr.ToString());
    url.Append(":" + invitedInfo.wPort.ToString());

    // send confirm message 
    CSCltPkgBody send = new CSCltPkgBody();
    send.construct((uint)Cmd.REPLY_INVITED_FRIEND);
    send.stReplyEnterDouble.chIfAgree = 1;
    send.stReplyEnterDouble.ullInviterGID = invitedInfo.ullInviterGID;
    network.SendMsg(send, CS_CMD_TYPE.CS_CMD_REPLYFRIENDDOUBLE);
    ConnectToPvPServer(url.ToString());
    // set callback to join room
    WhatToDoWhenPvpServerConnected = OnPvpServerConnectDone.JOIN_GAMEROOM;
    RoomIDToJoin = invitedInfo.iRoomID;
    // The level id is copied into PvpManagerSystem so OnStartGame later loads that level.
    PvpManagerSystem.iPointID = invitedInfo.iPointID;

    Debug.Log("确认加入 并连接房主对战服务器 " +url.ToString() );
    Debug.Log("若连接服务器成功，则加入房间 " + RoomIDToJoin.ToString());
  }
  private void denyInvite(GameObject go) {
    // send deny message
    CSCltPkgBody send = new CSCltPkgBody();
    send.construct((uint)Cmd.REPLY_INVITED_FRIEND);
    // Denying sends the same reply with chIfAgree set to 0. It neither connects nor queues
    // anything.
    send.stReplyEnterDouble.chIfAgree = 0;
    send.stReplyEnterDouble.ullInviterGID = invitedInfo.ullInviterGID;
    network.SendMsg(send, CS_CMD_TYPE.CS_CMD_REPLYFRIENDDOUBLE);

    Debug.Log("拒绝加入");
  }

  HandleEventReturns onInvitedGet(EventBase eventBase) {
    CSSvrPkgBody recv = eventBase.eventValue as CSSvrPkgBody;
    if (recv != null)
    {
      // The invite is stored before the prompt is shown, because the confirm and deny callbacks
      // read invitedInfo.
      invitedInfo = recv.stInviteFriendEnterDouble;
      IPAddress ipAddr = new IPAddress(invitedInfo.ulIP);

      StringBuilder str = new StringBuilder();
      str.Append("收到您的好友" + invitedInfo.ullInviterGID.ToString() + "邀请加入关卡" + invitedInfo.iPointID.ToString() + "\r\n");
      str.Append("点击接受将连接转向以下IP:Port\r\n" + ipAddr.ToString() + ":" + invitedInfo.wPort.ToString());
      MessageBox.ShowBox("朋友双打邀请", str.ToString(), comfirmInvite, denyInvite);
    }
    return HandleEventReturns.EVENT_END;
  }

 
}
