/*
 * Holds one client-to-server message body as a union keyed by a selector, and sends each TDR
 * operation to the member that the caller's selector names. select maps a selector to its member
 * object, creating the object on first use. construct, pack, unpack, load and visualize each call
 * select first and hand the buffer to that member's own method. Selector 2 is the exception: its
 * heartbeat is a plain sbyte with no member object, so each operation reads, writes, resets or
 * prints it directly. The selector is not stored here, so the writing side and the reading side
 * must pass the same value for a body to round-trip.
 */
using tsf4g_tdr_csharp;

namespace cs{
/// <summary>
/// Several member fields can be non-null at once, because select only ever fills fields and never
/// clears the others; which member counts is decided solely by the selector passed to each call.
/// </summary>
public class CSCltPkgBody
{
  public CSLoginC stLogin;  /* 选择 1  */
  /// <summary>
  /// Handled inline by each method below, because select returns null for selector 2.
  /// </summary>
  public sbyte chHeartBeat;  /* 选择 2  */
  public CSRegC stRegister;  /* 选择 4  */
  public CSBattleC stBattle;  /* 选择 7  */
  public CSMailC stMail;  /* 选择 8  */
  public CSMiscC stMisc;  /* 选择 9  */
  public CSTaskC stTask;  /* 选择 14  */
  public CSItemOpC stItemOp;  /* 选择 19  */
  public CSGetFriendScoreC stGetFriendScore;  /* 选择 20  */
  public CSGetFriendScoreByGIDC stGetFriendScoreByGID;  /* 选择 21  */
  public CSShopC stShop;  /* 选择 24  */
  public CSSignInC stSignIn;  /* 选择 25  */
  public CSLotteryC stLottery;  /* 选择 27  */
  public CSFriendC stFriend;  /* 选择 29  */
  public CSTankRoleOpC stTankRole;  /* 选择 31  */
  public CSTankArmOpC stTankArm;  /* 选择 32  */
  public CSRaiderOpC stRaider;  /* 选择 33  */
  public CSGetTopRankC stTopRank;  /* 选择 34  */
  public CSPayC stPay;  /* 选择 35  */
  public CSGUIDEC stGuide;  /* 选择 36  */
  public CSCycleTipC stCycleTip;  /* 选择 39  */
  public CSPingReq stPing;  /* 选择 100  */
  public CSCreateGameRoomC stCreateRoom;  /* 选择 110  */
  public CSJoinGameRoomC stJoinRoom;  /* 选择 111  */
  public CSLeaveGameRoomC stLeaveRoom;  /* 选择 112  */
  public CSGetGameRoomListC stRoomList;  /* 选择 113  */
  public CSRoomStartC stRoomStart;  /* 选择 114  */
  public CSEnterDoubleServerC stEnterDoubleServer;  /* 选择 115  */
  public CSInviteFriendEnterDoubleC stInviteEnterDouble;  /* 选择 117  */
  public CSReplyFriendEnterC stReplyEnterDouble;  /* 选择 118  */
  public CSPauseGame stPauseGame;  /* 选择 119  */
  public CSResumeGame stResumeGame;  /* 选择 120  */
  public CSObjCreate stObjCreate;  /* 选择 200  */
  public CSObjDestroy stObjDestroy;  /* 选择 201  */
  public CSObjCreateMultiPos stObjCreateMultiPos;  /* 选择 202  */
  public CSObjGetHurt stObjGetHurt;  /* 选择 203  */
  public CSMove stMove;  /* 选择 210  */
  public CSShoot stShoot;  /* 选择 211  */
  public CSDrag stDrag;  /* 选择 212  */
  public CSObjMove stObjMove;  /* 选择 213  */
  public CSObjShoot stObjShoot;  /* 选择 214  */
  public CSObjSwitch stObjSwitch;  /* 选择 215  */
  public CSGameDataSyncReq stReqGameDataSync;  /* 选择 250  */
  public CSGameDataSync stGameDataSync;  /* 选择 251  */
  public CSGameDataSyncReply stReplyGameDataSync;  /* 选择 252  */
  public CSZalviniaC stZalvinia;  /* 选择 653  */
  public CSTest stTest;  /* 选择 654  */
  public CSGMC stGM;  /* 选择 655  */

