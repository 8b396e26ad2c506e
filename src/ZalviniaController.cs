/*
 * Keeps one persistent instance that starts the client SDK, tells it when the app goes to
 * background or foreground, and feeds it server packets arriving as ON_NETWORK_PLAYER_ZALVINIA
 * events. Awake picks the surviving instance, and only that one completes Start, which also gets
 * the network system. About every ten seconds Update polls the SDK for report data and sends it to
 * the server.
 */
using UnityEngine;
using System.Runtime.InteropServices;

using System;
using cs;

public class ZalviniaController : MonoBehaviour
{
    // game id assigned by the security service
    const uint ZALVINIA_GAME_ID = 0u;

    static public bool m_IsLoaded = false;

    static public ZalviniaController instance = null;

    int lastTick = 0;

    INetworkSystem networkSys = null;

    void Start()
    {
        if (instance != this)
        {
            return;
        }
        ZalviniaSdk.ZalviniaSdkInit(ZALVINIA_GAME_ID);
        networkSys = CGameRoot.GetGameSystem<NetworkSystem>();
        EventDispatcher ed = CGameRoot.GetGameSystem<EventDispatcher>();
        ed.RegistEventListener((int)GameEvent.ON_NETWORK_PLAYER_ZALVINIA, OnRecvDataWhichNeedToSendToClientSdk);
    }

    void Awake()
    {
        // Only the first instance is kept across scene loads. Later instances remove themselves
        // and skip the SDK setup in Start.
        if (!m_IsLoaded)
        {
            m_IsLoaded = true;
            instance = this;
            DontDestroyOnLoad(instance);
        }
        else if (instance != this)
        {
            Destroy(this);
        }
    }

    public void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            ZalviniaSdk.ZalviniaSdkSetGameStatus(ZalviniaSdk.EGAMESTATUS.GAME_STATUS_BACKEND);
        }
        else
        {
            ZalviniaSdk.ZalviniaSdkSetGameStatus(ZalviniaSdk.EGAMESTATUS.GAME_STATUS_FRONTEND);
        }
    }

    /// <summary>
    /// Passes the packet's data and length to the SDK; any other event value is ignored, and
    /// EVENT_END is returned either way.
    /// </summary>
    private HandleEventReturns OnRecvDataWhichNeedToSendToClientSdk(EventBase eventBase)
    {
        CSSvrPkgBody tZalviniaDataSvr = eventBase.eventValue as CSSvrPkgBody;
        if (tZalviniaDataSvr != null)
        {
            CSZalviniaS pdata = tZalviniaDataSvr.stZalvinia;
            ZalviniaSdk.ZalviniaSdkRcvAntiData(pdata.szData, pdata.wLen);
            Debug.Log("Receive Data From Svr");
        }
        return HandleEventReturns.EVENT_END;
    }

    private bool DoSendDataToSvr(byte[] data, int length)
    {
        return true;
    }

    private void SendZalviniaDataToSvr()
    {
        // The block holds a 16-bit length at offset 0 and a data pointer at offset 2, 8 bytes wide
        // on 64-bit and 4 on 32-bit; if neither check holds, the pointer stays zero and nothing is
        // sent.
        IntPtr addrData = ZalviniaSdk.zalvinia_get_report_data();

        if (addrData != IntPtr.Zero)
        {
            Debug.Log("addrData Get!!!");

            try
            {
                ZalviniaSdk.AntiDataInfo _tDataInfo = new ZalviniaSdk.AntiDataInfo();
                if (ZalviniaSdk.Is64bit())
                {

                    short _nTmpData = System.Runtime.InteropServices.Marshal.ReadInt16(addrData, 0);
                    Int64 _nAddrData = System.Runtime.InteropServices.Marshal.ReadInt64(addrData, 2);
                    _tDataInfo.anti_data_len = (ushort)_nTmpData;
                    _tDataInfo.anti_data = new IntPtr(_nAddrData);
                }
                else if (ZalviniaSdk.Is32bit())
                {
                    Int16 _nTmpData = System.Runtime.InteropServices.Marshal.ReadInt16(addrData, 0);
                    Int64 _nAddrData = System.Runtime.InteropServices.Marshal.ReadInt32(addrData, 2);
                    _tDataInfo.anti_data_len = (UInt16)_nTmpData;
                    _tDataInfo.anti_data = new IntPtr(_nAddrData);
                }


                if (_tDataInfo.anti_data == IntPtr.Zero)
                {
                    Debug.Log("OnZalviniaCollected aniti data is null");
                    return;
                }
                CSCltPkgBody body = new CSCltPkgBody();
                body.construct((long)GameEvent.ON_NETWORK_PLAYER_ZALVINIA);
                body.stZalvinia.wLen = (UInt16)_tDataInfo.anti_data_len;

				// Marshal.Copy throws if the length exceeds szData; the catch below logs it.
				Marshal.Copy(_tDataInfo.anti_data, body.stZalvinia.szData, 0, (int)_tDataInfo.anti_data_len);

                networkSys.SendMsg(body, cs.CS_CMD_TYPE.CS_CMD_ZALVINIA);

                ZalviniaSdk.zalvinia_del_report_data(addrData);

            }
            catch (Exception ex)
            {
                Debug.Log("send zalvinia ex = " + ex.ToString());
            }
        }
    }

    void Update()
    {
        // TickCount is in milliseconds, so 10000 means 10 s; int subtraction wraps, so the gap
        // stays right when TickCount wraps around.
        int curTick = System.Environment.TickCount;
        if ((curTick - lastTick) >= 10000)
        {
            SendZalviniaDataToSvr();
            lastTick = curTick;
        }
    }
}
