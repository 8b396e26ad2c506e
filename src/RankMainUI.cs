/*
 * Shows the player's profile and a horizontal strip of rank cells. Awake builds a fixed pool of
 * 200 RankCell objects, loads the rank records and wires the arrow and help buttons. Each OnEnable
 * fills the pool from the records, then on the next frame scrolls the current rank into view and
 * shows its bonus text. currCellIndex is the shared position: the arrows move it one cell at a
 * time. OnDisable scrolls back by the same amount so the strip starts from its origin on the next
 * enable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class RankMainUI : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the most recently woken instance.
	/// </summary>
	public static RankMainUI instance;
    
    public UIGrid 			grid;
    public UITexture		headImg;
    public UILabel 			playerID;
    public UILabel 			playerNick;
    public UILabel 			playerLevel;
    public UILabel 			playerXP;
    public UISlider 		XPBar;
    public UILabel 			tankMaxLevel;
    public UILabel 			rangerMaxLevel;
    
    public UIScrollView 	scroll;
    
    public GameObject 		leftArrow;
    public GameObject 		rightArrow;
    
    public GameObject 		helpBtn;
    public GameObject		helpMask;
    
    public UILabel 			bonusDesc;
    
    public GameObject		helpFrame;
    public UILabel			helpText;
    
    public UILabel 			achievements;

    // QQ黄钻Icon
    public UISprite         m_QQMemberIcon;
    
    private conf.ResRankDesc[] _resRank;
    
    private CPlayerSystem _playerSystem;
    
    private List<GameObject> _rankList = new List<GameObject>();
    private List<RankCell> _rankCache = new List<RankCell>();
    
    /// <summary>
    /// Width in scroll units of one cell; every scroll step moves by a multiple of it.
    /// </summary>
    private int rankCellWidth = 160;
    /// <summary>
    /// Index into _resRank of the cell in view; it is -1 until UpdateRankList sets it.
    /// </summary>
    private int currCellIndex = -1;


    private void Awake()
    {
		
		instance = this;
		
        InitRankCache();
		
        _resRank = ResCtrlSystem.instance.resRank.Records;
		
        _playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();
		
        UIEventListener.Get(leftArrow).onClick = OnArrowClick;
        UIEventListener.Get(rightArrow).onClick = OnArrowClick;
		
        UIEventListener.Get(helpBtn).onClick = OnHelpClick;
        UIEventListener.Get(helpMask).onClick = OnHelpClick;
    }
    
    private void OnEnable()
    {
        UpdateRankList();
        UpdatePlayerInfo();
    }
    
    private void OnDisable()
    {
        // Undoes the leftward offset. With currCellIndex 3 the strip sits 480 to the left, so it
        // moves right by 480 here.
        if (currCellIndex > 0)
        {
            scroll.MoveRelative(Vector3.right*rankCellWidth*currCellIndex);
        }
    }
    
    void OnArrowClick(GameObject button)
    {
        if (button == leftArrow)
        {
            // The left arrow moves the content right and decrements the index. The right arrow
            // does the opposite, so the index stays within 0 to _resRank.Length - 1.
            if (currCellIndex > 0)
            {
                scroll.MoveRelative(Vector3.right*rankCellWidth);
                --currCellIndex;
                UpdateBonusDesc();
            }
        }
        else if (button == rightArrow)
        {
            if (currCellIndex < _resRank.Length - 1)
            {
                scroll.MoveRelative(Vector3.left*rankCellWidth);
                ++currCellIndex;
                UpdateBonusDesc();
            }
        }
    }
    
    void OnHelpClick(GameObject button)
    {
        if (button == helpBtn)
        {
            helpFrame.SetActive(true);
        }
        else if (button == helpMask)
        {
            helpFrame.SetActive(false);
        }
    }
    
    private void InitRankCache()
    {
        string pathName = "Prefabs/GUI/RankCell";
		
        // The pool size caps how many ranks can be shown, and UpdateRankList stops at the same
        // 200. A failed prefab load ends the filling early.
        for (int i = 0; i < 200; ++i)
        {
            GameObject rankCell = Instantiate(Resources.Load(pathName)) as GameObject;
            if (rankCell == null)
            {
                return;
            }
			
            rankCell.name = "RankCell" + i;
			
            if (grid != null)
            {
                rankCell.transform.parent = grid.transform;
                rankCell.transform.localPosition = Vector3.zero;
                rankCell.transform.localScale = Vector3.one;
            }
			
            _rankCache.Add(rankCell.GetComponent<RankCell>());
            rankCell.SetActive(false);
        }
    }
    
    private void UpdateRankList()
    {
        int playerRank = _playerSystem.roleData.iRank;
        // A rank of 0 or less is treated as rank 1 for display.
        if (playerRank <= 0)
        {
            playerRank = 1;
        }
        
        int currRank = 0;
        for (int i = 0; i < _resRank.Length && i < 200; ++i)
        {
            RankCell cell = _rankCache[i];
            if (cell == null)
            {
                continue;
            }
            
            cell.Init(_resRank[i], playerRank);
            
            // currRank ends as the last index whose iID does not exceed the player's rank. With
            // iIDs 1, 2, 3, 4 and rank 3 it is 2.
            if (playerRank >= _resRank[i].iID)
            {
                currRank = i;
            }
			
            cell.gameObject.SetActive(true);
        }

        if (grid != null)
        {
            grid.Reposition();
        }

        currCellIndex = currRank;
        achievements.text = "已获得成就点 " + _playerSystem.roleData.iAchievements;
        
        StartCoroutine(ShowCurrentRankCell());
    }
    
    IEnumerator ShowCurrentRankCell()
    {
        // Waits one frame so the scroll move happens after the cells were activated and
        // repositioned.
        yield return null;
        // Example: with currCellIndex 2 the strip moves left by 320.
        scroll.MoveRelative(Vector3.left*rankCellWidth*currCellIndex);
        UpdateBonusDesc();
    }
    
    private void UpdateBonusDesc()
    {
        // Guards against the initial -1 and against indices past the records.
        if (currCellIndex < 0 || currCellIndex >= _resRank.Length)
        {
            return;
        }
        
        bonusDesc.text = Common.UTF8ByteToString(_resRank[currCellIndex ].szDesc);
    }

    private void UpdatePlayerInfo()
    {
        if (_playerSystem == null || _playerSystem.roleData == null ||
            _playerSystem.roleAccountData == null)
        {
            return;
        }
        
        string headName = Common.ByteToString(_playerSystem.roleAccountData.szPicUrl);
        headName = CPlayerSystem.GetUrlHeadFromQQOrWeixin(headName);
        
        Texture2D tex;
        // The head texture is used only if ImageDownloader already holds it; otherwise headImg
        // keeps its current texture.
        if (ImageDownloader.Instance.ImageDictionary.TryGetValue(headName, out tex))
        {
            headImg.mainTexture = tex;
        }
        
        string nickName = Common.UTF8ByteToString(_playerSystem.roleAccountData.szNickName);
        playerNick.text = Common.GetShowName(nickName);
        
        playerLevel.text = "Lv." + _playerSystem.roleData.iLevel;
        float levelXP = _playerSystem.CurrLevelXP();
        float maxLevelXP = _playerSystem.CurrLevelMaxXP();

        playerXP.text = levelXP + "/" + maxLevelXP;
		
        // Fraction of the level filled, e.g. 300 of 1200 XP gives 0.25. A zero maximum gives 0
        // rather than dividing by zero.
        XPBar.value = maxLevelXP == 0 ? 0 : levelXP/maxLevelXP;
		
        // Both level caps show the player's own level.
        tankMaxLevel.text = "坦克等级上限：" + _playerSystem.roleData.iLevel;
        rangerMaxLevel.text = "骑兵等级上限：" + _playerSystem.roleData.iLevel;

		playerID.text = GUIDConvert.GUIDConvertStr (CPlayerSystem.instance.roleData.ullGID);

        if (m_QQMemberIcon != null)
        {
            m_QQMemberIcon.spriteName = CPlayerSystem.instance.GetPlayerQQMemberHead();
        }
    }
}
