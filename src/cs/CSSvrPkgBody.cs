/*
 * Holds one package body as a selector-keyed union: a long selector, compared against CS_CMD_TYPE
 * values, picks which member object is active. select is the single dispatch point. It creates the
 * member for a selector on first use and caches it in its field, so later calls with the same
 * selector reuse and overwrite that same object. construct, pack, unpack, load and visualize each
 * call select and forward to the chosen member, and their byte-array overloads only check the
 * array and wrap it in a TDR buffer first. A selector with no case does nothing and reports
 * TDR_NO_ERROR. Members created for earlier selectors stay allocated alongside the current one.
 */
using tsf4g_tdr_csharp;


namespace cs
{
    /// <summary>
    /// The selector is not stored in the object. Every method takes it as an argument, so the
    /// caller must pass the same selector to unpack or load that was used to pack.
    /// </summary>
    public class CSSvrPkgBody
    {
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// Ceiling for cutVer. Values of 0 or above 78 are replaced by 78 before a member is
        /// packed, unpacked or loaded.
        /// </summary>
        public static readonly uint CURRVERSION = 78;
        /// <summary>
        /// Per-member version numbers. The methods in this class pass cutVer to the member
        /// unchanged and never compare it with these.
        /// </summary>
        public static readonly uint VERSION_stGameScore = 67;
        public static readonly uint VERSION_stGetTankItem = 57;
        public static readonly uint VERSION_stDecomposeTankItem = 57;
        public static readonly uint VERSION_stCycleTip = 59;
        public static readonly uint VERSION_stSystemTip = 72;
        /// <summary>
        /// Each field holds the cached member for one selector. Fields start null, and only select
        /// assigns them.
        /// </summary>
        public CSLoginS stLogin;
        public CSHeartbeatS stHeartbeat;
        /// <summary>
        /// Spelled stReqister; select fills it for CS_CMD_REG.
        /// </summary>
        public CSRegS stReqister;
        public CSAttrListS stRoleAttr;
        public CSPropertyS stProperty;
        public CSBattleS stBattle;
        public CSMailS stMail;
        public CSMiscS stMisc;
        public CSGameScoreS stGameScore;
        public CSTaskS stTask;
        public CSItemChgS stItemChg;
        public CSItemOpS stItemOp;
        public CSGetFriendScoreS stGetFriendScore;
        public CSRelaS stRela;
        public CSShopS stShop;
        public CSSignInS stSignIn;
        public CSGetMyProfileS stMyProfile;
        public CSLotteryS stLottery;
        public CSFriendS stFriend;
        public CSLootNotifyS stLootNotify;
        public CSTankRoleOpS stTankRole;
        public CSTankArmOpS stTankArm;
        public CSRaiderOpS stRaider;
        public CSGetTopRankS stTopRank;
        public CSPayS stPay;
        public CSGetTankItemS stGetTankItem;
        public CSDecomposeTankItemS stDecomposeTankItem;
        public CSCycleTipS stCycleTip;
        public CSSystemTipS stSystemTip;
        /// <summary>
        /// Typed CSPingRes rather than an S-suffixed type, and filled for CS_CMD_PING.
        /// </summary>
        public CSPingRes stPing;
        public CSCreateGameRoomS stCreateRoom;
        public CSJoinGameRoomS stJoinRoom;
        public CSGetGameRoomListS stRoomList;
        public CSRoomStartS stRoomStart;
        public CSEnterDoubleServerS stEnterDoubleServer;
        public CSInviteFriendEnterDoubleS stInviteFriendEnterDouble;
        public CSReplyFriendEnterS stReplyEnterDouble;
        /// <summary>
        /// The three game-data sync selectors each get their own object, so a request, a data sync
        /// and a reply can all be held at once.
        /// </summary>
        public CSGameDataSyncReq stReqGameDataSync;
        public CSGameDataSync stGameDataSync;
        public CSGameDataSyncReply stReplyGameDataSync;
        public CSKeyFrameS stKeyFrame;
        public CSZalviniaS stZalvinia;
        public CSTest stTest;
        public CSGMS stGM;

