/*
 * Runs a directory-server query with the Apollo tdir client on a coroutine and keeps the resulting
 * tree nodes. Awake sets the static Instance. Callers start QueryTdir, poll IsQueryTdirDone, and
 * only then read GetTDirNodeList, which is null until a query succeeds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using Apollo;

//该类负责tdir初始化相关，任何需要使用tdir资源都需要先调用该类的相应函数
public class TDirBase : MonoBehaviour
{
    private const string LOGTAG = "[DIR]";
    public static TDirBase Instance = null;
   
    IApolloTdir mtdir;
    static List<Apollo.TdirTreeNode> mTreenodes;
    bool IsGetTree = false;
    readonly int recvTimeout = 100;   

    void Awake()
    {
        Instance = this;
    }
    void OnDestroy()
    {
        Instance = null;
    }
   
    public void QueryTdir()
    {
        Debug.Log(LOGTAG + "Start begin");
        mtdir = new ApolloTdir();
        mtdir.EnableLog();
        StartCoroutine(queryTdirAsync());
    }

    /// <summary>
    /// 异步查询tdir
    /// </summary>
    IEnumerator queryTdirAsync()
    {
        Debug.Log(LOGTAG + "queryTdirAsync begin");
        TdirResult queryResult = mtdir.Query(
                TCLSConfig.DirSvrID, TCLSConfig.DirSvrList, TCLSConfig.DirSvrPortList, 
                string.Empty, 0, string.Empty);
        // Polls Recv with a short pause between tries until receiving completes. If every IP fails
        // the loop stops and IsGetTree stays false, so IsQueryTdirDone never turns true.
        while (mtdir.Status() != TdirResult.RecvDone)
        {
            TdirResult innerResult = mtdir.Recv(recvTimeout);
            if (innerResult == TdirResult.AllIpConnectFail)
            {
                WriteLogtoFile(LOGTAG, "all IP is failed", false);
                break;
            }
            else
                yield return new WaitForSeconds(0.01f);
        }

        if (mtdir.Status() == TdirResult.RecvDone)
        {
            IsGetTree = true;
            TdirResult getTreeResult = mtdir.GetTreeNodes(ref mTreenodes);
            WriteLogtoFile(LOGTAG, " dir server connected successs", false);
        }
    }
   
    public bool IsQueryTdirDone()
    {
        return IsGetTree;
    }

    public static List<Apollo.TdirTreeNode> GetTDirNodeList()
    {
        return mTreenodes;
    }
    
    void WriteLogtoFile(string filename, string strinfo, bool append = false)
    {
        // LOGTAG is passed as the file name, so messages go to a file named [DIR].txt, and with
        // append false each write replaces the previous one.
        string fullpath = Application.persistentDataPath + "/" + filename + ".txt";

        using (StreamWriter stream = new StreamWriter(fullpath, append))
        {
            stream.WriteLine(strinfo);
        }
    }

}
