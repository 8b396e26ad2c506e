/*
 * Checks that the generated wire code round-trips a login client packet in network order. It also
 * checks that pack, unpack and load return the expected error codes for an overlong string, an
 * oversized count, a short buffer and a cut packet, and that load reads a table image in host
 * order. Helpers turn strings into NUL-terminated byte arrays and back, and build the login packet
 * both tests start from.
 */
using System;
using System.Text;
using conf;
using cs;
using tsf4g_tdr_csharp;
using Xunit;

public class ProtocolTests
{
    /// <summary>
    /// Returns the UTF-8 bytes followed by one zero byte, because the new array starts zero-filled
    /// and only text.Length bytes are copied into it; "wifi" gives 5 bytes.
    /// </summary>
    private static byte[] Utf8(string s)
    {
        byte[] text = Encoding.UTF8.GetBytes(s);
        byte[] bytes = new byte[text.Length + 1];
        Array.Copy(text, bytes, text.Length);
        return bytes;
    }

    /// <summary>
    /// Decodes only the bytes before the length cstrlen reports, so the terminating zero and
    /// anything after it are left out.
    /// </summary>
    private static string Str(byte[] s) => Encoding.UTF8.GetString(s, 0, TdrTypeUtil.cstrlen(s));

    // The login request as NetworkSystem.SendLoginMsg builds it and SendMsg packs it.
    private static CSCltPkg LoginPkg()
    {
        CSCltPkgBody stBody = new CSCltPkgBody();
        // The body is constructed with the login command as its selector before any login field is
        // set.
        stBody.construct((long)CS_CMD_TYPE.CS_CMD_LOGIN);
        stBody.stLogin.stTerminalInfo.szClientVersion = Utf8("0.0.0.1");
        stBody.stLogin.stTerminalInfo.szSystemSoftware = Utf8("unknown");
        stBody.stLogin.stTerminalInfo.szNetwork = Utf8("wifi");
        stBody.stLogin.stPayInfo.szOpenKey = Utf8("open-key");
        // The expected server packet version travels inside the login body and is checked again
        // after unpack.
        stBody.stLogin.dwSvrPkgVersion = CSSvrPkg.CURRVERSION;
        CSCltPkg pkg = new CSCltPkg();
        pkg.stHead.nCmd = (short)CS_CMD_TYPE.CS_CMD_LOGIN;
        pkg.stHead.dwVersion = CSCltPkg.CURRVERSION;
        pkg.stBody = stBody;
        return pkg;
    }

    [Fact]
    public void LoginRequestPacksAndUnpacksToTheSameValues()
    {
        byte[] sendBuff = new byte[12800];
        int len = 0;
        // pack sets len to the number of bytes written; the header check and the trimmed copy
        // below both depend on it.
        Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, LoginPkg().pack(ref sendBuff, sendBuff.Length, ref len, CSCltPkg.CURRVERSION));

        // Network order: nHeadLen 18, then the measured packet length, then dwVersion and nCmd.
        Assert.Equal(new byte[] { 0, 18, (byte)(len >> 8), (byte)len, 0, 0, 0, (byte)CSCltPkg.CURRVERSION, 0, 1 }, sendBuff[..10]);

        // Trimming to len lets the test check that unpack consumes exactly the packed bytes and
        // that the head's total length equals them.
        byte[] wire = sendBuff[..len];
        CSCltPkg got = new CSCltPkg();
        TdrReadBuf rb = new TdrReadBuf(ref wire, wire.Length);
        Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, got.unpack(ref rb, CSCltPkg.CURRVERSION));
        Assert.Equal(len, rb.getUsedSize());
        Assert.Equal((short)CS_CMD_TYPE.CS_CMD_LOGIN, got.stHead.nCmd);
        Assert.Equal(len, got.stHead.nTotalPkgLen);
        CSLoginC login = got.stBody.stLogin;
        Assert.Equal("", Str(login.szOpenID));
        Assert.Equal("0.0.0.1", Str(login.stTerminalInfo.szClientVersion));
        Assert.Equal("unknown", Str(login.stTerminalInfo.szSystemSoftware));
        Assert.Equal("wifi", Str(login.stTerminalInfo.szNetwork));
        Assert.Equal("open-key", Str(login.stPayInfo.szOpenKey));
        Assert.Equal(CSSvrPkg.CURRVERSION, login.dwSvrPkgVersion);
    }

    [Fact]
    public void WireRulesRefuseBadDataAndLoadReadsHostOrder()
    {
        // A string at its limit (no room for the NUL) is refused on pack.
        CSCltPkg tooLong = LoginPkg();
        tooLong.stBody.stLogin.szOpenID = Encoding.ASCII.GetBytes(new string('x', 64));
        byte[] buf = new byte[12800];
        int used = 0;
        Assert.Equal(TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG, tooLong.pack(ref buf, buf.Length, ref used, 0));

        // A refer count past the array's maximum is refused.
        Bag bag = new Bag();
        bag.wItemNum = 301;
        Assert.Equal(TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT, bag.pack(ref buf, buf.Length, ref used, 0));

        // A buffer too small to write into, and a packet cut short, are refused.
        byte[] small = new byte[40];
        Assert.Equal(TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE, LoginPkg().pack(ref small, small.Length, ref used, 0));
        Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, LoginPkg().pack(ref buf, buf.Length, ref used, 0));
        // The length passed is five bytes short of the packet just packed; used is read for that
        // length and also passed by ref.
        Assert.Equal(TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ, new CSCltPkg().unpack(ref buf, used - 5, ref used, 0));

        // A table image: an int32 count, then every slot, all in host order.
        ResLevelUpTab tab = new ResLevelUpTab();
        // Each slot takes 10 bytes, so slot 1 starts at 4 + 10 = 14, with iLevel at 14, iXP at 18
        // and nTiliReward at 22.
        byte[] image = new byte[4 + tab.astData.Length * 10];
        // BitConverter writes in the machine's byte order, which load reads, unlike the network
        // order pack writes.
        BitConverter.GetBytes(2).CopyTo(image, 0);
        BitConverter.GetBytes(7).CopyTo(image, 4 + 10);      // astData[1].iLevel
        BitConverter.GetBytes(65000).CopyTo(image, 4 + 14);  // astData[1].iXP
        BitConverter.GetBytes((short)-3).CopyTo(image, 4 + 18);
        Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, tab.load(ref image, image.Length, ref used, 0));
        // load consumes the count and every slot, even though iTotal is only 2.
        Assert.Equal(image.Length, used);
        Assert.Equal(2, tab.iTotal);
        Assert.Equal(7, tab.astData[1].iLevel);
        Assert.Equal(65000, tab.astData[1].iXP);
        Assert.Equal(-3, tab.astData[1].nTiliReward);
    }
}
