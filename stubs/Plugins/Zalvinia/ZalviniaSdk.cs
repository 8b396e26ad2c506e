// Stand-in for the Zalvinia anti-cheat SDK: it finds nothing, so there is never report data to send.
using System;

public static class ZalviniaSdk
{
    public enum EENTRYID
    {
        ENTRY_ID_QZONE = 1,
        ENTRY_ID_MM = 2
    }

    public enum EGAMESTATUS
    {
        GAME_STATUS_FRONTEND = 1,
        GAME_STATUS_BACKEND = 2
    }

    public struct AntiDataInfo
    {
        public ushort anti_data_len;
        public IntPtr anti_data;
    }

    public static void ZalviniaSdkInit(uint gameId) { }

    public static void ZalviniaSdkSetGameStatus(EGAMESTATUS status) { }

    public static void ZalviniaSdkSetUserInfoEx(EENTRYID entryId, string openId, string appId, uint worldId, string roleId) { }

    /// <summary>The server's anti-cheat data last handed to the SDK (not an SDK name): what a test reads.</summary>
    public static byte[] Received;

    public static void ZalviniaSdkRcvAntiData(byte[] data, ushort length) => Received = data[..length];

    /// <summary>No report: IntPtr.Zero.</summary>
    public static IntPtr zalvinia_get_report_data() => IntPtr.Zero;

    public static void zalvinia_del_report_data(IntPtr info) { }

    public static bool Is64bit() => IntPtr.Size == 8;

    public static bool Is32bit() => IntPtr.Size == 4;
}

/// <summary>An int the anti-cheat SDK would keep protected in memory; here a plain int.</summary>
public struct ZalviniaSdtInt
{
    private int value;

    public static implicit operator ZalviniaSdtInt(int value) => new ZalviniaSdtInt { value = value };

    public static implicit operator int(ZalviniaSdtInt protectedInt) => protectedInt.value;
}
