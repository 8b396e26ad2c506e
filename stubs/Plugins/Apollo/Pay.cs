// Stand-in for the Apollo SDK's pay service: every payment answers unpaid unless a test sets another answer.
namespace Apollo
{
    public enum APO_PAY_STATUS
    {
        APO_PAYSTATE_PAYSUCC = 0,
        APO_PAYSTATE_PAYFAIL = 1
    }

    public class RegisterInfo
    {
        public string offerId;
        public string propUnit;
        public int enableLog;
        public string environment;
    }

    public class PayInfo
    {
        public string offerId;
        public int coinIcon;
        public string zoneId;
        public int valueChangeable;
        public string saveValue;
    }

    public class ApolloPayResponseInfo : ApolloBufferBase
    {
        public APO_PAY_STATUS status;
        public int rstCode;

        public override void WriteTo(ApolloBufferWriter writer)
        {
            writer.Write((int)status);
            writer.Write(rstCode);
        }

        public override void ReadFrom(ApolloBufferReader reader)
        {
            int s = 0;
            reader.Read(ref s);
            status = (APO_PAY_STATUS)s;
            reader.Read(ref rstCode);
        }
    }

    public delegate void OnApolloPayEvent(ApolloBufferBase info);

    public interface IApolloPayService : IApolloServiceBase
    {
        event OnApolloPayEvent PayEvent;

        bool Initialize(RegisterInfo registerInfo);

        bool Pay(PayInfo payInfo);
    }

    /// <summary>
    /// Pay raises PayEvent at once with <see cref="Answer"/>, which is APO_PAYSTATE_PAYFAIL (unpaid);
    /// only a test's own call may set another answer.
    /// </summary>
    public sealed class ApolloPayService : IApolloPayService
    {
        public static ApolloPayService Instance { get; } = new ApolloPayService();

        public static APO_PAY_STATUS Answer = APO_PAY_STATUS.APO_PAYSTATE_PAYFAIL;

        public event OnApolloPayEvent PayEvent;

        public bool Initialize(RegisterInfo registerInfo) => true;

        public bool Pay(PayInfo payInfo)
        {
            PayEvent?.Invoke(new ApolloPayResponseInfo { status = Answer, rstCode = Answer == APO_PAY_STATUS.APO_PAYSTATE_PAYSUCC ? 0 : -1 });
            return true;
        }
    }
}
