/*
 * Rebuilds the friend list whenever the board is enabled. Old cells are destroyed, then one
 * RelaCell is created under relaGrid per entry of the player's relation list. Each cell gets its
 * head image, nickname and list position, and is set up either for sending hearts or for PvP
 * invites depending on btnType. Heart clicks come back here, and the heart message is sent unless
 * one already went to that friend.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class RelaBoard : MonoBehaviour
{
    /// <summary>
    /// 存放好友列表的对象
    /// </summary>
    public GameObject relaGrid;

    /// <summary>
    /// 0 shows the heart button; any other value shows the invite button instead.
    /// </summary>
    public int btnType;

    CPlayerSystem _playerSystem;
    /// <summary>
    /// Created cells keyed by friend GID; ClearList destroys the cells held here.
    /// </summary>
    public Dictionary<ulong, GameObject> RelaObjList = new Dictionary<ulong, GameObject>();


    private void Awake()
    {
        _playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();
    }

    void OnEnable()
    {
        UpdateList();
    }

    void UpdateList()
    {
        ClearList();

        for(int i = 0; i < _playerSystem.RelaInfoList.Count; ++i)
        {
            string pathName = "Prefabs/GUI/RelaCell";
            GameObject relaCell = (GameObject)Instantiate(Resources.Load(pathName));
            if (null == relaCell)
            {
                // A failed prefab load ends the build here, before the grid is repositioned.
                return;
            }

            // For a duplicate GID only the first cell is kept in the map.
            if (!RelaObjList.ContainsKey(_playerSystem.RelaInfoList[i].ullGID))
            {
                RelaObjList.Add(_playerSystem.RelaInfoList[i].ullGID, relaCell);
            }

            relaCell.name = "Rela" + i;
            relaCell.transform.parent = relaGrid.transform;
            relaCell.transform.localPosition = Vector3.zero;
            relaCell.transform.localScale = Vector3.one;

            RelaCell rele = relaCell.GetComponent<RelaCell>();

            rele.ullGid = _playerSystem.RelaInfoList[i].ullGID;

            string headName = Common.ByteToString(_playerSystem.RelaInfoList[i].szPicUrl);
            headName = CPlayerSystem.GetUrlHeadFromQQOrWeixin(headName);

            Texture2D tex;

            if (ImageDownloader.Instance.ImageDictionary.TryGetValue(headName, out tex))
            {
                rele.UIHeadImg.mainTexture = tex;
            }

            rele.nickText.text = Encoding.UTF8.GetString(_playerSystem.RelaInfoList[i].szNickName);

            // The rank sprite and number come from the position in the list, starting at 1, not
            // from friend data.
            Common.GetRankTitleSprName(ref rele.UIRankImg, i + 1);

            rele.rankText.text = (i+1).ToString();

            if (btnType == 0)//好友按钮和体力按钮
            {
                rele.UIHeartUmg.gameObject.SetActive(true);

                rele.btnInvitePlayer.gameObject.SetActive(false);

                //赠送体力按钮状态
                if (_playerSystem.IsHeartSent(rele.ullGid))
                {
                    rele.UIHeartUmg.gameObject.GetComponent<UIButton>().isEnabled = false;
                }
            }
            else
            {
                rele.UIHeartUmg.gameObject.SetActive(false);
                rele.btnInvitePlayer.gameObject.SetActive(true);
            }

            // The heart handler is attached in both modes, even when the heart button is hidden.
            UIEventListener.Get(rele.UIHeartUmg.gameObject).onClick = OnRelaCellHeartClick;
        }

        relaGrid.GetComponent<UIGrid>().Reposition();
    }

    private void ClearList()
    {
        foreach(GameObject gameObj in this.RelaObjList.Values)
        {
            // DestroyImmediate removes old cells at once, so the Reposition at the end of
            // UpdateList lays out only the new ones. Destroy would leave them in place until the
            // end of the frame.
            DestroyImmediate(gameObj);
        }
        this.RelaObjList.Clear();
    }

    /// <summary>
    /// 赠送体力
    /// </summary>
    void OnRelaCellHeartClick(GameObject button)
    {
        // Reads the GID from the button's parent, so the heart button must be a direct child of
        // the object carrying RelaCell.
        ulong relaCellGid = button.transform.parent.gameObject.GetComponent<RelaCell>().ullGid;
        
        // If a heart was already sent, the button is disabled and nothing is sent. Otherwise the
        // request goes out and the button stays enabled until the list is rebuilt.
        if (_playerSystem.IsHeartSent(relaCellGid))
        {
            button.GetComponent<UIButton>().isEnabled = false;
            return;
        }

        _playerSystem.SendFriendHeartMsg(relaCellGid);
    }
}