  /// <summary>
  /// Bounds for the cut version: pack, unpack and load accept versions from BASEVERSION up to
  /// CURRVERSION and treat anything above CURRVERSION as CURRVERSION.
  /// </summary>
  public static readonly uint BASEVERSION = 1;
  public static readonly uint CURRVERSION = 79;
  public static readonly uint VERSION_stCycleTip = 62;

  /// <summary>
  /// Returns the member for the selector, allocating it with new if the field is still null, so
  /// repeated calls with one selector return the same object.
  /// </summary>
  public tsf4g_csharp_interface select(long selector)
  {
    switch (selector)
    {
      case 1:
        if (stLogin == null) stLogin = new CSLoginC();
        return stLogin;
      case 4:
        if (stRegister == null) stRegister = new CSRegC();
        return stRegister;
      case 7:
        if (stBattle == null) stBattle = new CSBattleC();
        return stBattle;
      case 8:
        if (stMail == null) stMail = new CSMailC();
        return stMail;
      case 9:
        if (stMisc == null) stMisc = new CSMiscC();
        return stMisc;
      case 14:
        if (stTask == null) stTask = new CSTaskC();
        return stTask;
      case 19:
        if (stItemOp == null) stItemOp = new CSItemOpC();
        return stItemOp;
      case 20:
        if (stGetFriendScore == null) stGetFriendScore = new CSGetFriendScoreC();
        return stGetFriendScore;
      case 21:
        if (stGetFriendScoreByGID == null) stGetFriendScoreByGID = new CSGetFriendScoreByGIDC();
        return stGetFriendScoreByGID;
      case 24:
        if (stShop == null) stShop = new CSShopC();
        return stShop;
      case 25:
        if (stSignIn == null) stSignIn = new CSSignInC();
        return stSignIn;
      case 27:
        if (stLottery == null) stLottery = new CSLotteryC();
        return stLottery;
      case 29:
        if (stFriend == null) stFriend = new CSFriendC();
        return stFriend;
      case 31:
        if (stTankRole == null) stTankRole = new CSTankRoleOpC();
        return stTankRole;
      case 32:
        if (stTankArm == null) stTankArm = new CSTankArmOpC();
        return stTankArm;
      case 33:
        if (stRaider == null) stRaider = new CSRaiderOpC();
        return stRaider;
      case 34:
        if (stTopRank == null) stTopRank = new CSGetTopRankC();
        return stTopRank;
      case 35:
        if (stPay == null) stPay = new CSPayC();
        return stPay;
      case 36:
        if (stGuide == null) stGuide = new CSGUIDEC();
        return stGuide;
      case 39:
        if (stCycleTip == null) stCycleTip = new CSCycleTipC();
        return stCycleTip;
      case 100:
        if (stPing == null) stPing = new CSPingReq();
        return stPing;
      case 110:
        if (stCreateRoom == null) stCreateRoom = new CSCreateGameRoomC();
        return stCreateRoom;
      case 111:
        if (stJoinRoom == null) stJoinRoom = new CSJoinGameRoomC();
        return stJoinRoom;
      case 112:
        if (stLeaveRoom == null) stLeaveRoom = new CSLeaveGameRoomC();
        return stLeaveRoom;
      case 113:
        if (stRoomList == null) stRoomList = new CSGetGameRoomListC();
        return stRoomList;
      case 114:
        if (stRoomStart == null) stRoomStart = new CSRoomStartC();
        return stRoomStart;
      case 115:
        if (stEnterDoubleServer == null) stEnterDoubleServer = new CSEnterDoubleServerC();
        return stEnterDoubleServer;
      case 117:
        if (stInviteEnterDouble == null) stInviteEnterDouble = new CSInviteFriendEnterDoubleC();
        return stInviteEnterDouble;
      case 118:
        if (stReplyEnterDouble == null) stReplyEnterDouble = new CSReplyFriendEnterC();
        return stReplyEnterDouble;
      case 119:
        if (stPauseGame == null) stPauseGame = new CSPauseGame();
        return stPauseGame;
      case 120:
        if (stResumeGame == null) stResumeGame = new CSResumeGame();
        return stResumeGame;
      case 200:
        if (stObjCreate == null) stObjCreate = new CSObjCreate();
        return stObjCreate;
      case 201:
        if (stObjDestroy == null) stObjDestroy = new CSObjDestroy();
        return stObjDestroy;
      case 202:
        if (stObjCreateMultiPos == null) stObjCreateMultiPos = new CSObjCreateMultiPos();
        return stObjCreateMultiPos;
      case 203:
        if (stObjGetHurt == null) stObjGetHurt = new CSObjGetHurt();
        return stObjGetHurt;
      case 210:
        if (stMove == null) stMove = new CSMove();
        return stMove;
      case 211:
        if (stShoot == null) stShoot = new CSShoot();
        return stShoot;
      case 212:
        if (stDrag == null) stDrag = new CSDrag();
        return stDrag;
      case 213:
        if (stObjMove == null) stObjMove = new CSObjMove();
        return stObjMove;
      case 214:
        if (stObjShoot == null) stObjShoot = new CSObjShoot();
        return stObjShoot;
      case 215:
        if (stObjSwitch == null) stObjSwitch = new CSObjSwitch();
        return stObjSwitch;
      case 250:
        if (stReqGameDataSync == null) stReqGameDataSync = new CSGameDataSyncReq();
        return stReqGameDataSync;
      case 251:
        if (stGameDataSync == null) stGameDataSync = new CSGameDataSync();
        return stGameDataSync;
      case 252:
        if (stReplyGameDataSync == null) stReplyGameDataSync = new CSGameDataSyncReply();
        return stReplyGameDataSync;
      case 653:
        if (stZalvinia == null) stZalvinia = new CSZalviniaC();
        return stZalvinia;
      case 654:
        if (stTest == null) stTest = new CSTest();
        return stTest;
      case 655:
        if (stGM == null) stGM = new CSGMC();
        return stGM;
      // Unknown selectors, and selector 2, return null and leave every field as it was; each
      // caller treats null as the signal to fall back to the selector 2 check.
      default:
        return null;
    }
  }

