/*
 * Shows the friend battle-power ranking in the invite panel. Opening the panel requests page 1 of
 * that ranking; when "UpdateTopRankList" arrives, OnRefreshUI reads the page, stores its entries
 * in items at their absolute rank positions, clones the grid's first child into extra rows and
 * fills rows with name, power, level and head image. Heads not yet cached are requested with
 * MSG_TYPE, and OnUrlImage refills the rows when that message comes back. Listeners are added in
 * Start and removed in OnDestroy only when the rank system was found, so the two stay paired.
 */
using UnityEngine;
using System.Collections.Generic;
using cs;

// 双人
public class UIDoubles : MonoBehaviour {

    public Transform uiInvitePanel;
    public Transform uiGrid;
    private CTopRankSystem rank;
    private List<CSUserRankInfo> items = new List<CSUserRankInfo>();
    private CSGetTopRankRes rankData;
    /// <summary>
    /// The same string is handed to the image downloader as the message to send and is listened for
    /// in Start, which links downloads back to OnUrlImage.
    /// </summary>
    private string MSG_TYPE = "MSG_ON_URL_IMAGE";

	void Start () 
    {
        rank = CGameRoot.GetGameSystem<CTopRankSystem>();
        if (rank == null)
            return;

        Messenger.AddListener("UpdateTopRankList", OnRefreshUI);
        Messenger.AddListener(MSG_TYPE, new Callback(OnUrlImage));
	}
    
    void Update () {
	
	}

    void OnEnable()
    {
    }

    void OnDestroy()
    {
        if (rank == null)
            return;

        OnDistroy();
    }

    void OnDistroy()
    {
        Messenger.RemoveListener("UpdateTopRankList", OnRefreshUI);
        // A new Callback around the same method on the same instance compares equal, so this
        // removes the one added in Start.
        Messenger.RemoveListener(MSG_TYPE, new Callback(OnUrlImage));

    }

    void OnDisable()
    {

    }

    void RequirData()
    {
        if (rank == null)
            return;

        rank.RefreshTopRankInfo((int)CS_TOP_RANK_OP_TYPE.CS_TOP_RANK_OP_GET_FRIEND, (int)CS_TOP_RANK_TYPE.CS_TOP_RANK_BP, 1);
    }

    public void OnRefreshUI()
    {
        if (rank == null)
            return;

        // The same arguments as in RequirData, so this reads back the page that request fetched.
        rankData = rank.GetTopRankInfo((int)CS_TOP_RANK_OP_TYPE.CS_TOP_RANK_OP_GET_FRIEND, (int)CS_TOP_RANK_TYPE.CS_TOP_RANK_BP, 1);

        PickItemData(rankData);

        CreateAndShowItem();
    }

    void PickItemData(CSGetTopRankRes data)
    {
        // Pads items with nulls up to the total rank count so each rank has a slot; the list only
        // grows, never shrinks.
        for (int index = items.Count; index < data.iTotalRank; index++)
            items.Add( null);

        for(int index=0; index<data.nRankNum; index++)
        {
            // Entries go to absolute positions: with nPerPage 10, nCurrentPage 1 and nRankNum 5
            // they fill indices 10 to 14, and indexEnd 15 must not exceed items.Count or copying
            // stops with a warning.
            int indexEnd = data.nPerPage * data.nCurrentPage + data.nRankNum;
            int indexBegin = data.nPerPage * data.nCurrentPage + index;
            if (items.Count < indexEnd)
            {
                Log.Warn(" wrong ranknum at  top rank  in friend,");
                break;
            }

            items[indexBegin] = data.astUserRankInfo[index];   
        }

    }

    void CreateAndShowItem()
    {
        if (uiGrid == null)
            return;

        if (uiGrid.childCount < 1)
            return;

        GameObject parant = uiGrid.GetChild(0).gameObject;


        // Clones items.Count - (childCount - 1) rows from the first child: with 1 child and 3
        // items it makes 3 clones, giving 4 children.
        for (int index = uiGrid.childCount - 1; index < items.Count; index++)
        {
            GameObject obj = Instantiate(parant) as GameObject;
            if(obj == null)
            {
                Log.Warn(" wrong in create new player item, in uiDoubles");
                return;
            }
            
            // Putting the clone under the template's parent adds it to the grid.
            obj.transform.parent = parant.transform.parent;

        }

        UIGrid grid = uiGrid.GetComponent<UIGrid>();
        if (grid == null)
            return;

        // Asks UIGrid to lay out its children again, including the new clones.
        grid.repositionNow = true;
        UpdateItem(0, items.Count);

    }

    void UpdateItem(int begin, int end)
    {
        if (uiGrid == null)
            return;

        // With no items there is nothing to fill.
        if (begin >= end)
            return;

        begin = Mathf.Min(begin, items.Count);
        end = Mathf.Min(end, items.Count);
        for (int index = 0; index < items.Count; index++)
        {
            Transform ts = uiGrid.GetChild(index);
            if (ts == null)
                break;

            // Filling stops at the first slot still null, so rows for ranks that have not been
            // fetched keep their old state.
            if (items[index] == null)
                break;

            Transform lb = ts.FindChild("playerName");
            if (lb == null)
                break;
            UILabel lbComp = lb.gameObject.GetComponent<UILabel>();
            if (lbComp == null)
                break;

            string str = Common.UTF8ByteToString(items[index].stUserInfo.szNickName);
            lbComp.text = str;

            Transform pw = ts.FindChild("power");
            if (pw == null)
                break;
            lbComp = pw.gameObject.GetComponent<UILabel>();
            if (lbComp == null)
                break;
            lbComp.text = items[index].stUserInfo.dwBp.ToString();

            Transform lv = ts.FindChild("level");
            if (lv == null)
                break;
            lbComp = lv.gameObject.GetComponent<UILabel>();
            if (lbComp == null)
                break;

            
            lbComp.text = items[index].stUserInfo.bLevel.ToString();

            if (ImageDownloader.Instance == null)
                break;

            var imgUrl = CPlayerSystem.GetUrlHeadFromQQOrWeixin(Common.UTF8ByteToString(items[index].stUserInfo.szPicUrl));
            Texture2D tex = null;

            // A cached texture is applied right away; otherwise a download is started and
            // OnUrlImage reruns this fill when it finishes.
            if (ImageDownloader.Instance.ImageDictionary.TryGetValue(imgUrl, out tex))
            {
                Transform tmp = ts.FindChild("imgPlayer/Texture");
                if (tmp == null)
                    break;

                UITexture tmpSpt = tmp.gameObject.GetComponent<UITexture>();
                if (tmpSpt == null)
                    break;

                tmpSpt.mainTexture = tex;

            }
            else
            {
                ImageDownloader.Instance.LoadImage(imgUrl, MSG_TYPE);
            }

            // A row is shown only after its fields are set; any missing child or component above
            // breaks out of the whole loop, not just this row.
            ts.gameObject.SetActive(true);

        }
    }

    void OnUrlImage()
    {
        UpdateItem(0, items.Count);
    }

    public void OnShowInviteClick()
    {
        if(gameObject == null)
        {
            return;
        }
        if (uiInvitePanel == null)
        {
            return;
        }

        NGUITools.SetActive(uiInvitePanel.gameObject, true);
        // The panel is shown first and the rows fill later, once the ranking reply raises
        // "UpdateTopRankList".
        RequirData();
    }

    public void OnInviteClick()
    {
        if(gameObject == null)
        {
            return;
        }
        if (uiInvitePanel == null)
        {
            return;
        }
        NGUITools.SetActive(uiInvitePanel.gameObject, false);


    }
}
