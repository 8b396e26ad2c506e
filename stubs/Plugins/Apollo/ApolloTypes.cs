// Stand-in for the Apollo SDK: its result codes, option enums and the account record.
using System.Collections.Generic;

namespace Apollo
{
    public enum ApolloResult
    {
        Success = 0,
        SUCCESS = Success,
        NeedLogin,
        Empty,
        UserCancel,
        TokenInvalid,
        NoConnection,
        ConnectFailed,
        Timeout,
        StayInQueue,
        SvrIsFull,
        GcpError,
        PeerStopSession,
        NetworkException
    }

    /// <summary>Other names the callers give the success code.</summary>
    public static class ApolloCallResult
    {
        public const ApolloResult RET_OK = ApolloResult.Success;
    }

    public static class ApolloErrorCode
    {
        public const ApolloResult Success = ApolloResult.Success;
    }

    public enum ApolloPlatform
    {
        None = 0,
        Weixin = 1,
        QQ = 2,
        Guest = 5
    }

    public enum ApolloTokenType
    {
        QQAccess = 1,
        QQPay = 2,
        WXAccess = 3,
        GuestAccess = 4
    }

    public enum ApolloEncryptMethod
    {
        None,
        Aes
    }

    public enum ApolloKeyMaking
    {
        None,
        RawDH
    }

    public enum ApolloLogPriority
    {
        None
    }

    public enum ApolloServiceType
    {
        SERVICE_PAY
    }

    public enum NetworkState
    {
        NotReachable,
        ReachableViaWiFi
    }

    public delegate void ApolloLogHandler(ApolloLogPriority priority, string message);

    public class ApolloToken
    {
        public ApolloTokenType Type;
        public string Value;
    }

    public class ApolloAccountInfo
    {
        public ApolloPlatform Platform;
        public string OpenId;
        public string Pf;
        public string PfKey;
        public List<ApolloToken> TokenList = new List<ApolloToken>();

        /// <summary>The token of that type, or null.</summary>
        public ApolloToken GetToken(ApolloTokenType type)
        {
            foreach (ApolloToken token in TokenList)
            {
                if (token.Type == type)
                {
                    return token;
                }
            }
            return null;
        }
    }

    /// <summary>App settings handed to <see cref="IApollo.Initialize"/>; the stand-in only keeps them.</summary>
    public class ApolloInfo
    {
        public string QQAppId;
        public string WXAppId;
        public int MaxMessageBufferSize;
        public string OfferId;

        public ApolloInfo(string qqAppId, string wxAppId, int maxMessageBufferSize, string offerId)
        {
            QQAppId = qqAppId;
            WXAppId = wxAppId;
            MaxMessageBufferSize = maxMessageBufferSize;
            OfferId = offerId;
        }
    }

    public static class ADebug
    {
        public static void Log(string message)
        {
            UnityEngine.Debug.Log(message);
        }
    }
}
