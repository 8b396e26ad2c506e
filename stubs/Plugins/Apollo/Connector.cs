// Stand-in for the Apollo SDK's TSF4G connector: a loopback whose traffic a test or the host reads and feeds.
using System;
using System.Collections.Generic;

namespace Apollo
{
    public delegate void ConnectEventHandler(ApolloResult result, ApolloLoginInfo loginInfo);

    public delegate void DisconnectEventHandler(ApolloResult result);

    public delegate void ErrorEventHandler(ApolloResult result);

    public interface IApolloConnector
    {
        event ConnectEventHandler ConnectEvent;
        event DisconnectEventHandler DisconnectEvent;
        event ErrorEventHandler ErrorEvent;

        bool Connected { get; }

        ApolloResult SetSecurityInfo(ApolloEncryptMethod encryptMethod, ApolloKeyMaking keyMaking, string dhp);

        ApolloResult Connect();

        ApolloResult Disconnect();

        ApolloResult WriteData(byte[] data, int len);

        ApolloResult ReadData(out byte[] data);
    }

    public class ApolloWaitingInfo
    {
        public uint Pos;
        public uint QueueLen;
        public uint EstimateTime;
    }

    public class ApolloLoginInfo
    {
        public ApolloAccountInfo AccountInfo;
        public ApolloWaitingInfo WaitingInfo = new ApolloWaitingInfo();
    }

    /// <summary>
    /// The loopback's two queues. The game server is not rebuilt: a test or the host plays its part
    /// by reading <see cref="Sent"/> (each package the client wrote, as written) and queueing the
    /// packed bytes of a cs.CSSvrPkg in <see cref="ToClient"/>, which ReadData hands out in order.
    /// </summary>
    public static class ApolloLoopback
    {
        public static readonly Queue<byte[]> Sent = new Queue<byte[]>();
        public static readonly Queue<byte[]> ToClient = new Queue<byte[]>();

        /// <summary>The url of the last connector made.</summary>
        public static string LastUrl;

        internal static ApolloLoopbackConnector Last;

        public static void Clear()
        {
            Sent.Clear();
            ToClient.Clear();
        }

        /// <summary>The connection drops: the last connector made, if connected, stops being so and
        /// reports NetworkException on its ErrorEvent.</summary>
        public static void Drop()
        {
            if (Last != null && Last.Connected)
            {
                Last.Lose();
            }
        }
    }

    /// <summary>Connect succeeds at once and raises ConnectEvent(Success) with the signed-in account.</summary>
    internal sealed class ApolloLoopbackConnector : IApolloConnector
    {
        public ApolloLoopbackConnector(string url)
        {
            ApolloLoopback.LastUrl = url;
            ApolloLoopback.Last = this;
        }

        public event ConnectEventHandler ConnectEvent;
        public event DisconnectEventHandler DisconnectEvent;
        public event ErrorEventHandler ErrorEvent;

        public bool Connected { get; private set; }

        public ApolloResult SetSecurityInfo(ApolloEncryptMethod encryptMethod, ApolloKeyMaking keyMaking, string dhp) => ApolloResult.Success;

        public ApolloResult Connect()
        {
            Connected = true;
            ApolloAccountInfo account = new ApolloAccountInfo();
            ApolloAccountService.Instance.GetRecord(ref account);
            ConnectEvent?.Invoke(ApolloResult.Success, new ApolloLoginInfo { AccountInfo = account });
            return ApolloResult.Success;
        }

        public ApolloResult Disconnect()
        {
            if (!Connected)
            {
                return ApolloResult.NoConnection;
            }
            Connected = false;
            DisconnectEvent?.Invoke(ApolloResult.Success);
            return ApolloResult.Success;
        }

        internal void Lose()
        {
            Connected = false;
            ErrorEvent?.Invoke(ApolloResult.NetworkException);
        }

        public ApolloResult WriteData(byte[] data, int len)
        {
            if (!Connected)
            {
                return ApolloResult.NoConnection;
            }
            byte[] copy = new byte[len];
            Array.Copy(data, copy, len);
            ApolloLoopback.Sent.Enqueue(copy);
            return ApolloResult.Success;
        }

        public ApolloResult ReadData(out byte[] data)
        {
            if (Connected && ApolloLoopback.ToClient.Count > 0)
            {
                data = ApolloLoopback.ToClient.Dequeue();
                return ApolloResult.Success;
            }
            data = null;
            return Connected ? ApolloResult.Empty : ApolloResult.NoConnection;
        }
    }
}
