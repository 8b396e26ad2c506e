/*
 * Player info panel in the main UI, showing name, level, rank title, VIP level, member icon and
 * avatar. Each enable fills these from CPlayerSystem role data and then applies account data for
 * the avatar and nickname. Start subscribes so that a RefreshRoleInfo message reapplies the
 * account data.
 */
using UnityEngine;

using cs;

public class MainRoleUI : MonoBehaviour {

    #region variable space
    public static MainRoleUI instance;
    public UITexture playerHeadImg;
    public UILabel playerName;
    public UILabel playerLevel;
    public UILabel playerRank;
    public UILabel playerVIPLevel;
    public UISprite m_QQMemberIcon;
    #endregion

    #region Monobehaviors
    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void Start()
    {
        OnRegisterMessage();
    }

    void OnEnable()
    {
        OnUpdateUI();
        // This runs after OnUpdateUI, so the account nickname, when account data exists, replaces
        // the name derived from the role GUID.
        UpdateRoleAccountInfo();
    }
    #endregion

    #region other publish method
    void OnRegisterMessage()
    {
        Messenger.AddListener("RefreshRoleInfo", UpdateRoleAccountInfo);
    }

    void OnUpdateUI()
    {
        CPlayerSystem playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();

        //检查名字是否显示短id，并显示全名
        string nickname = GUIDConvert.GUIDConvertStr(playerSystem.roleData.ullGID);
        playerName.text = Common.GetShowName(nickname);

        playerLevel.text = "Lv." + playerSystem.roleData.iLevel;

		int rankLvl = playerSystem.roleData.iRank;
        // A rank of zero or below is looked up and shown as rank 1.
        if (rankLvl <= 0)
        {
            rankLvl = 1;
        }
        var conf = ResCtrlSystem.instance.resRank.GetRecord(rankLvl);
        playerRank.text = Common.UTF8ByteToString(conf.szName);
        playerVIPLevel.text = "V " + CPlayerSystem.instance.payInfo.iVipLevel.ToString();

        Apollo.ApolloAccountInfo info = new Apollo.ApolloAccountInfo();
        // Guest accounts get a bundled guest avatar loaded from Resources. Other accounts keep the
        // current texture until UpdateRoleAccountInfo finds a cached one.
        if (Apollo.ApolloAccountService.Instance.GetRecord(ref info) == Apollo.ApolloErrorCode.Success
            && info.Platform == Apollo.ApolloPlatform.Guest)
        {
            var guestHeadPath = "Textures/PVPPlayerHead/guest";
            Texture guestTexture = Resources.Load(guestHeadPath) as Texture;
            playerHeadImg.mainTexture = guestTexture;
        }
        if (m_QQMemberIcon != null)
        {
            m_QQMemberIcon.spriteName = CPlayerSystem.instance.GetPlayerQQMemberHead();
        }

    }

    public void UpdateRoleAccountInfo()
    {
        CPlayerSystem playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();

        if (playerSystem.roleAccountData == null)
            return;

        string textureKey = CPlayerSystem.GetUrlHeadFromQQOrWeixin(Common.ByteToString(playerSystem.roleAccountData.szPicUrl));

        Texture2D texture = null;
        // Only an avatar already held in the downloader's dictionary is used; if it is not there
        // yet, the texture is left unchanged.
        if (ImageDownloader.Instance.ImageDictionary.TryGetValue(textureKey, out texture))
        {
            playerHeadImg.mainTexture = texture;
        }

        string nickname = Common.UTF8ByteToString(playerSystem.roleAccountData.szNickName);
        playerName.text = Common.GetShowName(nickname);
    }
    #endregion
}
