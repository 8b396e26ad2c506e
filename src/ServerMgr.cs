/*
 * Builds the server-selection data from the directory node list. InitSvrListData rebuilds the full
 * server list first, because the groups, the player's own servers and the recommended servers are
 * all derived from m_SvrList. Servers whose attribute string gives a version range that excludes
 * the client are dropped. The ids of servers the player has logged into are stored in
 * Configuration as one '&'-joined string. UpdateMySvrList reads that string back, and
 * SaveLoginServers appends to it. The live component is reachable through the static Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using Apollo;

public class CSvrGroup
{
    public int id;
    public string name;
}

public class CSvrItem
{
    public int id;
    public string name;
    public int status;
    public int svrFlag;

    public bool releaseEnv;
}

public class CServerMgr : MonoBehaviour
{
    /// <summary>
    /// Group i covers servers (i-1)*10+1 through i*10 in list order.
    /// </summary>
    public const int SVR_NUM_PER_GROUP = 10;

    public const string LAST_LOGIN_SVRID = "LastLoginSvrID";
    public const string ROLE_SVRID_ARRAY = "RoleSvrIDArray";

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null while no component is alive.
    /// </summary>
    public static CServerMgr Instance; //必须有

    public List<CSvrItem> m_SvrList = new List<CSvrItem>();
    public List<CSvrGroup> m_SvrGroupList = new List<CSvrGroup>();
    public List<CSvrItem> m_MySvrList = new List<CSvrItem>();
    private int m_CurSelectSvrId;
    private int m_MaxSvrGroupId;
    public List<CSvrItem> m_RecommendSvrList = new List<CSvrItem>();

    public int MaxSvrGroupId
    {
        get { return this.m_MaxSvrGroupId; }
    }

    public int CurSelectSvrId
    {
        get { return m_CurSelectSvrId; }
        set { m_CurSelectSvrId = value; }
    }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// The order matters: each later step reads the m_SvrList rebuilt by UpdateServerList.
    /// </summary>
    public void InitSvrListData()
    {
        UpdateServerList();
        UpdateServerGroupList();
        UpdateMySvrList();
        UpdateRecommendSvrList();
    }

    public CSvrItem GetSvrItemById(int id)
    {
        for (int i = 0; i < m_SvrList.Count; i++)
        {
            if (m_SvrList[i].id == id)
            {
                return m_SvrList[i];
            }
        }
        return null;
    }

    private void UpdateServerList()
    {
        m_SvrList.Clear();

        List<TdirTreeNode> list = TDirBase.GetTDirNodeList();
        if (list != null && list.Count > 0)
        {
            int cnt = list.Count;
            for (int i = 0; i < cnt; i++)
            {
                TdirTreeNode item = list[i];

                // Nodes with a zero node id or zero parent id are not treated as servers.
                if (item.nodeID == 0 || item.parentID == 0)
                {
                    continue;
                }

                //过滤不符合自己版本的servers
                if (!InServerAllowVersion(item.staticInfo.appAttr))
                {
                    continue;
                }

                CSvrItem svr = new CSvrItem();
                svr.id = item.nodeID;
                svr.name = item.name;
                svr.status = item.status;
                svr.svrFlag = item.svrFlag;

                // A server counts as release unless its attribute string contains the substring
                // "test".
                svr.releaseEnv = string.IsNullOrEmpty(item.staticInfo.appAttr) || item.staticInfo.appAttr.IndexOf("test") == -1;

                m_SvrList.Add(svr);
            }
        }
    }

    /// <summary>
    /// Both bounds are inclusive. A missing MinVersion or MaxVersion falls back to these extreme
    /// versions.
    /// </summary>
    bool InServerAllowVersion(string appAttr)
    {
        Dictionary<string, string> dict = parseServerAppAttr(appAttr);
        string minVer = dict.ContainsKey("MinVersion") ? dict["MinVersion"] : "0.0.0.0";
        string maxVer = dict.ContainsKey("MaxVersion") ? dict["MaxVersion"] : "255.255.255.255";
        return Common.VersionCompare(LoginScript.m_ClientVersion, minVer) >= 0
            && Common.VersionCompare(LoginScript.m_ClientVersion, maxVer) <= 0;
    }

    Dictionary<string, string> parseServerAppAttr(string appAttr)
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        if (string.IsNullOrEmpty(appAttr))
        {
            return dict;
        }

        string[] array = appAttr.Split(';');
        foreach (string item in array)
        {
            string[] val = item.Split(':');
            if (val.Length != 2)
            {
                continue;
            }
            if (string.IsNullOrEmpty(val[0]))
            {
                continue;
            }
            dict.Add(val[0], val[1]);
        }
        return dict;
    }

    /// <summary>
    /// Searches the raw node list rather than the filtered m_SvrList, so any node id can resolve.
    /// Returns null when no node matches.
    /// </summary>
    public string GetConnectUrlById(int id)
    {
        List<TdirTreeNode> list = TDirBase.GetTDirNodeList();
        if (list != null && list.Count > 0)
        {
            int cnt = list.Count;
            for (int i = 0; i < cnt; i++)
            {
                if (list[i].nodeID == id)
                {
                    TdirTreeNode item = list[i];
                    return item.dynamicInfo.connectUrl;
                }
            }
        }
        return null;
    }

    void UpdateServerGroupList()
    {
        m_SvrGroupList.Clear();

        if (m_SvrList.Count <= 0)
        {
            return;
        }

        // Rounds up. For example, 25 servers give (24 / 10) + 1 = 3 groups.
        m_MaxSvrGroupId = ((m_SvrList.Count - 1) / SVR_NUM_PER_GROUP) + 1;
        // Groups are added from the highest id down, so the list is in descending order. For
        // example, with QQ login, group 3 is named "QQ21-30区".
        for (int i = m_MaxSvrGroupId; i > 0; i--)
        {
            CSvrGroup grp = new CSvrGroup();

            ApolloPlatform plat = LoginScript.m_LoginInfo.Platform;
            if (plat == ApolloPlatform.Weixin)
            {
                grp.name = "微信";
            }
            else if (plat == ApolloPlatform.QQ)
            {
                grp.name = "QQ";
            }
            else
            {
                grp.name = "游客";
            }
            grp.name += ((i - 1) * SVR_NUM_PER_GROUP + 1) + "-" + i * SVR_NUM_PER_GROUP + "区";
            grp.id = i;

            m_SvrGroupList.Add(grp);
        }
    }

    void UpdateMySvrList()
    {
        m_MySvrList.Clear();

        string strSvrArray = Configuration.GetString(ROLE_SVRID_ARRAY, string.Empty);
        if (strSvrArray != string.Empty)
        {
            string[] svrid = strSvrArray.Split('&');
            // Walks the saved ids from last to first, so the most recently appended server comes
            // first. Ids no longer in m_SvrList are dropped, and a non-numeric piece makes
            // int.Parse throw.
            for (int i = svrid.Length - 1; i >= 0; i--)
            {
                int id = int.Parse(svrid[i]);
                for (int j = 0; j < m_SvrList.Count; j++)
                {
                    if (m_SvrList[j].id == id)
                    {
                        m_MySvrList.Add(m_SvrList[j]);
                    }
                }
            }
        }
    }

    public void UpdateRecommendSvrList() 
    {
        m_RecommendSvrList.Clear();

        for (int i = 0; i < m_SvrList.Count; i++)
        {
            CSvrItem items = m_SvrList[i];
            if (items.svrFlag == System.Convert.ToInt32(SvrFlag.Recommend)) 
            {
                m_RecommendSvrList.Add(items);
            }
        }
    }

    /// <summary>
    /// "Latest" here means the last server kept from the directory order, not a time.
    /// </summary>
    public CSvrItem GetLatestServer() 
    {
        if (null != m_SvrList && m_SvrList.Count > 0) 
        {
            return m_SvrList[m_SvrList.Count - 1];
        }

        return null; 
    }

    public CSvrItem GetLatestRecommendSvr()
    {
        if (null != m_RecommendSvrList && m_RecommendSvrList.Count > 0)
        {
            return m_RecommendSvrList[m_RecommendSvrList.Count - 1];
        }

        return null;
    }

    /// <summary>
    /// Only a nonzero id found in m_SvrList is saved. The last-login id is always rewritten. The id
    /// is appended to the array only when the server is not already in m_MySvrList; for example,
    /// "12&amp;7" becomes "12&amp;7&amp;3". m_MySvrList itself changes only when UpdateMySvrList
    /// runs again.
    /// </summary>
    public void SaveLoginServers()
    {
        if (CurSelectSvrId == 0)
            return;

        CSvrItem item = GetSvrItemById(CurSelectSvrId);
        if (item == null)
        {
            return;
        }

        Configuration.SetInt(LAST_LOGIN_SVRID, CurSelectSvrId);
        if (!m_MySvrList.Contains(item))
        {
            string strArray = Configuration.GetString(ROLE_SVRID_ARRAY, string.Empty);
            if (strArray != string.Empty)
            {
                strArray += "&";
            }
            strArray += item.id;
            Configuration.SetString(ROLE_SVRID_ARRAY, strArray);
        }
    }
}