        /// <summary>
        /// Maps the selector to its member, creating it with its parameterless constructor the
        /// first time and returning the cached instance afterwards. Because creation is a side
        /// effect, calling construct, pack or visualize on a selector never used before leaves a
        /// new default member in its field. Returns null for any selector without a case, and every
        /// caller in this class treats that as nothing to do.
        /// </summary>
        public  tsf4g_csharp_interface select(long selector)
        {
            switch (selector) 
            {
            // Each case compares against the enum value cast to long, so the selector must equal
            // that numeric value exactly.
            case (long)(CS_CMD_TYPE.CS_CMD_LOGIN):
            {
                // The member is created only once per field. A second CS_CMD_LOGIN returns the
                // same object, still holding whatever an earlier unpack or load stored in it.
                if (null == this.stLogin)
                {
                    this.stLogin = new CSLoginS();
                }
	            
	            return this.stLogin;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_HEARTBEAT):
            {
                if (null == this.stHeartbeat)
                {
                    this.stHeartbeat = new CSHeartbeatS();
                }
	            
	            return this.stHeartbeat;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_REG):
            {
                if (null == this.stReqister)
                {
                    this.stReqister = new CSRegS();
                }
	            
	            return this.stReqister;
            }
            // CS_CMD_ATTR_UPDATE fills stRoleAttr with a CSAttrListS. The selector, field and type
            // names differ, so searching by one name will not find the others.
            case (long)(CS_CMD_TYPE.CS_CMD_ATTR_UPDATE):
            {
                if (null == this.stRoleAttr)
                {
                    this.stRoleAttr = new CSAttrListS();
                }
	            
	            return this.stRoleAttr;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_PROPERTY):
            {
                if (null == this.stProperty)
                {
                    this.stProperty = new CSPropertyS();
                }
	            
	            return this.stProperty;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_BATTLE):
            {
                if (null == this.stBattle)
                {
                    this.stBattle = new CSBattleS();
                }
	            
	            return this.stBattle;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_MAIL):
            {
                if (null == this.stMail)
                {
                    this.stMail = new CSMailS();
                }
	            
	            return this.stMail;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_MISC):
            {
                if (null == this.stMisc)
                {
                    this.stMisc = new CSMiscS();
                }
	            
	            return this.stMisc;
            }
            // CS_CMD_GAMESCORE is one of the cases with a VERSION_ constant. select creates the
            // member no matter which cutVer the caller later passes.
            case (long)(CS_CMD_TYPE.CS_CMD_GAMESCORE):
            {
                if (null == this.stGameScore)
                {
                    this.stGameScore = new CSGameScoreS();
                }
	            
	            return this.stGameScore;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_TASK):
            {
                if (null == this.stTask)
                {
                    this.stTask = new CSTaskS();
                }
	            
	            return this.stTask;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_ITEM_CHG):
            {
                if (null == this.stItemChg)
                {
                    this.stItemChg = new CSItemChgS();
                }
	            
	            return this.stItemChg;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_ITEM_OP):
            {
                if (null == this.stItemOp)
                {
                    this.stItemOp = new CSItemOpS();
                }
	            
	            return this.stItemOp;
            }
            // CS_CMD_GET_FRIEND_SCORE fills stGetFriendScore.
            case (long)(CS_CMD_TYPE.CS_CMD_GET_FRIEND_SCORE):
            {
                if (null == this.stGetFriendScore)
                {
                    this.stGetFriendScore = new CSGetFriendScoreS();
                }
	            
	            return this.stGetFriendScore;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_RELA):
            {
                if (null == this.stRela)
                {
                    this.stRela = new CSRelaS();
                }
	            
	            return this.stRela;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_SHOP):
            {
                if (null == this.stShop)
                {
                    this.stShop = new CSShopS();
                }
	            
	            return this.stShop;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_SIGN_IN):
            {
                if (null == this.stSignIn)
                {
                    this.stSignIn = new CSSignInS();
                }
	            
	            return this.stSignIn;
            }
            // CS_CMD_GET_MY_PROFILE fills stMyProfile with a CSGetMyProfileS.
            case (long)(CS_CMD_TYPE.CS_CMD_GET_MY_PROFILE):
            {
                if (null == this.stMyProfile)
                {
                    this.stMyProfile = new CSGetMyProfileS();
                }
	            
	            return this.stMyProfile;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_LOTTERY):
            {
                if (null == this.stLottery)
                {
                    this.stLottery = new CSLotteryS();
                }
	            
	            return this.stLottery;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_FRIEND):
            {
                if (null == this.stFriend)
                {
                    this.stFriend = new CSFriendS();
                }
	            
	            return this.stFriend;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY):
            {
                if (null == this.stLootNotify)
                {
                    this.stLootNotify = new CSLootNotifyS();
                }
	            
	            return this.stLootNotify;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_TANKROLE_OP):
            {
                if (null == this.stTankRole)
                {
                    this.stTankRole = new CSTankRoleOpS();
                }
	            
	            return this.stTankRole;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_TANKARM_OP):
            {
                if (null == this.stTankArm)
                {
                    this.stTankArm = new CSTankArmOpS();
                }
	            
	            return this.stTankArm;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_RAIDER_OP):
            {
                if (null == this.stRaider)
                {
                    this.stRaider = new CSRaiderOpS();
                }
	            
	            return this.stRaider;
            }
            // CS_CMD_TOP_RANK fills stTopRank with a CSGetTopRankS.
            case (long)(CS_CMD_TYPE.CS_CMD_TOP_RANK):
            {
                if (null == this.stTopRank)
                {
                    this.stTopRank = new CSGetTopRankS();
                }
	            
	            return this.stTopRank;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_PAY):
            {
                if (null == this.stPay)
                {
                    this.stPay = new CSPayS();
                }
	            
	            return this.stPay;
            }
            // This case and the decompose, cycle-tip and system-tip cases below are the others
            // with VERSION_ constants. Like every case, they are created without regard to
            // version.
            case (long)(CS_CMD_TYPE.CS_CMD_GET_TANK_ITEM):
            {
                if (null == this.stGetTankItem)
                {
                    this.stGetTankItem = new CSGetTankItemS();
                }
	            
	            return this.stGetTankItem;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_DECOMPOSE_TANK_ITEM):
            {
                if (null == this.stDecomposeTankItem)
                {
                    this.stDecomposeTankItem = new CSDecomposeTankItemS();
                }
	            
	            return this.stDecomposeTankItem;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_CYCLE_TIP):
            {
                if (null == this.stCycleTip)
                {
                    this.stCycleTip = new CSCycleTipS();
                }
	            
	            return this.stCycleTip;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_SYSTEM_TIP):
            {
                if (null == this.stSystemTip)
                {
                    this.stSystemTip = new CSSystemTipS();
                }
	            
	            return this.stSystemTip;
            }
            // CS_CMD_PING creates a CSPingRes.
            case (long)(CS_CMD_TYPE.CS_CMD_PING):
            {
                if (null == this.stPing)
                {
                    this.stPing = new CSPingRes();
                }
	            
	            return this.stPing;
            }
            // The four room selectors CREATE_ROOM, JOIN_ROOM, ROOM_LIST and ROOM_START each fill
            // their own field, with types named differently from the selectors.
            case (long)(CS_CMD_TYPE.CS_CMD_CREATE_ROOM):
            {
                if (null == this.stCreateRoom)
                {
                    this.stCreateRoom = new CSCreateGameRoomS();
                }
	            
	            return this.stCreateRoom;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_JOIN_ROOM):
            {
                if (null == this.stJoinRoom)
                {
                    this.stJoinRoom = new CSJoinGameRoomS();
                }
	            
	            return this.stJoinRoom;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_ROOM_LIST):
            {
                if (null == this.stRoomList)
                {
                    this.stRoomList = new CSGetGameRoomListS();
                }
	            
	            return this.stRoomList;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_ROOM_START):
            {
                if (null == this.stRoomStart)
                {
                    this.stRoomStart = new CSRoomStartS();
                }
	            
	            return this.stRoomStart;
            }
            // The double-server selectors fill stEnterDoubleServer, stInviteFriendEnterDouble and
            // stReplyEnterDouble. The reply uses type CSReplyFriendEnterS.
            case (long)(CS_CMD_TYPE.CS_CMD_ENTER_DOUBLESERVER):
            {
                if (null == this.stEnterDoubleServer)
                {
                    this.stEnterDoubleServer = new CSEnterDoubleServerS();
                }
	            
	            return this.stEnterDoubleServer;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_INVITEFRIENDDOUBLE):
            {
                if (null == this.stInviteFriendEnterDouble)
                {
                    this.stInviteFriendEnterDouble = new CSInviteFriendEnterDoubleS();
                }
	            
	            return this.stInviteFriendEnterDouble;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_REPLYFRIENDDOUBLE):
            {
                if (null == this.stReplyEnterDouble)
                {
                    this.stReplyEnterDouble = new CSReplyFriendEnterS();
                }
	            
	            return this.stReplyEnterDouble;
            }
            // CS_CMD_REQ_GAME_DATA_SYNC fills stReqGameDataSync, which is separate from the plain
            // sync and reply members below.
            case (long)(CS_CMD_TYPE.CS_CMD_REQ_GAME_DATA_SYNC):
            {
                if (null == this.stReqGameDataSync)
                {
                    this.stReqGameDataSync = new CSGameDataSyncReq();
                }
	            
	            return this.stReqGameDataSync;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_GAME_DATA_SYNC):
            {
                if (null == this.stGameDataSync)
                {
                    this.stGameDataSync = new CSGameDataSync();
                }
	            
	            return this.stGameDataSync;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_REPLY_GAME_DATA_SYNC):
            {
                if (null == this.stReplyGameDataSync)
                {
                    this.stReplyGameDataSync = new CSGameDataSyncReply();
                }
	            
	            return this.stReplyGameDataSync;
            }
            // CS_CMD_TANK_KEYFRAME fills stKeyFrame.
            case (long)(CS_CMD_TYPE.CS_CMD_TANK_KEYFRAME):
            {
                if (null == this.stKeyFrame)
                {
                    this.stKeyFrame = new CSKeyFrameS();
                }
	            
	            return this.stKeyFrame;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_ZALVINIA):
            {
                if (null == this.stZalvinia)
                {
                    this.stZalvinia = new CSZalviniaS();
                }
	            
	            return this.stZalvinia;
            }
            // CS_CMD_TEST creates a CSTest, whose name has no S suffix.
            case (long)(CS_CMD_TYPE.CS_CMD_TEST):
            {
                if (null == this.stTest)
                {
                    this.stTest = new CSTest();
                }
	            
	            return this.stTest;
            }
            case (long)(CS_CMD_TYPE.CS_CMD_GM):
            {
                if (null == this.stGM)
                {
                    this.stGM = new CSGMS();
                }
	            
	            return this.stGM;
            }
            // No field is created or changed for a selector without a case.
            default:
            {
                return null;
            }
            }
        }

