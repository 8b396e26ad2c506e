using Apollo;
using cs;
using tsf4g_tdr_csharp;
using Xunit;

// The game's server is not rebuilt: tests play its part on the loopback connector, with packets
// packed and unpacked by the game's own protocol classes.
internal static class Server
{
    // A reply packed with the game's classes and queued where NetworkSystem reads it on its next update.
    public static void Reply(CS_CMD_TYPE cmd, CSSvrPkgBody body)
    {
        CSSvrPkg pkg = new CSSvrPkg();
        pkg.stHead.nCmd = (short)cmd;
        pkg.stHead.dwVersion = CSSvrPkg.CURRVERSION;
        pkg.stBody = body;
        byte[] buf = new byte[200000];
        int len = 0;
        Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, pkg.pack(ref buf, buf.Length, ref len, CSSvrPkg.CURRVERSION));
        ApolloLoopback.ToClient.Enqueue(buf[..len]);
    }

    // A reply body with the member of that command selected.
    public static CSSvrPkgBody Body(CS_CMD_TYPE cmd)
    {
        CSSvrPkgBody body = new CSSvrPkgBody();
        body.construct((long)cmd);
        return body;
    }

    // The next request the client wrote.
    public static CSCltPkg Sent()
    {
        byte[] data = ApolloLoopback.Sent.Dequeue();
        CSCltPkg pkg = new CSCltPkg();
        TdrReadBuf rb = new TdrReadBuf(ref data, data.Length);
        Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, pkg.unpack(ref rb, CSCltPkg.CURRVERSION));
        return pkg;
    }
}
