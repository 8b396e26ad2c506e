/*
 * Declares the numeric service ids and the account initialisation payload. AccountInitInfo carries
 * a single permission mask, which it serialises by writing it to and reading it back from the
 * buffer classes.
 */
namespace Apollo.Plugins.Msdk
{
    // -------------------------------------------------------------------------
    /// <summary>
    ///  服务ID
    /// </summary>
    // -------------------------------------------------------------------------
    public class ApolloServiceType
    {
        /// <summary>
        /// The ids run from 0 to 8, one per service.
        /// </summary>
        public const int Account = 0;
        public const int Sns = 1;
        public const int Pay = 2;
        public const int Report = 3;
        public const int Zalvinia = 4;
        public const int Notice = 5;
        public const int Lbs = 6;
        public const int QuickLogin = 7;
        public const int Common = 8;
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// 账户初始化信息
    /// </summary>
    // -------------------------------------------------------------------------
    public class AccountInitInfo : ApolloBufferBase
    {
        public uint Permission;

        public AccountInitInfo(uint permission)
        {
            Permission = permission;
        }
        /// <summary>
        /// WriteTo and ReadFrom handle the same single field, so the read side fills Permission
        /// from whatever one value the writer emitted.
        /// </summary>
        public override void WriteTo(ApolloBufferWriter writer)
        {
            writer.Write(Permission);
        }

        public override void ReadFrom(ApolloBufferReader reader)
        {
            reader.Read(ref Permission);
        }
    }

}