        /// <summary>
        /// Creates the member through select if needed and calls its construct. For an unknown
        /// selector it returns TDR_NO_ERROR without any work.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType construct(long selector)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface node = this.select(selector);
	        
	        if (node!=null)
	        {
                return node.construct();
	        }
	        
	        return result;
        }

        /// <summary>
        /// Checks the array and wraps it. buffer and usedSize are replaced only on success. For an
        /// unknown selector the inner pack succeeds having written nothing, so usedSize reflects no
        /// member bytes.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
	        if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
	        {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
        	
	        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
	        tsf4g_tdr_csharp.TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        	
	        ret = this.pack(selector,ref destBuf, cutVer);
	        if(ret == TdrError.ErrorType.TDR_NO_ERROR )
	        {
		        buffer = destBuf.getBeginPtr();
		        usedSize = destBuf.getUsedSize();
	        }
	        
	        return ret;
        }

        public  tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
        {
	        // Normalizes cutVer before select. A cutVer of 0 or 200 becomes 78, while 57 goes to
	        // the member unchanged.
	        if(0 == cutVer || CURRVERSION < cutVer)
	        {
                cutVer = CSSvrPkgBody.CURRVERSION;
	        }
        	
	        if(BASEVERSION > cutVer )
	        {
		        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
        	
	        tsf4g_tdr_csharp.TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
            // Selecting here creates the member if it is absent, so packing a selector that was
            // never filled in packs a default-constructed member.
            tsf4g_csharp_interface node = this.select(selector);
	        
	        if (node !=null)
	        {
                // The member's own result is returned as is. This method writes no length or
                // selector bytes around the member.
                return node.pack(ref destBuf, cutVer);
	        }
	       
	        return result;
        }

        /// <summary>
        /// usedSize is set from the read buffer whether or not unpacking succeeded.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector,ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
	        if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
	        {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
        	
	        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	        tsf4g_tdr_csharp.TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        	
	        ret = this.unpack(selector, ref srcBuf, cutVer);
	        usedSize = srcBuf.getUsedSize();
	        
	        return ret;
        }

        /// <summary>
        /// Same cutVer normalization as pack, done before the member is selected.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
	        if(0 == cutVer || CURRVERSION < cutVer)
	        {
                cutVer = CSSvrPkgBody.CURRVERSION;
	        }
        	
	        if(BASEVERSION > cutVer )
	        {
		        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
        	
	        tsf4g_tdr_csharp.TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface node = this.select(selector);
	        
	        if (node !=null)
	        {
                // The cached member is unpacked into directly, so later calls to select with this
                // selector return the freshly read object.
                return node.unpack(ref srcBuf, cutVer);
	        }
        	
	        return result;
        }

        public  tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
	        if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
	        {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
        	
	        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	        tsf4g_tdr_csharp.TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        	
	        ret = this.load(selector,ref srcBuf, cutVer);
	        usedSize = srcBuf.getUsedSize();
	        
	        return ret;
        }

        /// <summary>
        /// Same wrapper shape as unpack. usedSize is set even when the member's load fails.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
	        // disableEndian is called first, ahead of the version check and select, as load in
	        // CSPkgHead also does.
	        srcBuf.disableEndian();
	        if(0 == cutVer || CURRVERSION < cutVer)
	        {
                cutVer = CSSvrPkgBody.CURRVERSION;
	        }
        	
	        if(BASEVERSION > cutVer )
	        {
		        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
        	
	        tsf4g_tdr_csharp.TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface node = this.select(selector);
	        
	        if (node !=null)
	        {
                // The normalized cutVer goes to the member's load, and its result is returned
                // unchanged.
                return node.load(ref srcBuf, cutVer);
	        }
        	
	        return result;
        }

        /// <summary>
        /// Returns the collected text even if the member reported an error. For an unknown selector
        /// nothing is printed into the fresh TdrVisualBuf.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector,ref string buffer,int indent,char separator)
        {	
	        TdrVisualBuf destBuf = new TdrVisualBuf(); 
	        tsf4g_tdr_csharp.TdrError.ErrorType ret = this.visualize(selector, ref destBuf, indent, separator);
	        buffer = destBuf.getVisualBuf();
	        
	        return ret;
        }

        /// <summary>
        /// Takes no cutVer. indent and separator are forwarded unchanged to the selected member's
        /// visualize.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
        {
	        tsf4g_tdr_csharp.TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface node = this.select(selector);
	        
	        if (node !=null)
	        {
                return node.visualize(ref destBuf, indent, separator);
	        }
        	
	        return result;
        }
    }
}