  /// <summary>
  /// For a selector with a member object, the member's own construct result is returned. For
  /// selector 2 the heartbeat is zeroed. For any other selector nothing changes and TDR_NO_ERROR
  /// comes back.
  /// </summary>
  public TdrError.ErrorType construct(long selector)
  {
    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
    tsf4g_csharp_interface obj = this.select(selector) ;
    if (obj != null) return obj.construct() ;
    // Checked only after select returns null, since select has no case for 2.
    if (2 == selector)
    {
      this.chHeartBeat = (sbyte)0 ;
    }
    return ret ;
  } 


  public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer = 0)
  {
    // Rejects an empty array, or a size larger than the array (for example size 64 with a 32-byte
    // array), before any writing begins.
    if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
    {
      return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
    TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
    TdrError.ErrorType iRet = this.pack(selector, ref destBuf, cutVer);
    if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
    {
      // buffer and usedSize are updated only on success; on an error, usedSize keeps whatever
      // value the caller passed in.
      buffer = destBuf.getBeginPtr();
      usedSize = destBuf.getUsedSize();
    }
    return iRet;
  }


  //3 pack (writebuf)
  public TdrError.ErrorType pack( long selector, ref TdrWriteBuf destBuf, uint cutVer = 0)
  {
    // Normalises the cut version: 0 or anything above 79 becomes 79. For example, cutVer 0 and
    // cutVer 100 both pack as version 79, while cutVer 62 passes through unchanged to the member.
    if (0 == cutVer || CURRVERSION < cutVer)
    {
      cutVer = CURRVERSION;
    }
    if (BASEVERSION > cutVer)
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; ;
    }
    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR; ;
    tsf4g_csharp_interface obj = this.select(selector) ;
    // The member writes itself, and its error code is returned as is.
    if ( obj != null)return obj.pack(ref destBuf,cutVer) ;
    // Selector 2 writes exactly one signed byte; an unknown selector writes nothing and still
    // reports TDR_NO_ERROR.
    if (2 == selector)
    {
      ret = destBuf.writeInt8(this.chHeartBeat) ;
      if (TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret ;
      }
    }
    return ret ;
  }


