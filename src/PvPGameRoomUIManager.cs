/*
 * Drives the PvP double-game room screen. Start wires four buttons and subscribes to the
 * invite-reply and join-room events. It then shows the player's own GID and asks GameRoomSystem
 * for the PvP server connection info. An invite reply updates the invite cell found in gridItems
 * by invitee GID, and on acceptance also the teammate label. A join event relabels the start
 * button for anyone not in seat 1, and OnDestroy removes both subscriptions.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvPGameRoomUIManager : MonoBehaviour {
    public UIGrid playerGrid;
    public UIImageButton startGameButton;
    public UIImageButton refreshPlayerListButton;
    public UIImageButton clearPlayerListButton;
    public UIImageButton backToMenuButton;

    public UILabel teammateLabel;

    public UILabel playerGidLabel;

    /// <summary>
    /// Room entries keyed by player GID. onFriendReplyPvpInvite looks cells up here, and
    /// onCleanGridItems destroys and empties them.
    /// </summary>
    Dictionary<ulong, GameObject> gridItems;

    CPlayerSystem playerSys = CGameRoot.GetGameSystem<CPlayerSystem>();
	INetworkSystem network = CGameRoot.GetInterface<INetworkSystem> () as INetworkSystem;
    GameRoomSystem gameroomSys = CGameRoot.GetGameSystem<GameRoomSystem>();

    // Use this for initialization
    void Start() {

        gridItems = new Dictionary<ulong, GameObject>();

        UIEventListener.Get(startGameButton.gameObject).onClick = onStartGameClick;
        UIEventListener.Get(clearPlayerListButton.gameObject).onClick = onCleanGridItems;
        UIEventListener.Get(refreshPlayerListButton.gameObject).onClick = onRefreshGridItems;
        UIEventListener.Get(backToMenuButton.gameObject).onClick = onBackToMenu;

		EventDispatcher eventSys = CGameRoot.GetGameSystem<EventDispatcher> ();
		eventSys.RegistEventListener (EventType.FriendReplyPvpGameDouble, new EventDispatcher.EventCallback (onFriendReplyPvpInvite));
		eventSys.RegistEventListener (EventType.CltPkgCmdPvpGameDouble, new EventDispatcher.EventCallback (onJoinRoom));
        
        playerGidLabel.text = this.playerSys.playerGid.ToString();

        
        //获得pvp游戏进程信息
        gameroomSys.GetPvpServerConnectInfo();
    }

    void OnDestroy() {
        EventDispatcher eventSys = CGameRoot.GetGameSystem<EventDispatcher>();
        // These new delegates are built from the same methods on this instance. Under C# delegate
        // equality, which compares target and method, they equal the ones registered in Start.
        eventSys.UnRegistEventListener(EventType.FriendReplyPvpGameDouble, new EventDispatcher.EventCallback(onFriendReplyPvpInvite));
        eventSys.UnRegistEventListener(EventType.CltPkgCmdPvpGameDouble, new EventDispatcher.EventCallback(onJoinRoom));
    }


    private void onStartGameClick(GameObject go) {

        // Only the player whose playerInRoomNo is 1 may start the game; anyone else gets a message
        // box and no start message is sent.
        if (this.gameroomSys.playerInRoomNo == 1)
        {
            this.gameroomSys.StartGame();
            Debug.Log("Send Start Game Msg");
        }
        else {
            MessageBox.ShowBox("你不是房主，请走你", "哥，只有房主才能开启游戏，你是房主么，你有房子么？？");
            return;
        }

    }

    private HandleEventReturns onFriendReplyPvpInvite(EventBase eventBase) {
        Debug.Log("On Get Invite reply Msg");

		cs.CSSvrPkgBody svrPkgBody = eventBase.eventValue as cs.CSSvrPkgBody;
        if (svrPkgBody != null) {
			cs.CSReplyFriendEnterS stFriendReplyInfo = svrPkgBody.stReplyEnterDouble;
			GameObject gridItem;
			// TryGetValue leaves gridItem null when the invitee has no cell, and the check below
			// then skips the update.
			gridItems.TryGetValue (stFriendReplyInfo.ullInviteeGID, out gridItem);
            if (gridItem) {
                RelaCell cell = gridItem.GetComponent<RelaCell>();
				// A chIfAgree of 1 marks acceptance and shows the invitee's GID as teammate; any
				// other value is shown as a refusal.
				if (stFriendReplyInfo.chIfAgree == 1) {
                    cell.lblButtonTips.text = "接受邀请";
					teammateLabel.text = stFriendReplyInfo.ullInviteeGID.ToString ();
				}
                else
                {
                    cell.lblButtonTips.text = "拒绝邀请";
                }
            }

        }


        return HandleEventReturns.EVENT_END;
    }

    private HandleEventReturns onJoinRoom(EventBase eventBase) {

        PvpStartGameButtonCtrl buttonCtrl = startGameButton.GetComponent<PvpStartGameButtonCtrl>();
        // Players not in seat 1 get a prompt on the start button; for seat 1 the button text is
        // left as it is.
        if (this.gameroomSys.playerInRoomNo != 1)
        {
            buttonCtrl.SetButtonText("请呼唤房主开启比赛");
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    private void onCleanGridItems(GameObject go) {
        // Destroys every tracked cell, then empties the map so later lookups cannot return
        // destroyed objects, and re-lays out the grid.
        foreach (KeyValuePair<ulong, GameObject> item in gridItems) {
            Destroy(item.Value);
        }
        gridItems.Clear();
        playerGrid.Reposition();
    }

    private void onRefreshGridItems(GameObject go) {
    }


    private void onBackToMenu(GameObject go) {
        // Loading another scene destroys this object, which runs OnDestroy and drops the event
        // subscriptions.
        Application.LoadLevel("MainScene");
    }
}
