/*
 * Holds the local player's account state for a networked tank game and links gameplay code to the
 * server protocol. SysInitial registers one handler per server event with the game event
 * dispatcher; those handlers update role data, pay info, mail, friend hearts, game scores and
 * function switches, then send Messenger broadcasts so the UI can refresh. The Send methods each
 * build a CSCltPkgBody for one command, usually stamp it with playerGid, and pass it to the
 * network system. A login success fills the shared fields, seeds the other game systems and only
 * then runs OnLoginSuccess, and later code depends on that order. Several fields stay null, 0 or
 * -1 until the matching server event arrives, so getters and checks return defaults before login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Apollo;
using cs;
using GCGame.Table;

/// <summary>
/// Runs as a game system. SysInitial publishes the object through the static instance field, so
/// code that reaches it through instance finds null until initialisation has run.
/// </summary>
public class CPlayerSystem : CGameSystem
{
    /// <summary>
    /// Set in SysInitial. Other classes and CheckMoneyGuide go through it, so they need the system
    /// to be initialised first.
    /// </summary>
    public static CPlayerSystem instance = null;
    
    /// <summary>
    /// Taken from the login reply's role data and written into most outgoing gameplay packets as
    /// the sender. Packets sent before the first successful login carry 0.
    /// </summary>
    public ulong playerGid = 0;
    public bool isRoomMaster = false;
    /// <summary>
    /// Replaced wholesale by a full login and by a battle-end reply. Property and attribute updates
    /// patch it field by field, and they compare its old values with the incoming ones before
    /// overwriting, so the read must come before the write.
    /// </summary>
    private RoleData _roleData = new RoleData();

    /// <summary>
    /// Pay flag, VIP level and month card expiry. Login sets all three, recharge replies update
    /// expiry and pay flag, and the VIP attribute updates the level. The month card helpers and the
    /// VIP ratio read from here.
    /// </summary>
    private TankClientPayInfo _payInfo = new TankClientPayInfo();

    [HideInInspector]
    public RoleData roleData
    {
        get { return _roleData; }
        private set { }
    }

    public TankClientPayInfo payInfo
    {
        get { return _payInfo; }
    }

    /// <summary>
    /// Profile snapshot from the last profile reply. It stays null until that reply arrives, so
    /// readers must check for null.
    /// </summary>
    [HideInInspector]
    public CSGetMyProfileS roleAccountData = null;
    /// <summary>
    /// Friend relation entries, rebuilt from scratch on every relation list reply.
    /// </summary>
    public List<RelaInfo> RelaInfoList = null;

    /// <summary>
    /// System mails keyed by mail index. List and new-mail replies add to it, delete replies remove
    /// from it, and read replies change read times in place. HasUnreadMail scans it.
    /// </summary>
    [HideInInspector]
    public Dictionary<short, CSMail> SysMailDic = null;
    /// <summary>
    /// Score value per score id. Login replaces the whole content, and later score replies insert
    /// or overwrite single ids. GetGameScore reads missing ids as 0.
    /// </summary>
    [HideInInspector]
    public Dictionary<int, int> GameScoreDic = null;
    /// <summary>
    /// Heart state from the last HEART_STATE reply, extended locally when a heart send succeeds. It
    /// is null until the first state arrives, and IsHeartSent then reports false for every gid.
    /// </summary>
    [HideInInspector]
    public FriendHeartData HeartData = null;
    /// <summary>
    /// Created in SysInitial and returned by GetAttrData.
    /// </summary>
    [HideInInspector]
    public AttrData m_AttrData;
    /// <summary>
    /// Picks the "release" or "test" environment string when InitPay registers the pay service.
    /// </summary>
    [HideInInspector]
    public bool releaseEnv = true;

    //防止GamePalybeginScene重复登陆
    bool _loginMsgReceived = false;
    //用于送心成功后分享
    ulong sendHeartGid = 0;

    /// <summary>
    /// Pay id of the purchase in progress, where 0 means none. Pay sets it, and SendRechargeReq
    /// sends it and then resets it.
    /// </summary>
    int _payID = 0;
    
    /// <summary>
    /// Fetched in SysInitial. Every Send method and the login path use it without a null check, so
    /// none of them may run before initialisation.
    /// </summary>
    INetworkSystem network;
    /// <summary>
    /// Restore timestamp pushed by the server through the TILI_P_TS attribute. It is stored after
    /// the UpdatePowerTimeStamp broadcast has already passed the value on.
    /// </summary>
    public int m_PowerRestoreTimeStamp = 0;

    /// <summary>
    /// Holds chBuyTiliTimes from the last successful query reply. -1 means no answer yet, and
    /// SysInitial restores that value.
    /// </summary>
    public int m_buyPowerTimes = -1; 
    /// <summary>
    /// Function switch table from the login reply. While it is null, FunUiIsNeedHide reports that
    /// nothing is hidden.
    /// </summary>
    public CSSvrFuncSwitchData m_MaskFuns = null;
    [HideInInspector]
    private bool _bRechargeEntered = false;

    //QQ会员和超级QQ会员标记
    [HideInInspector]
    public bool m_IsQQMember = false;
    [HideInInspector]
    public bool m_IsSuperQQMember = false;

    /// <summary>
    /// Setting it also refreshes the main UI's recharge tip when the main UI exists, so assign
    /// through this property rather than the backing field.
    /// </summary>
    public bool RechargeEntered
    {
        get { return _bRechargeEntered; }
        set
        {
            _bRechargeEntered = value;
            if (MainUILogic.instance != null)
            {
                MainUILogic.instance.UpdateRechargeTip();
            }
        }
    }

    /// <summary>
    /// 根据玩家是否为超级QQ会员或QQ会员显示相应头像框
    /// </summary>
    /// <param name="isSuperMember"></param>
    /// <param name="isMember"></param>
    /// <returns></returns>
    public string GetQQMemberHead(bool isSuperMember, bool isMember)
    {
        string retSpriteName = string.Empty;

        return retSpriteName;
    }

    /// <summary>
    /// 获得玩家自己的QQ会员头像框
    /// </summary>
    /// <returns></returns>
    public string GetPlayerQQMemberHead()
    {
        // Passes the two membership flags that OnAttrUpdate keeps current from the QQ member
        // attributes.
        return GetQQMemberHead(m_IsSuperQQMember, m_IsQQMember);
    }

    public override void SysInitial()
    {
        // Publishing the instance first lets the handlers and other systems reach this object
        // through the static field from here on.
        instance = this;
        m_AttrData = new AttrData();

        // The collections are created here, so the relation, mail and score handlers can use them
        // without null checks.
        RelaInfoList = new List<RelaInfo>();
        SysMailDic = new Dictionary<short, CSMail>();
        GameScoreDic = new Dictionary<int, int>();
        szSysName = this.GetType().ToString();

        // Event handler
        m_GameEventDispatcher.RegistEventListener((int)EGameEvent.eGameEvent_Player_LoginResponse, OnPlayerLogin);
        // Each event id is bound to one handler below. Each handler receives the server packet as
        // eventValue and returns whether dispatch continues.
        m_GameEventDispatcher.RegistEventListener((int)EGameEvent.eGameEvent_FirstSyncAttr, OnAttrUpdate);
        m_GameEventDispatcher.RegistEventListener((int)EGameEvent.eGameEvent_PropertyUpdate, OnProperty);
        m_GameEventDispatcher.RegistEventListener((int)EGameEvent.eGameEvent_GetRelaList, onRelaListGet);
        m_GameEventDispatcher.RegistEventListener((int)EGameEvent.eGameEvent_GetMyProfile, onGetMyProfile);
        m_GameEventDispatcher.RegistEventListener((int)EGameEvent.eGameEvent_FriendOp, OnFriendOp);
        m_GameEventDispatcher.RegistEventListener((int)EGameEvent.eGameEvent_Mail, OnMailCmd);
        m_GameEventDispatcher.RegistEventListener((int)EGameEvent.eGameEvent_LootNotify, OnLootNotify);
        m_GameEventDispatcher.RegistEventListener((int)EGameEvent.eGameEvent_Battle_End, OnBattleEnd);
        m_GameEventDispatcher.RegistEventListener((int)EGameEvent.eGameEvent_Pay, OnPayCmd);
        m_GameEventDispatcher.RegistEventListener((int)EGameEvent.eGameEvent_GameScore, OnGameScore);
        m_GameEventDispatcher.RegistEventListener((int)EGameEvent.eGameEvent_Tips, OnSystemTips);
        m_GameEventDispatcher.RegistEventListener((int)EGameEvent.EGameEvent_QueryPowerBuy, OnQueryPowerBuy);

        // Cached once here. If the network system is not registered yet, later Send calls have no
        // network object to use.
        network = CGameRoot.GetGameSystem<NetworkSystem>();

        // Resetting both makes the next login reply take the full initialisation path and marks
        // the power purchase count as unknown until it is queried.
        _loginMsgReceived = false;
        m_buyPowerTimes = -1;
    }

    //送心成功分享
    void SendHeartShareMsg(GameObject go)
    {
        // Used as the OK callback of the heart-sent message box in OnFriendOp. It shares the
        // friend gid that OnFriendOp saved in sendHeartGid.
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_FRIEND);
        cltBody.stFriend.chOperation = (sbyte)CSFriendOp.CS_FRIEND_OP_SEND_HEART_MSG;
        cltBody.stFriend.ullGID = sendHeartGid;
        // Cleared before sending, so the stored gid is used for one share only. A later share
        // without a new successful heart send carries 0.
        sendHeartGid = 0;
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_FRIEND);
    }

    public void SendMoveMsg(int objID, Vector3 curPostion, Vector3 direction, float speedInput)
    {
        // Only the x and z components are packed, and y is dropped. The "to" slot holds the
        // direction vector rather than a destination.
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_TANK_MOVE);

        cltBody.stMove.ullPlayerGID = playerGid;
        cltBody.stMove.iObjID = objID;
        cltBody.stMove.stFromPos.fPosX = curPostion.x;
        cltBody.stMove.stFromPos.fPosZ = curPostion.z;
        // For example, a tank at (10, 0, 5) heading along +x is sent as from (10, 5) and to (1,
        // 0).
        cltBody.stMove.stToPos.fPosX = direction.x;
        cltBody.stMove.stToPos.fPosZ = direction.z;
        cltBody.stMove.fSpeed = speedInput;

        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_TANK_MOVE);
    }

    public void SendJoinRoomMsg()
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_JOIN_ROOM);

        // This method always asks for room 0.
        cltBody.stJoinRoom.iRoomID = 0;
        Debug.Log("Send Player Join Room Msg to Server");

        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_JOIN_ROOM);
    }

    public void SendPlayerBornMsg(Vector3 position)
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_OBJ_CREATE);

        // The player's own tank is created with object id 0 at the given x and z.
        cltBody.stObjCreate.ullPlayerGID = playerGid;
        cltBody.stObjCreate.iObjType = (int)GAMEOBJ_TYPE.OBJTYPE_PLAYERTANK;
        cltBody.stObjCreate.stPos.fPosX = position.x;
        cltBody.stObjCreate.stPos.fPosZ = position.z;
        cltBody.stObjCreate.iObjID = 0;
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_OBJ_CREATE);
    }

    public void SendEnemyBornMsg(int iTankResID, Vector3 position, int tankKey)
    {       
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_OBJ_CREATE);

        cltBody.stObjCreate.ullPlayerGID = playerGid;
        cltBody.stObjCreate.iObjType = (int)GAMEOBJ_TYPE.OBJTYPE_ENEMYTANK;
        cltBody.stObjCreate.iResID = iTankResID;
        // The caller's tank key goes in the first reserve field of the generic create packet.
        cltBody.stObjCreate.iReserveValue1 = tankKey;
        cltBody.stObjCreate.stPos.fPosX = position.x;
        cltBody.stObjCreate.stPos.fPosZ = position.z;
        cltBody.stObjCreate.iObjID = 0;
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_OBJ_CREATE);
    }

    public void SendTankDieMsg(int iObjID, Vector3 position)
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_OBJ_DESTROY);
        cltBody.stObjDestroy.ullPlayerGID = playerGid;
        cltBody.stObjDestroy.stPos.fPosX = position.x;
        cltBody.stObjDestroy.stPos.fPosZ = position.z;
        cltBody.stObjDestroy.iObjID = iObjID;

        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_OBJ_DESTROY);
    }

    public void SendBuffCreateMsg(int iBuffType,int iBuffLevel, Vector3 position,float refreshInterval)
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_OBJ_CREATE);

        cltBody.stObjCreate.ullPlayerGID = playerGid;
        cltBody.stObjCreate.iObjType = (int)GAMEOBJ_TYPE.OBJTYPE_BUFF;
        cltBody.stObjCreate.iResID = iBuffType;
        // The buff level goes in reserve field 1. The refresh interval goes in reserve field 2,
        // truncated toward zero by the int cast, so 2.7 is sent as 2.
        cltBody.stObjCreate.iReserveValue1 = iBuffLevel;
        cltBody.stObjCreate.iReserveValue2 = (int)refreshInterval;
        cltBody.stObjCreate.stPos.fPosX = position.x;
        cltBody.stObjCreate.stPos.fPosZ = position.z;
        cltBody.stObjCreate.iObjID = 0;
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_OBJ_CREATE);
    }

    public void SendRandExplodeWarnMsg(List<Vector3> ExplodePosList)
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_OBJ_CREATE_MULTI_POS);
        
        // The count is stored as a byte, while the loop below copies at most 15 positions.
        cltBody.stObjCreateMultiPos.bPosNum = (byte)ExplodePosList.Count;        
        cltBody.stObjCreateMultiPos.ullPlayerGID = playerGid;
        cltBody.stObjCreateMultiPos.iObjType = 4;
        cltBody.stObjCreateMultiPos.iObjID = 0;

        // Positions are copied in list order and the loop stops after the fifteenth. Only x and z
        // are kept from each.
        for (int i = 0; i < ExplodePosList.Count&&i<15; i++)
        {
            cltBody.stObjCreateMultiPos.astPosList[i].fPosX=ExplodePosList[i].x;
            cltBody.stObjCreateMultiPos.astPosList[i].fPosZ = ExplodePosList[i].z;            
        }
        Debug.Log("=========Send RandExplodeWarn Msg to Server PosNum="+ExplodePosList.Count);
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_OBJ_CREATE_MULTI_POS);
    }


    public void SendReqSnycMsg()
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_REQ_GAME_DATA_SYNC);

        // Names this player as the one asking for game data. SendGameSnycDataMsg sends data to a
        // player gid given by the caller.
        cltBody.stReqGameDataSync.ullFromPlayerGID = this.playerGid;
        
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_REQ_GAME_DATA_SYNC);
        Debug.Log("SendReqSyncMsg..");
    }
    public void SendGameSnycDataMsg(MapItem[] dataList, ulong uid)
    {
        if (dataList.Length<0)
        {
            Debug.Log("Game Snyc data is null");
            return; 
        }

        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_GAME_DATA_SYNC);
        
        // Map items are copied by index into the packet's fixed item array, one for one with
        // dataList. The count field below is set to the array length.
        for (int i = 0; i < dataList.Length;i++ )
        {
            cltBody.stGameDataSync.stMapItem.astItemList[i] = dataList[i];
        }
       
        cltBody.stGameDataSync.stMapItem.iItemCount = dataList.Length;
        // The sync is addressed to the player with gid uid, not to this player.
        cltBody.stGameDataSync.ullToPlayerGID = uid;
        
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_GAME_DATA_SYNC);
    }

    public void SendTankHurtMsg(int tankObjID, float hurtValue,bool isenmy)
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_OBJ_GET_HURT);

        cltBody.stObjGetHurt.fHpLost = hurtValue;
        
        // The search key is a tagged union. construct selects the member for the object type, and
        // only after that is the matching sub-key's object id filled. The type field and the union
        // selector are kept equal in both branches.
        if (isenmy)
        {
            cltBody.stObjGetHurt.iObjType = (int)GAMEOBJ_TYPE.OBJTYPE_ENEMYTANK;
            cltBody.stObjGetHurt.stSearchKey.construct((int)GAMEOBJ_TYPE.OBJTYPE_ENEMYTANK);
            cltBody.stObjGetHurt.stSearchKey.stEnemyTankSearchKey.iObjID = tankObjID;
        }
        else
        {
            cltBody.stObjGetHurt.iObjType = (int)GAMEOBJ_TYPE.OBJTYPE_PLAYERTANK;
            cltBody.stObjGetHurt.stSearchKey.construct((int)GAMEOBJ_TYPE.OBJTYPE_PLAYERTANK);
            cltBody.stObjGetHurt.stSearchKey.stPlayerTankSearchKey.iObjID = tankObjID;
        }
        
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_OBJ_GET_HURT);
    }

    public void SendMapItemHurtMsg(float x,float z,float hurtValue)
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_OBJ_GET_HURT);

        cltBody.stObjGetHurt.fHpLost = hurtValue;
        cltBody.stObjGetHurt.iObjType = (int)GAMEOBJ_TYPE.OBJTYPE_MAPITEM;
        // Map items are identified by position rather than by id, so the damaged item is found by
        // its x and z.
        cltBody.stObjGetHurt.stSearchKey.construct((int)GAMEOBJ_TYPE.OBJTYPE_MAPITEM);
        
        cltBody.stObjGetHurt.stSearchKey.stMapItemSearchKey.stPos.fPosX = x;
        cltBody.stObjGetHurt.stSearchKey.stMapItemSearchKey.stPos.fPosZ = z;
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_OBJ_GET_HURT);
    }

    public void SendShootMsg(int objID,GameObject gameobj)
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_TANK_SHOOT);

        cltBody.stShoot.ullPlayerGID = playerGid;
        cltBody.stShoot.iObjID = objID;
        // The shooting object's name is sent as UTF-8 bytes.
        cltBody.stShoot.szObjName = Encoding.UTF8.GetBytes(gameobj.name);

        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_TANK_SHOOT);
    }
    public void SendDragMsg(int objID, Vector3 dest, int reason)
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_TANK_DRAG);

        cltBody.stDrag.ullPlayerGID = playerGid;
        cltBody.stDrag.iObjID = objID;
        cltBody.stDrag.stToPos.fPosX = dest.x;
        cltBody.stDrag.stToPos.fPosZ = dest.z;
        // The reason code is passed through unchanged.
        cltBody.stDrag.iWhyDrag = reason;
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_TANK_DRAG);
    }

    public void SendObjectSwitchMsg(GAMEOBJ_TYPE type, Vector3 src,byte status)
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_OBJ_SWITCH);

        cltBody.stObjSwitch.ullPlayerGID = playerGid;
        cltBody.stObjSwitch.iObjType = (int)type;
        cltBody.stObjSwitch.bSwitchStatus = status;
        CSObjPos temPos = new CSObjPos();
        temPos.fPosX = src.x;
        temPos.fPosZ = src.z;
        // The key is constructed for the given type but filled through its map item member. The
        // object is therefore located by its source position.
        cltBody.stObjSwitch.stObjKey.construct((int)type);
        cltBody.stObjSwitch.stObjKey.stMapItemSearchKey.stPos = temPos;

        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_OBJ_SWITCH);
    }
    public void SendObjectMoveMsg(GAMEOBJ_TYPE type, Vector3 src,Vector3 dest,float speed)
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_OBJ_MOVE);

        cltBody.stObjMove.ullPlayerGID = playerGid;
        cltBody.stObjMove.iObjType = (int)type;
        cltBody.stObjMove.fSpeed = speed;
        CSObjPos srcPos = new CSObjPos();
        srcPos.fPosX = src.x;
        srcPos.fPosZ = src.z;
        cltBody.stObjMove.stObjKey.construct((int)type);
        // The same source position serves as the lookup key and as the start of the move.
        cltBody.stObjMove.stObjKey.stMapItemSearchKey.stPos = srcPos;
        cltBody.stObjMove.stFromPos = srcPos;
        CSObjPos destPos = new CSObjPos();
        destPos.fPosX = dest.x;
        destPos.fPosZ = dest.z;
        cltBody.stObjMove.stToPos = destPos;
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_OBJ_MOVE);
    }
    public void SendObjShootMsg(CSObjPos ObjPos)
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_OBJ_SHOOT);
        
        //开炮
        cltBody.stObjShoot.ullPlayerGID = playerGid;
        cltBody.stObjShoot.iObjType = 6;
        cltBody.stObjShoot.stFromPos = ObjPos;
        
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_OBJ_SHOOT);
    }

    //送心
    public void SendFriendHeartMsg(ulong ullGid)
    {
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_FRIEND);

        // The server's answer to this request is handled in OnFriendOp, which records the gid and
        // disables the heart button.
        cltBody.stFriend.chOperation = (sbyte)CSFriendOp.CS_FRIEND_OP_SEND_HEART;
        cltBody.stFriend.ullGID = ullGid;
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_FRIEND);
    }

    HandleEventReturns onRelaListGet(EventBase eventBase)
    {
        CSSvrPkgBody svrBody = eventBase.eventValue as CSSvrPkgBody;
        if(svrBody != null)
        {
            // Cleared first, so the list reflects only the latest reply and removed friends drop
            // out.
            RelaInfoList.Clear();
            for (int i = 0; i < svrBody.stRela.iNum; ++i)
            {
                RelaInfoList.Add(svrBody.stRela.astRelaInfo[i]);
                // Each friend's avatar url goes through GetUrlHeadFromQQOrWeixin, and the image
                // downloader is asked to load it with no callbacks.
                string url = GetUrlHeadFromQQOrWeixin(Common.ByteToString(svrBody.stRela.astRelaInfo[i].szPicUrl));
                ImageDownloader.Instance.LoadImage(url, null, null);
            }
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    HandleEventReturns OnMailCmd(EventBase eventBase)
    {
        CSSvrPkgBody svrBody = eventBase.eventValue as CSSvrPkgBody;
        if(svrBody != null)
        {
            // A nonzero error code shows a notice and ends handling here. That also skips the
            // MailChange broadcast at the end.
            if(svrBody.stMail.nEno != 0)
            {
                SysNotice.instance.AddNotice((int)svrBody.stMail.nEno);
                return HandleEventReturns.EVENT_END;
            }

            switch((MAIL_CMD_GROUP)svrBody.stMail.chOperation)
            {
                case MAIL_CMD_GROUP.MAIL_CMD_LIST_SYSTEM:
                {
                        CSMailListS s = svrBody.stMail.stData.stSystemMailList;

                        // Clamping to the array length keeps a count larger than the array from
                        // reading past it. For example, a count of 60 with 50 slots reads 50
                        // entries.
                        int num = Math.Min(s.nNum, s.astList.Length);
                        for (int i = 0; i < num; ++i)
                        {
                            // Entries with a zero creation time are skipped, and indexes already
                            // held are left as they are. A repeated list therefore does not
                            // overwrite read times stored locally.
                            if (s.astList[i].stMailData.tCreateTime > 0 && !SysMailDic.ContainsKey(s.astList[i].nMailIndex))
                            {
                                SysMailDic.Add(s.astList[i].nMailIndex, s.astList[i]);
                            }
                        }

                        Messenger.Broadcast("UpdateMailList");

                        break;
                }
                case MAIL_CMD_GROUP.MAIL_CMD_NEW_COME:
                {
                        // A new mail whose index is already held is ignored, but the list update
                        // is still broadcast.
                        if (!SysMailDic.ContainsKey(svrBody.stMail.stData.stNewMail.nMailIndex))
                        {
                            SysMailDic.Add(svrBody.stMail.stData.stNewMail.nMailIndex, svrBody.stMail.stData.stNewMail);
                        }

                        Messenger.Broadcast("UpdateMailList");

                        break;
                }
                case MAIL_CMD_GROUP.MAIL_CMD_DEL:
                {
                        bool hasAccData = false;
                        if (SysMailDic.ContainsKey(svrBody.stMail.stData.nDelMailIndex))
                        {
                            // The attachment flag must be read before the entry is removed.
                            // DelMail is broadcast even for an unknown index, with the flag false.
                            hasAccData = SysMailDic[svrBody.stMail.stData.nDelMailIndex].stMailData.stData.stMail.stAccData.chNum > 0;
                            SysMailDic.Remove(svrBody.stMail.stData.nDelMailIndex);                            
                        }
                        Messenger.Broadcast<CSMailS, bool>("DelMail", svrBody.stMail,hasAccData);
                        break;
                }
                case MAIL_CMD_GROUP.MAIL_CMD_READ:
                {
                        // The read time is updated, and ReadMail broadcast, only for a mail held
                        // locally.
                        if(SysMailDic.ContainsKey(svrBody.stMail.stData.stMailRead.nMailIndex))
                        {
                            SysMailDic[svrBody.stMail.stData.stMailRead.nMailIndex].stMailData.dwReadTime = svrBody.stMail.stData.stMailRead.dwReadTime;                            
                            Messenger.Broadcast<CSMailS>("ReadMail", svrBody.stMail);
                        }
                        break;
                }
            }

            // Broadcast after every mail operation that had no error code, including operations
            // the switch does not handle.
            Messenger.Broadcast("MailChange");
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    HandleEventReturns onGetMyProfile(EventBase eventBase)
    {
        CSSvrPkgBody svrBody = eventBase.eventValue as CSSvrPkgBody;
        if(svrBody != null)
        {
            // The profile reference is stored as received. Its avatar url is adjusted and then
            // loaded with "RefreshRoleInfo" as the second argument.
            roleAccountData = svrBody.stMyProfile;
            String url = GetUrlHeadFromQQOrWeixin(Common.ByteToString(roleAccountData.szPicUrl));
            ImageDownloader.Instance.LoadImage(url, "RefreshRoleInfo");
            Debug.Log("My Profile gets!!! url=" + url);
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    void InitPay()
    {
        // Pay setup requires the account record. If it cannot be read, an error is logged and the
        // pay service is not initialised.
        IApolloPayService pay = IApollo.Instance.GetService(ApolloServiceType.SERVICE_PAY) as IApolloPayService;
        IApolloAccountService account = IApollo.Instance.GetAccountService();
        ApolloAccountInfo accountInfo = new ApolloAccountInfo();
        ApolloResult accRst = account.GetRecord(ref accountInfo);
        if ((int)ApolloResult.SUCCESS != (int)accRst)
        {
            Debug.LogError(string.Format("get record failed {0}", accRst));
            return;
        }

        RegisterInfo registerInfo = new RegisterInfo();
        registerInfo.offerId = "YOUR_PAY_OFFER_ID";
        registerInfo.propUnit = string.Empty;
        registerInfo.enableLog = 1;
        // releaseEnv decides which environment string the pay service is registered with.
        registerInfo.environment = (releaseEnv) ? "release" : "test";
        if (pay.Initialize(registerInfo))
        {
            Debug.Log("Init Pay Ok");
        }
        else
        {
            Debug.LogError("Init Pay failed");
        }
    }

    void SendRechargeReq()
    {
        // With no pending purchase nothing is sent.
        if (_payID == 0)
        {
            return;
        }
        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_PAY);
        cltBody.stPay.chOp = (sbyte)CS_PAY_OP_TYPE.CS_PAY_RECHARGE;
        cltBody.stPay.stPayOpData.construct((int)CS_PAY_OP_TYPE.CS_PAY_RECHARGE);
        cltBody.stPay.stPayOpData.stRechargeData.iPayID = _payID;

        // The network system fills the pay details inside the packet before it is sent.
        network.GetPayInfo(ref cltBody.stPay.stPayOpData.stRechargeData.stPayInfo);

        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_PAY);
        // Reset after sending, so one purchase leads to one recharge request.
        _payID = 0;
    }

    public void Pay(int payID)
    {
        // Unknown pay ids return before _payID is set, so no recharge request can follow them.
        conf.ResPayDesc dataRecord = ResCtrlSystem.instance.resPayDesc.GetRecord(payID);
        if (dataRecord == null)
        {
            return;
        }

        _payID = payID;

        ApolloAccountInfo accountInfo = new ApolloAccountInfo();
        IApollo.Instance.GetAccountService().GetRecord(ref accountInfo);

        IApolloPayService pay = IApollo.Instance.GetService(ApolloServiceType.SERVICE_PAY) as IApolloPayService;
        PayInfo payInfo = new PayInfo();
        payInfo.offerId = "YOUR_PAY_OFFER_ID";
        payInfo.coinIcon = 2130837505;
        payInfo.zoneId = "2";
        payInfo.valueChangeable = 0;
        // The amount asked for is the diamond count from the pay record, as a string.
        payInfo.saveValue = dataRecord.iDiamond.ToString();

        Debug.Log("tpay pf: " + accountInfo.Pf);

        pay.PayEvent += (ApolloBufferBase bb) =>
        {
            ApolloPayResponseInfo responseInfo = bb as ApolloPayResponseInfo;

            bool bRet = false;
            // Only the PAYSUCC status sends the recharge request. Every other status is only
            // logged.
            if (responseInfo.status == APO_PAY_STATUS.APO_PAYSTATE_PAYSUCC)
            {
                bRet = true;
            }
            
            Debug.Log(string.Format("status:{0},result code:{1}", responseInfo.status, responseInfo.rstCode));
            if (bRet)
            {
                SendRechargeReq();
            }
        };

        if (!pay.Pay(payInfo))
        {
            Debug.LogError("pay failed!");
        }
    }

    void InitZalviniaOnRoleLoginSuc()
    {
        ApolloAccountInfo apolloAcct = new ApolloAccountInfo();
        // If the account record cannot be read, an error is logged and no user info is registered.
        if ((int)ApolloAccountService.Instance.GetRecord(ref apolloAcct) != (int)(ApolloResult.SUCCESS))
        {
            Debug.LogError("Get Account Info Fails");
            return;
        }
        
        // Only QQ and Weixin accounts register user info with ZalviniaSdk. Guest and unknown platforms
        // skip it. The server id and the player gid are passed to it as well.
        switch (apolloAcct.Platform)
        {
            case ApolloPlatform.QQ:
                ZalviniaSdk.ZalviniaSdkSetUserInfoEx(ZalviniaSdk.EENTRYID.ENTRY_ID_QZONE, apolloAcct.OpenId,
                                            ApolloPara.StaticVariables.WXAppID,(uint)CServerMgr.Instance.CurSelectSvrId,playerGid.ToString());
                Debug.Log("On QQ Login Suc, Init Zalvinia== Set UserInfo" + apolloAcct.OpenId.ToString()
                                                                    + " " + ApolloPara.StaticVariables.QQAppID.ToString());
            break;
            case ApolloPlatform.Weixin:
                ZalviniaSdk.ZalviniaSdkSetUserInfoEx(ZalviniaSdk.EENTRYID.ENTRY_ID_MM, apolloAcct.OpenId,
                                            ApolloPara.StaticVariables.WXAppID, (uint)CServerMgr.Instance.CurSelectSvrId,playerGid.ToString());
                Debug.Log("On Wexin Login Suc, Init Zalvinia== Set UserInfo" + apolloAcct.OpenId.ToString()
                                                                        + " " + ApolloPara.StaticVariables.QQAppID.ToString());
            break;
            case ApolloPlatform.Guest:
                Debug.Log("On Guest Login Suc, no need to Init Zalvinia");
            break;
            default:
                Debug.Log("Zalvinia Set UserInfo fails, cant find its platform!!!");
            break;
        }
    }

    public bool HasMonthCard()
    {
        // A left-day count of 0 still counts as an active card. Only negative counts, which
        // include the -1 for no card, report false.
        return GetMonthCardLeftDay() >= 0;
    }

    //return < 0 means expired
    public int GetMonthCardLeftDay()
    {
        // A non-positive expiry means no card, reported as -1.
        if (_payInfo.iMonthCardExpire <= 0)
        {
            return -1;
        }

        // The expiry timestamp is converted by Common.ConvertIntDateTime and compared with the
        // local clock.
        DateTime target = Common.ConvertIntDateTime(_payInfo.iMonthCardExpire);

        // TimeSpan.Days truncates toward zero. With 2.9 days left the result is 2, and half a day
        // after expiry it is 0.
        return (target - DateTime.Now).Days;
    }

    public bool IsMonthCardCanBuy()
    {
        int leftDay = GetMonthCardLeftDay();

        // True when there is no card (-1), after expiry, and with 0 to 3 whole days left.
        return leftDay <= 3;
    }

    public bool IsMonthCardNeedGuide()
    {
        int leftDay = GetMonthCardLeftDay();

        // True only with 1 to 3 whole days left. No card, 0 days or an expired card give false.
        return leftDay > 0 && leftDay <= 3;
    }

    public float GetEndlessScoreVIPRatio()
    {
        // VIP level is a key into the VIP table.
        conf.ResVipDesc resVipDesc = ResCtrlSystem.instance.resVipDesc.GetRecord(payInfo.iVipLevel);
        if (resVipDesc == null)
        {
            return 1.0f;
        }

        // The bonus is a percentage added to 1. For example, 25 gives 1.25, and a missing record
        // gives 1.0.
        return resVipDesc.nEndlessScoreBonus * 1.0f / 100 + 1;
    }

    public bool IsVIPLevelReachMax()
    {
        // The highest level is taken as record count minus one. For example, 11 records make level
        // 10 the maximum.
        int max = ResCtrlSystem.instance.resVipDesc.GetCount() - 1;
        return payInfo.iVipLevel == max;
    }

    /// <summary>
    /// 检查某个功能是否shanchu半藏
    /// </summary>
    /// <param name="funID"></param>
    /// <returns></returns>
    public bool FunUiIsNeedHide(short funID)
    {
        if (this.m_MaskFuns == null)
            return false;

        // The first entry with a positive id that matches decides. A chIsOff of 1 hides the
        // function, and any other value shows it. Entries with id 0 or below are skipped, and no
        // match means not hidden.
        for (int i = 0; i < this.m_MaskFuns.astData.Length; ++i)
        {
            CSSvrFuncSwitch funcData = this.m_MaskFuns.astData[i];
            if (funcData.nFuncID <= 0)
                continue;

            if (funcData.nFuncID == funID)
            {
                if (funcData.chIsOff == 1)
                    return true;
                else
                    return false;
            }
        }
        return false;
    }

    void CollectStageStaticsData(CSPropertyS propData)
    {
        // Spending is only recorded during a fight, and a null property packet is ignored.
        if (propData == null || !PointsSystem.instance.IsInFight())
        {
            return;
        }

        Stage stage = CGameRoot.GetGameSystem<CGameSafe>().GetStage();
        // A decrease is detected by comparing the old value with the new one, and the amount spent
        // is what gets added. For example, diamonds going from 100 to 80 adds 20.
        if (_roleData.iDiamond > propData.iDiamond)
        {
            stage.iCostMoney1 += _roleData.iDiamond - propData.iDiamond;
        }

        if (_roleData.iGold > propData.iGold)
        {
            // Gold works the same way. A rise in either currency adds nothing.
            stage.iCostMoney2 += _roleData.iGold - propData.iGold;
        }
    }

    HandleEventReturns OnPlayerLogin(EventBase eb)
    {
        CSSvrPkgBody svrBody = (CSSvrPkgBody)eb.eventValue;
        // The cast above is a direct cast, and only the login response id is handled.
        if (eb.iEventID == (int)EGameEvent.eGameEvent_Player_LoginResponse)
        {
            Debug.Log("receive login code = " + svrBody.stLogin.wEno);
            if (svrBody.stLogin.wEno == 0)
            {
                // A second success while the flag is set is treated as a reconnect: cached
                // messages are resent and the bypass event is dispatched, while role data and
                // subsystems are left as they are. Only LogOut clears the flag.
                if (_loginMsgReceived)
                {
                    network.SendCachedMessage();
                    m_GameEventDispatcher.DispatchEvent((int)EGameEvent.EGameEvent_DirtyBypassReconnect, null);
                    return HandleEventReturns.EVENT_CONTINUE;
                }
                _loginMsgReceived = true;

                // The gid is taken before anything else so that packets sent during subsystem
                // setup already carry it.
                playerGid = svrBody.stLogin.stRoleData.ullGID;
                _roleData = svrBody.stLogin.stRoleData;
                this.m_MaskFuns = svrBody.stLogin.stSvrFuncSwitch;
                // Only three pay fields are taken from the login reply. The rest of _payInfo keeps
                // its earlier values.
                _payInfo.iPayFlag = svrBody.stLogin.iPayFlag;
                _payInfo.iVipLevel = svrBody.stLogin.iVipLevel;
                _payInfo.iMonthCardExpire = svrBody.stLogin.iMonthCardExpire;
                

                // Scores from the reply replace all previous entries. Add throws if the reply
                // contains the same id twice.
                if (GameScoreDic == null)
                {
                    GameScoreDic = new Dictionary<int, int>();
                }
                else
                {
                    GameScoreDic.Clear();
                }
                for (int i = 0; i < svrBody.stLogin.stGameScore.wTotal; ++i)
                {
                    GameScoreDic.Add(svrBody.stLogin.stGameScore.astScores[i].wID, svrBody.stLogin.stGameScore.astScores[i].iValue);
                }
                // The server partition from the login reply is handed to the network system.
                network.SetPartition(svrBody.stLogin.iPartition);

                // Subsystems are seeded from the same reply. Each optional system is skipped when
                // it is not registered, while PointsSystem is used directly.
                PointsSystem.instance.InitStageData(svrBody.stLogin.stPass);
                CTankRoleSystem tankRoleSystem = CGameRoot.GetGameSystem<CTankRoleSystem>();
                if (tankRoleSystem != null)
                {
                    tankRoleSystem.InitializeData(svrBody.stLogin.stTankRoleList);
                }
                CItemSystem itemSystem = CGameRoot.GetGameSystem<CItemSystem>();
                if (itemSystem != null)
                {
                    itemSystem.InitlizeData(svrBody.stLogin.stBag);
                }
                CTaskSystem ts = CGameRoot.GetGameSystem<CTaskSystem>();
                if (ts)
                {
                    ts.OnTaskGetListHandle(svrBody.stLogin.stTask);
                }

                CSoldierSystem soldierSystem = CGameRoot.GetGameSystem<CSoldierSystem>();
                if (soldierSystem != null)
                {
                    soldierSystem.InitializeData(svrBody.stLogin.stTankRoleList, svrBody.stLogin.stBag);
                }
                GuideSystem guideSys = CGameRoot.GetGameSystem<GuideSystem>();
                if (guideSys != null)
                {
                    // The guide system must be initialised here, before OnLoginSuccess asks it
                    // which stage to enter.
                    guideSys.InitializeData(svrBody.stLogin.stTask);
                }
                CFortSystem fortSystem = CGameRoot.GetGameSystem<CFortSystem>();
                if (fortSystem != null)
                {
                    fortSystem.InitlizeData(svrBody.stLogin.stPass.stFortData.bProgress);
                }
                
                // Runs last, after every field and subsystem above is filled.
                OnLoginSuccess();
            }
            else if (svrBody.stLogin.wEno == 103) //103为数据还没有locked, 需要重新提交登录请求
            {
                network.SendLoginMsg();
            }
            else
            {
                // Any other error code shows a message box that includes the code.
                MessageBox.ShowBox("登录模块", "登录游戏服务器失败 " + svrBody.stLogin.wEno);
            }
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }
    public void LogOut()
    {
        // Clearing the flag makes the next login success run the full initialisation instead of
        // the reconnect path.
        _loginMsgReceived = false;
    }
    void OnLoginSuccess()
    {
        Debug.Log("登录游戏服务器成功哦");
        INetworkSystem nets = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        if (nets != null)
        {
            // A heartbeat is sent first, when the network interface is found.
            nets.SendHeartBeat();
        }

        InitZalviniaOnRoleLoginSuc();

        if (null != AmsWrapper.Instance && AmsWrapper.Instance.IsEnable())
        {
            AmsWrapper.Instance.SetAMSParameters();
        }

        // Pay setup and the first-scene choice only run when login completes on the "login" scene.
        // A success received elsewhere just refreshes the heartbeat, Zalvinia and AMS state.
        if (Application.loadedLevelName == "login")
        {
            InitPay();

            GuideSystem guideSys = CGameRoot.GetGameSystem<GuideSystem>();
            int stageID = 0;
            // The stage comes from the guide system only when it asks for a fight scene. Otherwise
            // it stays 0.
            if (guideSys.CheckLoadFightScene())
            {
                stageID = guideSys.CurrentStage;
            }

            // Stage ids above 0 and below the constant are entered directly. Everything else,
            // including 0, loads MainScene.
            if (stageID > 0 && stageID < 2010104)
            {
                CTankRoleSystem tankRoleSys = CGameRoot.GetGameSystem<CTankRoleSystem>();
                PointsSystem.instance.SendEnterStageMsgByStageID(stageID, 0);
            }
            else
            {
                LevelLoading.LoadLevel("MainScene", string.Empty, 1);
            }
        }
    }

    HandleEventReturns OnProperty(EventBase eventBase)
    {
        CSSvrPkgBody svrBody = eventBase.eventValue as CSSvrPkgBody;
        if (svrBody != null)
        {
            CSPropertyS propData = svrBody.stProperty;
            // Must run before the fields below are overwritten, because it finds spending by
            // comparing old and new values.
            this.CollectStageStaticsData(propData);
            // An add broadcast goes out only on an increase. A decrease just stores the value. For
            // example, diamonds 50 to 80 broadcasts OnDiamondAdd, while 80 to 50 only updates.
            if (_roleData.iDiamond != propData.iDiamond)
            {
                if (_roleData.iDiamond < propData.iDiamond)
                {
                    Messenger.Broadcast("OnDiamondAdd");
                }
                _roleData.iDiamond = propData.iDiamond;
            }
            if (_roleData.iGold != propData.iGold)
            {
                if (_roleData.iGold < propData.iGold)
                {
                    Messenger.Broadcast("OnGoldAdd");
                }
                _roleData.iGold = propData.iGold;
            }
            // The accumulated recharge from the packet is copied into iAccuDiamond on every
            // property update.
            _roleData.iAccuDiamond = propData.iAccuRecharge;

            Messenger.Broadcast("UpdateRoleData");
            // Both broadcasts go out on every update, even when nothing changed.
            Messenger.Broadcast("RoleMoneyUpdate");
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }
    HandleEventReturns OnAttrUpdate(EventBase eventBase)
    {
        CSSvrPkgBody svrBody = eventBase.eventValue as CSSvrPkgBody;
        if (svrBody != null)
        {
            // With no role data the whole batch is skipped, including the final broadcast.
            if (_roleData == null)
                return HandleEventReturns.EVENT_CONTINUE;
            CSAttrListS attrList = svrBody.stRoleAttr;
            for (int i = 0; i < attrList.nTotal; ++i)
            {
                CSAttr roleAttr = attrList.astAttr[i];
                // Ids below 37 are only logged. Ids from 37 up are matched against the USER_ATTR
                // values below, and unmatched ids are ignored.
                if (roleAttr.nAttr < 37)
                {
                    Debug.Log("Get Svr Attr Value:" + roleAttr.nAttr + "  " + roleAttr.iValue);
                }
                else
                {
                    if (roleAttr.nAttr == (int)USER_ATTR.USER_ATTR_LEVEL)
                    {
                        _roleData.iLevel = roleAttr.iValue;
                    }
                    else if (roleAttr.nAttr == (int)USER_ATTR.USER_ATTR_TILI)
                    {
                        // OnTiliAdd is broadcast only on an increase. The value is then stored as
                        // ushort.
                        if (_roleData.wTili < (ushort)roleAttr.iValue)
                        {
                            Messenger.Broadcast("OnTiliAdd");
                        }

                        _roleData.wTili = (ushort)roleAttr.iValue;
                    }
                    else if (roleAttr.nAttr == (int)USER_ATTR.USER_ATTR_XP)
                    {
                        // The old XP is captured before it is overwritten and handed to the
                        // victory and loot panels when they exist.
                        int oldVal = (int)_roleData.llXp;
                        _roleData.llXp = roleAttr.iValue;                        
                        if (BattleVictory.instance != null)
                        {
                            BattleVictory.instance.SetXP(oldVal);
                        }                        
                         
                        if (AwardLootResult.instance)
                        {
                            AwardLootResult.instance.SetXP(oldVal);
                        }
                    }
                    else if (roleAttr.nAttr == (int)USER_ATTR.USER_ATTR_RANK)
                    {
                        int oldVal = _roleData.iRank;
                        _roleData.iRank = roleAttr.iValue;

                        // The rank panel opens on any rise except 0 to 1. For example, 0 to 1
                        // shows nothing, while 1 to 2 and 0 to 2 both show it.
                        if (roleAttr.iValue > oldVal)
                        {
                            if ((roleAttr.iValue != 1 || oldVal != 0))
                            {
                                GUIControl.instance.ShowGUI(GUIState.ARMYRANKUP, true);
                            }
                        }
                    }
                    else if (roleAttr.nAttr == (int)USER_ATTR.USER_ATTR_ACHIEVEMENT)
                    {
                        _roleData.iAchievements = roleAttr.iValue;
                    }
                    else if (roleAttr.nAttr == (int)USER_ATTR.USER_ATTR_VIP)
                    {
                        _payInfo.iVipLevel = roleAttr.iValue;
                    }
                    else if (roleAttr.nAttr == (int)USER_ATTR.USER_ATTR_TILI_P_TS)
                    {
                        // Listeners get the new timestamp before the field is updated.
                        Messenger.Broadcast<int>("UpdatePowerTimeStamp", roleAttr.iValue);
                        this.m_PowerRestoreTimeStamp = roleAttr.iValue;
                    }
                    else if (roleAttr.nAttr == (int)USER_ATTR.USER_ATTR_IS_QQ_MEMBER)
                    {
                        // Only 1 sets the flag. Any other value clears it.
                        if (roleAttr.iValue == 1)
                        {
                            this.m_IsQQMember = true;
                        } 
                        else 
                        {
                            this.m_IsQQMember = false;
                        }
                    }
                    else if (roleAttr.nAttr == (int)USER_ATTR.USER_ATTR_IS_SUPER_QQ_MEMBER)
                    {
                        if (roleAttr.iValue == 1)
                        {
                            this.m_IsSuperQQMember = true;
                        } 
                        else 
                        {
                            this.m_IsSuperQQMember = false;
                        }
                    }
                }
            }
            // Sent once after the whole batch, not once per attribute.
            Messenger.Broadcast("UpdateRoleData");
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    HandleEventReturns OnFriendOp(EventBase eventBase)
    {
        CSSvrPkgBody svrBody = eventBase.eventValue as CSSvrPkgBody;
        // The operation code is compared against the byte-cast enum value. Operations other than
        // heart send and heart state are ignored.
        if (svrBody.stFriend.chOperation ==(byte) CSFriendOp.CS_FRIEND_OP_SEND_HEART)
        {
            if(svrBody.stFriend.nEno == 0)
            {
                ulong gid = svrBody.stFriend.ullGID;
                //添加ta到已送愛心列表中
                if (HeartData != null && !IsHeartSent(gid) && HeartData.nSendHeartNum < HeartData.astSendHeartData.Length)
                {
                    HeartData.astSendHeartData[HeartData.nSendHeartNum].ullGID = gid;
                    ++(HeartData.nSendHeartNum);
                }
                //界面隐藏
                RelaBoard relaBoard = GameObject.Find("UI Root/Camera/Anchor - Center/Panel - Rela/RelaList").GetComponent<RelaBoard>();
                GameObject relaGo;
                if (relaBoard.RelaObjList.TryGetValue(gid, out relaGo))
                {
                    RelaCell relaCell = relaGo.GetComponent<RelaCell>();
                    relaCell.UIHeartUmg.gameObject.GetComponent<UIButton>().isEnabled = false;

                    // Saved for SendHeartShareMsg, which the message box calls when its OK button
                    // is pressed.
                    sendHeartGid = gid;
                    MessageBox.ShowBox("送心成功", "发个消息告诉ta", SendHeartShareMsg, MessageBoxType.OK_BOX, "确定", "取消");
                }
            }            
        }
        else if (svrBody.stFriend.chOperation == (byte)CSFriendOp.CS_FRIEND_OP_HEART_STATE)
        {
            // The whole heart state is replaced by the server's copy, dropping any local
            // additions.
            HeartData = svrBody.stFriend.stData.stHeartState;
        }        

        return HandleEventReturns.EVENT_CONTINUE;
    }

    public bool IsHeartSent(ulong gid)
    {
        if (HeartData == null)
        {
            return false;
        }

        // Scans only the first nSendHeartNum entries, so slots past the count are never matched.
        for (int i = 0; i < HeartData.nSendHeartNum; ++i)
        {
            if (gid == HeartData.astSendHeartData[i].ullGID)
            {
                return true;
            }
        }
        return false;
    }

    //处理loot通知消息
    HandleEventReturns OnLootNotify(EventBase eventBase)
    {
        CSSvrPkgBody svrBody = eventBase.eventValue as CSSvrPkgBody;
        // Dispatches on the loot reason. Reasons not listed below are ignored.
        LOOT_NOTIFY_REASON reason = (LOOT_NOTIFY_REASON)svrBody.stLootNotify.bReason;
        if (reason == LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_PASS)
        {
            // Pass loot goes straight to the victory panel, with no check that it exists.
            BattleVictory.instance.SetLootResult(svrBody.stLootNotify);
        }
        else if (reason == LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_TASK || reason == LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_FORT_BOX)
        {
            // The panel is shown first, and the result is passed only when its instance exists.
            GUIControl.instance.ShowGUI(GUIState.LOOTSINGLE, true);
            if (AwardLootResult.instance)
            {
                AwardLootResult.instance.SetLootResult(svrBody.stLootNotify);
            }
        }
        else if (reason == LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_MAIL_ACC)
        {
            // Mail attachment loot opens no panel itself. It fills the loot panel only if that
            // panel already exists.
            if (AwardLootResult.instance)
            {
                AwardLootResult.instance.SetLootResult(svrBody.stLootNotify);
            }
        }
        else if (reason == LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_ITEM)
        {
            // Item loot opens the box loot panel and fills it when the instance exists.
            GUIControl.instance.ShowGUI(GUIState.BOXLOOT, true);
            if (BoxLoot.instance)
            {
                BoxLoot.instance.SetLootResult(svrBody.stLootNotify);
            }
        }
        else if (reason == LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_SIGNIN)
        {
            GUIControl.instance.ShowGUI(GUIState.LOOTSINGLE, true);
            if (AwardLootResult.instance)
            {
                AwardLootResult.instance.SetLootResult(svrBody.stLootNotify);
            }
        }
        else if (reason == LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_PASS_SWEEP)
        {
            // Sweep loot opens the sweep panel and fills it when the instance exists.
            GUIControl.instance.ShowGUI(GUIState.SWEEPLOOT, true);
            if (SweepLoot.instance)
            {
                SweepLoot.instance.SetLootResult(svrBody.stLootNotify);
            }
        }
        else if (reason == LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_BRONZE_LOTTERY || reason == LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_GOLD_LOTTERY
                 || reason == LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_SOUL_LOTTERY)
        {
            // The three lottery reasons share one path and open no panel. They reach the lottery
            // UI only while it exists.
            if (LotteryUI.instance)
            {
                LotteryUI.instance.OnLotteryLoot(svrBody.stLootNotify);
            }
        }
        else if (reason == LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_ENDLESS_BOX)
        {
            if (EndlessBossLoot.instance)
            {
                EndlessBossLoot.instance.SetLootResult(svrBody.stLootNotify);
            }
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    HandleEventReturns OnBattleEnd(EventBase eventBase)
    {
        CSSvrPkgBody svrBody = eventBase.eventValue as CSSvrPkgBody;
        if (svrBody == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        CSBattleS bs = svrBody.stBattle;

        Debug.Log("Battle Cmd: Eno: " + bs.nEno + "Battle Op: " + bs.chOp);
        // Only an error-free battle end updates state. Other battle ops are only logged.
        if (bs.nEno == 0 && bs.chOp == (byte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END)
        {
            // The old XP is kept before the role data is replaced, so the victory panel receives
            // the previous value.
            int iValue = (int)_roleData.llXp;
            // The whole role data is replaced, so fields patched earlier by attribute or property
            // updates take the battle-end values.
            _roleData = bs.stBattleData.stBattleEnd.stRoleData;
            
            // Afterwards the endless score panel is shown, but only when the endless boss loot
            // panel exists and its loot object is inactive.
            if (BattleVictory.instance)
            { 
                BattleVictory.instance.SetXP(iValue);                
            }
            // 结算界面
            if (EndlessBossLoot.instance && !EndlessBossLoot.instance.BossLootGo.activeSelf)
            {
                //关卡结算                
                EndlessScorePanel.instance.ShowSelf();
            }
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    HandleEventReturns OnPayCmd(EventBase eventBase)
    {
        CSSvrPkgBody svrBody = eventBase.eventValue as CSSvrPkgBody;
        if (svrBody == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        CSPayS pd = svrBody.stPay;

        // Only a successful recharge reply updates month card expiry and pay flag. The VIP level
        // is not touched here.
        if (pd.wEno == 0 && pd.chOp == (byte)CS_PAY_OP_TYPE.CS_PAY_RECHARGE)
        {
            _payInfo.iMonthCardExpire = pd.stPayOpData.stRechargeData.iMonthCardExpire;
            _payInfo.iPayFlag = pd.stPayOpData.stRechargeData.iPayFlag;
            Messenger.Broadcast("UpdateRechargeInfo");
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    HandleEventReturns OnGameScore(EventBase eventBase)
    {
        CSSvrPkgBody svrBody = eventBase.eventValue as CSSvrPkgBody;
        if (svrBody == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }
        CSGameScoreS gameScoreS = svrBody.stGameScore;
        for(int i = 0; i < gameScoreS.wTotal; ++i)
        {
            // Each id in the reply is inserted or overwritten. Ids not in the reply keep their
            // values.
            int id = gameScoreS.astScores[i].wID;
            int score = gameScoreS.astScores[i].iValue;
            //该值未被插入过 插入
            if(GameScoreDic.ContainsKey(id))
            {
                GameScoreDic[id] = score;
            }
            else
            {
                GameScoreDic.Add(id, score);
            }
            
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    HandleEventReturns OnSystemTips(EventBase eventBase)
    {
        CSSvrPkgBody svrBody = eventBase.eventValue as CSSvrPkgBody;
        if (svrBody == null)
        {
            // Returns EVENT_END on both paths, unlike the other handlers.
            return HandleEventReturns.EVENT_END;
        }

        CSSystemTipS tips = svrBody.stSystemTip;
        // Type 1 carries a tip id. Every other type carries a notice string.
        if (tips.chType == 1)
        {
            // Id Tips
            SysNotice.instance.AddNotice(tips.stData.stIDTips);
        }
        else
        {
            // Str Tips
            SysNotice.instance.AddNotice(Common.ByteToString(tips.stData.stStrTips.szNotice));
        }

        return HandleEventReturns.EVENT_END;
    }
    public AttrData GetAttrData()
    {
        return m_AttrData;
    }

    public bool CheckMoneyGuide(int iMoneyType,int iMoney,bool bGuide = true)
    {
        if (iMoneyType==(int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_DIAMOND)
        {
            // Diamonds are checked against the role data. With guidance on and funds short, the
            // response depends on function switch 3.
            bool bHas = (roleData.iDiamond >= iMoney);
            if (!bHas && bGuide)        //货币不足弹出对话框
            {
                // When switch 3 is hidden, a plain notice replaces the recharge prompt.
                if (instance.FunUiIsNeedHide(3))
                {
                    SysNotice.instance.AddNotice("钻石不足");
                }
                else
                {
                    MessageBox.ShowRechargeGuide("钻石不足，是否充值?", "充值");
                }                
            }
            return bHas;
        }
        else if (iMoneyType == (int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_GOLD)
        {
            bool bHas = (roleData.iGold >= iMoney);
            if (!bHas && bGuide)        //货币不足弹出对话框
            {
                // Short on gold opens the buy-gold panel when guidance is on.
                GUIControl.instance.ShowGUI(GUIState.BUYGOLD, true);
            }
            return bHas;
        }
        else if (iMoneyType == (int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_FORT)
        {
            // Fort and PVP currencies are game scores. A missing score counts as 0, and these
            // types never show guidance.
            int nScore = instance.GetGameScore((int)ROLE_GAMESCORE_TYPE.ROLE_GAMESCORE_TYPE_FORT);
            bool bHas = (nScore >= iMoney);
            return bHas;
        }
        else if (iMoneyType == (int)GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_PVP)
        {
            int nScore = instance.GetGameScore((int)ROLE_GAMESCORE_TYPE.ROLE_GAMESCORE_TYPE_PVP);
            bool bHas = (nScore >= iMoney);
            return bHas;        	
        }

        // Unknown money types always fail the check.
        return false;
    }

    public int CurrLevelXP()
    {
        RecordTableData<conf.ResLevelUp> levelRecord = ResCtrlSystem.instance.resLevelUp;
        conf.ResLevelUp levelData = levelRecord.GetRecord(_roleData.iLevel);
        if (levelData == null)
        {
            return 0;
        }
        // XP into the current level is total XP minus that level's threshold. For example, 1250 XP
        // at a level starting at 1000 gives 250. A missing level record gives 0.
        return (int)_roleData.llXp - levelData.iXP;
    }

    public int CurrLevelMaxXP()
    {
        return GetLevelMaxXP(_roleData.iLevel);
    }

    public int GetLevel(int XP)
    {
        int i = 1;

        RecordTableData<conf.ResLevelUp> levelRecord = ResCtrlSystem.instance.resLevelUp;
        conf.ResLevelUp levelData = null;
        // Climbs from level 1 while the next level exists and its threshold is not above XP. For
        // example, with level 2 at 100 and level 3 at 300, XP 250 gives 2. A missing next record
        // stops the climb.
        while ((levelData = levelRecord.GetRecord(i + 1)) != null && XP >= levelData.iXP)
        {
            ++i;
        }
        return i;
    }

    public int GetLevelXP(int XP)
    {
        int i = 1;

        RecordTableData<conf.ResLevelUp> levelRecord = ResCtrlSystem.instance.resLevelUp;
        conf.ResLevelUp levelData = null;
        while ((levelData = levelRecord.GetRecord(i + 1)) != null && XP >= levelData.iXP)
        {
            ++i;
        }
        levelData = levelRecord.GetRecord(i);
        // Same climb as GetLevel, then subtracts the reached level's threshold. XP 250 in the
        // example above gives 150, and a missing record subtracts 0.
        return XP - (levelData == null ? 0 : levelData.iXP);
    }

    public int GetLevelMaxXP(int level)
    {
        RecordTableData<conf.ResLevelUp> levelRecord = ResCtrlSystem.instance.resLevelUp;
        conf.ResLevelUp levelData = levelRecord.GetRecord(level);
        conf.ResLevelUp nextLevelData = levelRecord.GetRecord(level + 1);
        // Needs both this level's and the next level's records. At the top level, or for an
        // unknown level, the result is 0.
        if (levelData == null || nextLevelData == null)
        {
            return 0;
        }

        // For example, thresholds 1000 and 1600 give 600.
        return nextLevelData.iXP - levelData.iXP;
    }

    public int GetGameScore(int iID)
    {
        // Missing ids read as 0, so checks against an unknown score fail for any positive amount.
        if(GameScoreDic.ContainsKey(iID))
        {
            return GameScoreDic[iID];
        }
        return 0;
    }

    /// <summary>
    /// 计算战斗评分
    /// </summary>
    /// <returns></returns>
    public int CalcFightPower(int[] attrs)
    {
        // A weighted sum over attrs indexed by USER_ATTR, truncated by the int cast. For example,
        // attack 800, HP 1000 and defence 200 with the rest 0 give 100 + 1000 + 100 = 1200. The
        // array must reach the highest index used.
        return (int)(0.125f * attrs[(int)USER_ATTR.USER_ATTR_ATTACK] + 1.0f * attrs[(int)USER_ATTR.USER_ATTR_HP] + 0.5f * attrs[(int)USER_ATTR.USER_ATTR_DEFEND]
            + 0.2f * attrs[(int)USER_ATTR.USER_ATTR_DEFEND_FLAME] + 0.2f * attrs[(int)USER_ATTR.USER_ATTR_ATTACK_FLAME] + 0.5f * attrs[(int)USER_ATTR.USER_ATTR_BULLETARMOR] + 0.5f * attrs[(int)USER_ATTR.USER_ATTR_ARMOR]);
    }

    /// <summary>
    /// 判断自己有没有邮件没看
    /// </summary>
    /// <returns></returns>
    public bool HasUnreadMail()
    {
        foreach (CSMail csMail in SysMailDic.Values)
        {
            // A read time of 0 marks a mail as unread.
            if (csMail.stMailData.dwReadTime == 0)
            {
                return true;
            }
        }
        return false;
    }

    //get the portrait size from url suffix
    public static String GetUrlHeadFromQQOrWeixin(String url)
    {
        String newUrl;
        // Weixin avatar urls always get "/132" appended. Local file urls are returned unchanged.
        if (url.Contains("wx.qlogo.cn"))
        {
            //only 132 avaiable in weixin
            newUrl = url + "/132";
        }
        else if (url.Contains("file://"))
        {
            newUrl = url;
        }
        else
        {
            newUrl = url;
            // The last path segment is checked. An empty segment, as with a trailing slash, or a
            // segment already equal to "100" leaves the url as it is, while ".../abc" becomes
            // ".../abc/100".
            String sizeStr = url.Substring(url.LastIndexOf('/') + 1);
            //only 100 avaiable in qq
            if (!String.IsNullOrEmpty(sizeStr) && !sizeStr.Equals("100"))
            {
                newUrl = url + "/100";
            }
        }
        return newUrl;
    }

    public void SendQueryPowerTimes()
    {
        Debug.Log("====== QueryBuyTiliInfo enter ======");

        CSCltPkgBody cltBody = new CSCltPkgBody();
        cltBody.construct(_STRUCT_V2_CMD.CMD_MISC);
        // The answer arrives through OnQueryPowerBuy, which stores the count.
        cltBody.stMisc.chOp = (sbyte)CS_MISC_CMD_TYPE.CS_MISC_CMD_TYPE_QUERY_BUY_TILI_TIMES;
        network.SendMsg(cltBody, CS_CMD_TYPE.CS_CMD_MISC);
    }

    HandleEventReturns OnQueryPowerBuy(EventBase eventBase)
    {
        CSSvrPkgBody svrBody = eventBase.eventValue as CSSvrPkgBody;
        if (svrBody != null)
        {
            CSMiscS stMisc = svrBody.stMisc;
            if (stMisc.nEno == 0)
            {
                if (stMisc.chOp == (byte)CS_MISC_CMD_TYPE.CS_MISC_CMD_TYPE_QUERY_BUY_TILI_TIMES)
                {
                    // The count is stored only for an error-free reply to this query. Any other
                    // reply leaves the last value, or -1, in place.
                    this.m_buyPowerTimes = stMisc.stMiscData.chBuyTiliTimes;
                }
                return HandleEventReturns.EVENT_CONTINUE;
            }
        }
        return HandleEventReturns.EVENT_CONTINUE;
    }
}
