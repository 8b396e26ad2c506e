// Stand-in for the Apollo SDK's entry point (IApollo): services and connectors, all local.
using System.Collections.Generic;

namespace Apollo
{
    public interface IApolloServiceBase { }

    public abstract class IApollo
    {
        public static IApollo Instance { get; } = new LocalApollo();

        public abstract void SetApolloLogger(ApolloLogPriority priority, ApolloLogHandler handler);

        public abstract ApolloResult Initialize(ApolloInfo info);

        public abstract IApolloAccountService GetAccountService();

        /// <summary>The pay service for SERVICE_PAY.</summary>
        public abstract IApolloServiceBase GetService(ApolloServiceType type);

        /// <summary>A loopback connector (see <see cref="ApolloLoopback"/>); url and permission are kept only.</summary>
        public abstract IApolloConnector CreateApolloConnection(ApolloPlatform platform, uint permission, string url);

        public abstract void DestroyApolloConnector(IApolloConnector connector);

        private sealed class LocalApollo : IApollo
        {
            public ApolloInfo Info;
            private ApolloLogHandler logger;

            public override void SetApolloLogger(ApolloLogPriority priority, ApolloLogHandler handler)
            {
                logger = handler;
            }

            public override ApolloResult Initialize(ApolloInfo info)
            {
                Info = info;
                return ApolloResult.Success;
            }

            public override IApolloAccountService GetAccountService() => ApolloAccountService.Instance;

            public override IApolloServiceBase GetService(ApolloServiceType type) =>
                type == ApolloServiceType.SERVICE_PAY ? ApolloPayService.Instance : null;

            public override IApolloConnector CreateApolloConnection(ApolloPlatform platform, uint permission, string url)
            {
                return new ApolloLoopbackConnector(url);
            }

            public override void DestroyApolloConnector(IApolloConnector connector)
            {
                if (connector != null && connector.Connected)
                {
                    connector.Disconnect();
                }
            }
        }
    }

    public delegate void AccountLoginHandle(ApolloResult result, ApolloAccountInfo loginInfo);

    public interface IApolloAccountService : IApolloServiceBase
    {
        event AccountLoginHandle LoginEvent;

        void Login(ApolloPlatform platform);

        void Logout();

        ApolloResult GetRecord(ref ApolloAccountInfo accountInfo);

        void RefreshAccessToken();

        bool IsPlatformInstalled(ApolloPlatform platform);
    }

    /// <summary>
    /// Sign-in. Login succeeds at once (LoginEvent with Success) for any platform with an account
    /// whose ids come from environment variables, with these defaults:
    /// APOLLO_OPENID ("local-player"), APOLLO_ACCESS_TOKEN ("local-access-token"),
    /// APOLLO_PAY_TOKEN ("local-pay-token"), APOLLO_PF ("local"), APOLLO_PFKEY ("local-pfkey").
    /// The record is kept until Logout; before a login GetRecord answers NeedLogin.
    /// </summary>
    public sealed class ApolloAccountService : IApolloAccountService
    {
        public static ApolloAccountService Instance { get; } = new ApolloAccountService();

        private ApolloAccountInfo record;

        public event AccountLoginHandle LoginEvent;

        public void Login(ApolloPlatform platform)
        {
            string access = Setting("APOLLO_ACCESS_TOKEN", "local-access-token");
            record = new ApolloAccountInfo
            {
                Platform = platform,
                OpenId = Setting("APOLLO_OPENID", "local-player"),
                Pf = Setting("APOLLO_PF", "local"),
                PfKey = Setting("APOLLO_PFKEY", "local-pfkey"),
                TokenList = new List<ApolloToken>
                {
                    new ApolloToken { Type = ApolloTokenType.QQAccess, Value = access },
                    new ApolloToken { Type = ApolloTokenType.WXAccess, Value = access },
                    new ApolloToken { Type = ApolloTokenType.GuestAccess, Value = access },
                    new ApolloToken { Type = ApolloTokenType.QQPay, Value = Setting("APOLLO_PAY_TOKEN", "local-pay-token") }
                }
            };
            LoginEvent?.Invoke(ApolloResult.Success, record);
        }

        public void Logout()
        {
            record = null;
        }

        public ApolloResult GetRecord(ref ApolloAccountInfo accountInfo)
        {
            if (record == null)
            {
                return ApolloResult.NeedLogin;
            }
            accountInfo = record;
            return ApolloResult.Success;
        }

        public void RefreshAccessToken() { }

        public bool IsPlatformInstalled(ApolloPlatform platform) => true;

        private static string Setting(string name, string fallback)
        {
            string value = System.Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }

    public delegate void NetworkStateChangedNotify(NetworkState state);

    /// <summary>
    /// As on a device, each new subscriber of NetworkChangedEvent is told the current state: not
    /// reachable when Application.internetReachability says so, reachable otherwise.
    /// </summary>
    public sealed class ApolloNetworkService
    {
        public static ApolloNetworkService Intance { get; } = new ApolloNetworkService();

        public event NetworkStateChangedNotify NetworkChangedEvent
        {
            add
            {
                value?.Invoke(UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable
                    ? NetworkState.NotReachable : NetworkState.ReachableViaWiFi);
            }
            remove { }
        }
    }
}