  /// <summary>
  /// Same buffer checks as pack, but reading goes through a TdrReadBuf over the caller's array, and
  /// the values read land in this object's fields.
  /// </summary>
  public TdrError.ErrorType unpack( long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer = 0)
  {
    if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
    {
      return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
    TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
    TdrError.ErrorType iRet = this.unpack(selector, ref srcBuf, cutVer);
    // Unlike pack, usedSize is set even when unpacking failed, reporting how far the read buffer
    // had got.
    usedSize = srcBuf.getUsedSize();
    return iRet;
  }


  //3 unpack (readbuf)
  public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer = 0)
  {
    // Same version clamp as pack, so both directions see the same normalised version for a given
    // cutVer.
    if (0 == cutVer || CURRVERSION < cutVer)
    {
      cutVer = CURRVERSION;
    }
    if (BASEVERSION > cutVer)
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; ;
    }
    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR; ;
    tsf4g_csharp_interface obj = this.select(selector);
    if (obj != null) return obj.unpack(ref srcBuf, cutVer);
    // A failed read on selector 2 passes the error to the caller; an unknown selector reads no
    // bytes and returns TDR_NO_ERROR.
    if (2 == selector)
    {
      ret = srcBuf.readInt8(ref this.chHeartBeat);
      if (TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }
    }
    return ret;
  }


  /// <summary>
  /// Mirrors the unpack wrapper, including setting usedSize on failure, but goes through load
  /// instead of unpack.
  /// </summary>
  public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer = 0)
  {
    if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
    {
      return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
    TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
    TdrError.ErrorType iRet = this.load(selector, ref srcBuf, cutVer);
    usedSize = srcBuf.getUsedSize();
    return iRet;
  }


  //3 load (readbuf)
  public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer = 0)
  {
    // Called first, before the version checks, so the buffer's setting is changed even if this
    // call then returns TDR_ERR_CUTVER_TOO_SMALL. Within this class, this call is the only step
    // that differs from unpack.
    srcBuf.disableEndian();
    if (0 == cutVer || CURRVERSION < cutVer)
    {
      cutVer = CURRVERSION;
    }
    if (BASEVERSION > cutVer)
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; ;
    }
    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR; ;
    tsf4g_csharp_interface obj = this.select(selector);
    if (obj != null) return obj.load(ref srcBuf, cutVer);
    if (2 == selector)
    {
      ret = srcBuf.readInt8(ref this.chHeartBeat);
      if (TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }
    }
    return ret;
  }


  /// <summary>
  /// Renders into a new TdrVisualBuf and copies the text to buffer whatever the result, so a failed
  /// call still replaces buffer with the text produced so far.
  /// </summary>
  public TdrError.ErrorType visualize(long selector, ref string buffer, int indent = 0, char separator='\n')
  {
    TdrVisualBuf destBuf = new TdrVisualBuf();
    TdrError.ErrorType iRet = this.visualize(selector ,ref destBuf, indent, separator);
    buffer = destBuf.getVisualBuf();
    return iRet;
  } 


  /// <summary>
  /// No version clamp here; the member's own visualize gets indent and separator unchanged.
  /// </summary>
  public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent = 0, char separator='\n')
  {
    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR; 
    tsf4g_csharp_interface obj = this.select(selector) ;
    if ( obj != null) return obj.visualize(ref destBuf, indent, separator);
    if (2 == selector)
    {
      // Prints the heartbeat as two hex digits, since an sbyte is formatted at its own one-byte
      // width: 5 gives 0x05 and -1 gives 0xff.
      ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chHeartBeat]", "0x{0:x2}", this.chHeartBeat) ;
      if (TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret ;
      }
    }
    return ret ;
  }
}

}
