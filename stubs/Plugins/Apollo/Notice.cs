// Stand-in for the Apollo SDK's notice service: there are no notices.
using System.Collections.Generic;

namespace Apollo
{
    public enum APOLLO_NOTICETYPE
    {
        APO_NOTICETYPE_ALERT
    }

    public class ApolloNoticeData
    {
        public int ContentType;
        public string MsgContent;
    }

    public class ApolloNoticeInfo
    {
        public List<ApolloNoticeData> DataList = new List<ApolloNoticeData>();
    }

    public sealed class Notice
    {
        public static Notice Instance { get; } = new Notice();

        /// <summary>Leaves the info's list empty.</summary>
        public void GetNoticeData(APOLLO_NOTICETYPE type, string scene, ref ApolloNoticeInfo info)
        {
            if (info == null)
            {
                info = new ApolloNoticeInfo();
            }
            info.DataList.Clear();
        }
    }
}
