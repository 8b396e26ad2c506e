// Stand-in for the Apollo SDK's server directory (TDir): lists the servers of the settings file Resources/Apollo/tdir.txt.
using System.Collections.Generic;
using UnityEngine;

namespace Apollo
{
    public enum TdirResult
    {
        RecvDone,
        AllIpConnectFail
    }

    public enum SvrFlag
    {
        New = 1,
        Recommend = 2
    }

    public class TdirStaticInfo
    {
        public string appAttr;
    }

    public class TdirDynamicInfo
    {
        public string connectUrl;
    }

    public class TdirTreeNode
    {
        public int nodeID;
        public int parentID;
        public string name;
        public int status;
        public int svrFlag;
        public TdirStaticInfo staticInfo = new TdirStaticInfo();
        public TdirDynamicInfo dynamicInfo = new TdirDynamicInfo();
    }

    public interface IApolloTdir
    {
        void EnableLog();

        TdirResult Query(int appID, string[] ipList, int[] portList, string lastSuccessIP, int lastSuccessPort, string openID);

        TdirResult Recv(int timeout);

        TdirResult Status();

        TdirResult GetTreeNodes(ref List<TdirTreeNode> nodeList);
    }

    /// <summary>
    /// The directory servers named in the query are not asked: Query reads the text asset
    /// "Apollo/tdir" (Resources/Apollo/tdir.txt), one node a line:
    /// nodeID|parentID|name|status|svrFlag|connectUrl|appAttr, '#' starting a comment line. The
    /// shipped file lists a group node and two servers at tcp://127.0.0.1. When it cannot be read the
    /// query ends in AllIpConnectFail.
    /// </summary>
    public class ApolloTdir : IApolloTdir
    {
        public const string SettingsAsset = "Apollo/tdir";

        private TdirResult status = TdirResult.AllIpConnectFail;
        private readonly List<TdirTreeNode> nodes = new List<TdirTreeNode>();

        public void EnableLog() { }

        public TdirResult Query(int appID, string[] ipList, int[] portList, string lastSuccessIP, int lastSuccessPort, string openID)
        {
            nodes.Clear();
            TextAsset asset = Resources.Load(SettingsAsset) as TextAsset;
            if (asset == null)
            {
                status = TdirResult.AllIpConnectFail;
                return status;
            }
            foreach (string raw in asset.text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] f = line.Split('|');
                nodes.Add(new TdirTreeNode
                {
                    nodeID = int.Parse(f[0]),
                    parentID = int.Parse(f[1]),
                    name = f[2],
                    status = int.Parse(f[3]),
                    svrFlag = int.Parse(f[4]),
                    dynamicInfo = new TdirDynamicInfo { connectUrl = f[5] },
                    staticInfo = new TdirStaticInfo { appAttr = f.Length > 6 ? f[6] : string.Empty }
                });
            }
            status = TdirResult.RecvDone;
            return status;
        }

        public TdirResult Recv(int timeout) => status;

        public TdirResult Status() => status;

        public TdirResult GetTreeNodes(ref List<TdirTreeNode> nodeList)
        {
            nodeList = new List<TdirTreeNode>(nodes);
            return status;
        }
    }
}
