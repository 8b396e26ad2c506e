/*
 * One friend row, with its fields filled by RelaBoard. Its invite button sends a double-game
 * invite for the current room and point, naming this player as inviter and ullGid as invitee. The
 * cell then shows a sent tip and sets bIsInvited; PvPGameRoomUIManager handles the server's reply
 * and rewrites lblButtonTips.
 */
using UnityEngine;

public class RelaCell : MonoBehaviour
{
    public UILabel rankText;

    public UILabel nickText;

    public UILabel bpText;

    public UISprite UIRankImg;
    public UISprite UIHeartUmg;
    public UITexture UIHeadImg;

    public UIImageButton btnInvitePlayer;
    
    public UILabel lblButtonTips;

    public bool bIsInvited;

    /// <summary>
    /// Friend GID, set by RelaBoard. It is the invitee in the invite packet and the key for this
    /// friend's heart state.
    /// </summary>
    public ulong ullGid;
    // Use this for initialization
    void Start() {
        UIEventListener.Get(btnInvitePlayer.gameObject).onClick = OnInvitePlayerClick;

    }

    private void OnInvitePlayerClick(GameObject go) {

        CPlayerSystem _playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();
		INetworkSystem networkSys = CGameRoot.GetInterface<INetworkSystem> () as INetworkSystem;
        GameRoomSystem _gameroomSys = CGameRoot.GetGameSystem<GameRoomSystem>();

        Debug.Log("Invite player " + this.ullGid.ToString());
		cs.CSCltPkgBody reqInviteInfoPkg = new cs.CSCltPkgBody ();
		reqInviteInfoPkg.construct ((uint)cs.CS_CMD_TYPE.CS_CMD_INVITEFRIENDDOUBLE);
		reqInviteInfoPkg.stInviteEnterDouble.iRoomID = _gameroomSys.curRoomId;
		reqInviteInfoPkg.stInviteEnterDouble.ullInviterGID = _playerSystem.playerGid;
		reqInviteInfoPkg.stInviteEnterDouble.ullInviteeGID = ullGid;
        reqInviteInfoPkg.stInviteEnterDouble.iPointID = PvpManagerSystem.iPointID;
		networkSys.SendMsg(reqInviteInfoPkg, cs.CS_CMD_TYPE.CS_CMD_INVITEFRIENDDOUBLE);

        lblButtonTips.text = "已发送";
        this.bIsInvited = true;
        
    }
}
