using cs;

/// <summary>
/// The network layer as the game systems and panels use it: the live NetworkSystem and the
/// offline testNetworkSystem both implement it, and callers find it with
/// CGameRoot.GetInterface&lt;INetworkSystem&gt;().
/// </summary>
public interface INetworkSystem
{
    /// <summary>Wraps the body in a CSCltPkg with this command and sends it.</summary>
    int SendMsg(CSCltPkgBody msg, CS_CMD_TYPE CmdTypeID);

    /// <summary>Fills the platform pay keys the server needs to check a recharge.</summary>
    void GetPayInfo(ref TankPayInfo payInfo);

    void SendLoginMsg();

    /// <summary>Sends again the message whose send failed before a re-login.</summary>
    void SendCachedMessage();

    bool StartConnection(TalkerInitPara para);

    void Disconnect();

    void SendHeartBeat();

    void SetPartition(int partition);
}
