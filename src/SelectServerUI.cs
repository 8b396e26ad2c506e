/*
 * Drives the server selection window: a list of server groups, the player's own servers, a
 * recommended list, and the servers of one group. Each list is drawn into a UIGridEx through a
 * per-row callback. Start reads the last login server id from Configuration. If that server
 * exists, it is shown and the my-servers window opens; otherwise the newest group is listed. Group
 * rows call back into RefreshServers, and the tab toggles swap between the two windows.
 * m_ShowSvrList is the buffer behind the server list grid, and it is refilled before each update
 * of that grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectServerUI : MonoBehaviour {
#region Singleton
      /// <summary>
      /// Set in Awake and cleared in OnDestroy. ServerGroupItem reaches this window through it.
      /// </summary>
      static public SelectServerUI instance = null;
#endregion
      #region UI_ELEMENT
      public UIGridEx m_SvrGroupGrid = null;
      public UIGridEx m_MySvrGrid = null;
      public UIGridEx m_SvrListGrid = null;
      public ServerItem m_LastLoginSvr = null;
      #endregion

      #region PRIVATE
      /// <summary>
      /// True when the last login server was found. UpdateSvrGroupInfo reads it to decide whether
      /// to select the first group tab.
      /// </summary>
      private bool m_bHasLastLoginID = false;
      /// <summary>
      /// The rows currently in the server list grid, in display order. UpdateShowServers indexes
      /// into this list.
      /// </summary>
      private List<CSvrItem> m_ShowSvrList = new List<CSvrItem>();
      public GameObject m_MySvrGroupTab = null;
      public GameObject m_mySvrWindow = null;
      public GameObject m_SvrListWindow = null;
      #endregion

      #region MONO_FUNCTION
      void Awake()
      {
            instance = this;
            m_bHasLastLoginID = false;
      }
      void OnDestroy()
      {
            instance = null;
      }
      void Start()
     {
            OnInit();
      }
      #endregion

      #region FUNCTION
      void OnInit()
      {
            // Defaults to 0 when no id is stored. Any id that does not resolve to a server leads
            // to the newest-group branch.
            int svrId = Configuration.GetInt("LastLoginSvrID", 0);
            CSvrItem itemData = CServerMgr.Instance.GetSvrItemById(svrId);
            if (itemData != null)//存在上次登陆的服务器id，就显示
            {
                  UIToggle myToggle = m_MySvrGroupTab.GetComponent<UIToggle>();
                  if (null != myToggle)
                  {
                        myToggle.value = true;
                  }
 
                  m_LastLoginSvr.gameObject.SetActive(true);
                  m_LastLoginSvr.SetSvrItemData(itemData);

                  m_bHasLastLoginID = true;
                  SetMySrvWindowShow(true);
            }
            else//不存在就显示新服
            {
                  m_LastLoginSvr.gameObject.SetActive(false);
                  OpenNewServerGroup();
                  SetMySrvWindowShow(false);
            }
            
            // Group tabs are built after m_bHasLastLoginID is set, because their row callback
            // reads it.
            InitServerGroupTab();
            InitMyServerList();
      }

      void OpenNewServerGroup()
      {
            // The highest group id is treated as the newest group.
            int newSrvGroupId = CServerMgr.Instance.MaxSvrGroupId;
            RefreshServers(newSrvGroupId);
      }

      void InitServerGroupTab()
      {
            List<CSvrGroup> listServerGroup = CServerMgr.Instance.m_SvrGroupList;
            if (listServerGroup == null || listServerGroup.Count <= 0)
                  return;
            // UpdateGridInfo receives the row count and a callback that fills each row by its
            // index.
            m_SvrGroupGrid.UpdateGridInfo(listServerGroup.Count, UpdateSvrGroupInfo);
      }

      public void UpdateSvrGroupInfo(Transform tran, int index)
      {
            List<CSvrGroup> listServerGroup = CServerMgr.Instance.m_SvrGroupList;
            if (index < 0 || index >= listServerGroup.Count)
                  return;
            ServerGroupItem itemComp = tran.GetComponent<ServerGroupItem>();
            if (itemComp != null)
                  itemComp.SetSvrGroupInfo(listServerGroup[index]);
            if (index == 0 && !m_bHasLastLoginID)//没有上次登陆的服务器，初始化选择最新服务器区tab；0为最新服务器区
            {
                  GameObject newObj = tran.gameObject;
                  UIToggle myToggle = newObj.GetComponent<UIToggle>();
                  if (null != myToggle)
                  {
                        myToggle.value = true;
                  }
            }
            
      }

      public void InitMyServerList()
      {
            List<CSvrItem> listServer = CServerMgr.Instance.m_MySvrList;
            if (listServer == null || listServer.Count <= 0)
                  return;
            m_MySvrGrid.UpdateGridInfo(listServer.Count, UpdateMySvrInfo);
            UpdateDivideLineRender(m_MySvrGrid.gameObject);
      }

      public void UpdateMySvrInfo(Transform tran, int index)
      {
            List<CSvrItem> listServer = CServerMgr.Instance.m_MySvrList;
            if (index < 0 || index >= listServer.Count)
                  return;
            ServerItem itemComp = tran.GetComponent<ServerItem>();
            if (itemComp != null)
                  itemComp.SetSvrItemData(listServer[index]);
      }

      public void RefreshRecommendSvrList()
      {
            List<CSvrItem> listServer = CServerMgr.Instance.m_RecommendSvrList;
            if (listServer == null || listServer.Count <= 0)
                  return;

            // Takes up to 10 servers from the end of the recommended list, last one first.
            // Example: with 15 entries the rows are indexes 14 down to 5.
            int iCount = 0;
            m_ShowSvrList.Clear();
            for (int i = listServer.Count - 1; i >= 0 && iCount < 10; i--)
            {
                  iCount++;
                  m_ShowSvrList.Add(listServer[i]);
            }
            m_SvrListGrid.UpdateGridInfo(m_ShowSvrList.Count, UpdateShowServers);
            UpdateDivideLineRender(m_SvrListGrid.gameObject);
      }

      public void UpdateRecommendSvrInfo(Transform tran, int index)
      {
            List<CSvrItem> listServer = CServerMgr.Instance.m_RecommendSvrList;
            if (index < 0 || index >= listServer.Count)
                  return;
            ServerItem itemComp = tran.GetComponent<ServerItem>();
            if (itemComp != null)
                  itemComp.SetSvrItemData(listServer[index]);
      }

      public void RefreshServers(int groupId)
      {
            List<CSvrItem> listServer = CServerMgr.Instance.m_SvrList;
            if (listServer == null || listServer.Count <= 0)
                  return;
            // Groups are 1-based blocks of SVR_NUM_PER_GROUP servers in m_SvrList, listed in
            // reverse. Example: with 20 per group, group 2 and 35 servers, minIndex is 20 and
            // maxIndex is clamped from 40 to 35, so the rows are 34 down to 20.
            int minIndex = (groupId - 1) * CServerMgr.SVR_NUM_PER_GROUP;
            int maxIndex = groupId * CServerMgr.SVR_NUM_PER_GROUP;
            if (maxIndex > listServer.Count)
                  maxIndex = listServer.Count;
            m_ShowSvrList.Clear();
            for (int i = maxIndex - 1; i >= minIndex; i--)
            {
                  m_ShowSvrList.Add(listServer[i]);
            }

            // The show list is rebuilt even when the grid is missing; only the drawing is skipped.
            if (null != m_SvrListGrid)
            {
                  m_SvrListGrid.UpdateGridInfo(m_ShowSvrList.Count, UpdateShowServers);
                  UpdateDivideLineRender(m_SvrListGrid.gameObject);
            }

      }

      public void UpdateShowServers(Transform tran, int index)
      {
            if (index >= m_ShowSvrList.Count)
                  return;
            ServerItem itemComp = tran.GetComponent<ServerItem>();
            if (itemComp != null)
                  itemComp.SetSvrItemData(m_ShowSvrList[index]);
      }

      public void SetMySrvWindowShow(bool bShow)
      {
            // The two windows are exclusive, and nothing changes unless both are assigned.
            if (null != m_mySvrWindow && null != m_SvrListWindow)
            {
                  m_mySvrWindow.SetActive(bShow);
                  m_SvrListWindow.SetActive(!bShow);
            }
      }
      public void OnClickMyServerTab()
      {
            UIToggle btn = UIToggle.current;
            if (!btn.value)// 只有active的情况下调用
                  return;
            SetMySrvWindowShow(true);

      }

      public void OnClickRecommendTab()
      {
            UIToggle btn = UIToggle.current;
            if (!btn.value)// 只有active的情况下调用
                  return;
            // The recommended list is rebuilt every time this tab is selected.
            RefreshRecommendSvrList();
            SetMySrvWindowShow(false);
      }
      public void OnClickCloseBtn()
      {
            gameObject.SetActive(false);
      }

      public void UpdateDivideLineRender(GameObject go)
      {
            if (go == null)
                  return;

            // activeCount counts only active children, while i below counts all children,
            // including inactive ones.
            int activeCount = NGUITools.GetActiveChildCount(go);

            for (int i = 0; i < go.transform.childCount; i++)
            {
                  Transform child = go.transform.GetChild(i);
                  
                  if (!child.gameObject.activeSelf)
                        continue;
                  ServerItem itemComp = child.GetComponent<ServerItem>();
                  if (itemComp != null)
                  {
                        // A line is shown on even child indexes before the last two active rows,
                        // and only when more than two children are active. Example: with 6 active
                        // children, rows 0 and 2 get a line and row 4 does not, because 4 < 4
                        // fails.
                        bool bShow = ((i + 1) % 2 == 1) && (activeCount > 2 && i < activeCount - 2);
                        itemComp.ShowDivideLine(bShow);
                  }
            }
      }

      #endregion
}
