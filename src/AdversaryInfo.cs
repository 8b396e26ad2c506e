/*
 * Shows one opponent's head image and trimmed nickname. SetUserData chooses the image source: a
 * URL head that another system downloads into ImageDownloader.Instance.ImageDictionary, or a local
 * random head from PVEData. While the image is pending, Update polls the cache every 0.2 s. Once a
 * texture is set (or no URL exists), it waits m_FirstDelay and toggles the icon object off and on
 * a single time. m_LoadOK then stops all further work until SetUserData runs again.
 */
using cs;
using UnityEngine;

public class AdversaryInfo : MonoBehaviour
{
    public UITexture m_SelfTankIcon; // 车长头像
    public UILabel m_PlayerName;     // 姓名


    private bool m_HasGetHeadData;
    private float m_TickCount;      // 计时器
    private string m_HeadUrl = string.Empty;
    private bool m_LoadOK;
    private float m_FirstDelay = 0.4f;

    void Start()
    {
        m_HasGetHeadData = false;
    }


    void Update()
    {
        if (m_LoadOK)
        {
            return;
        }
        m_TickCount += Time.deltaTime;
        if (!m_HasGetHeadData)
        {
            // Poll the download cache about five times a second rather than every frame.
            if (m_TickCount > 0.2f)
            {
                TryGetHeadImage();
                m_TickCount = 0;
            }
        }
        else
        {
            // 去掉这个延时，头像就会变大
            if (m_TickCount >= m_FirstDelay)
            {
                // The icon's GameObject is disabled and re-enabled once with its final texture in
                // place; m_LoadOK then ends all polling.
                m_SelfTankIcon.gameObject.SetActive(false);
                m_SelfTankIcon.gameObject.SetActive(true);
                m_LoadOK = true;
            }
        }
    }

    void TryGetHeadImage()
    {
        // With no URL, nothing will ever arrive, so this counts as done and Update goes on to the
        // delayed toggle instead of polling forever.
        if (m_HeadUrl == string.Empty || m_HeadUrl.Length == 0)
        {
            m_HasGetHeadData = true;
            return;
        }
        Texture2D tex;
        // A miss leaves m_HasGetHeadData false, so Update retries on its next 0.2 s tick.
        if (ImageDownloader.Instance.ImageDictionary.TryGetValue(m_HeadUrl, out tex))
        {
            m_SelfTankIcon.mainTexture = tex;
            m_HasGetHeadData = true;
            // Restarting the timer makes the m_FirstDelay wait count from the moment the texture
            // was applied.
            m_TickCount = 0;
        }
    }

    public void SetUserData(TRankUserAttachInfo userInfo)
    {
        if (userInfo == null)
        {
            return;
        }
        m_LoadOK = false;
        conf.ResTankRole tankRes = ResCtrlSystem.instance.resTankRole.GetRecord(userInfo.stSelFightTank.iID);
        // The head image is only set when the selected fight tank's ID has a tank record and the
        // icon widget is assigned.
        if (tankRes != null && m_SelfTankIcon != null)
        {
            string tmpStr = Common.ByteToString(userInfo.szPicUrl);
            if (tmpStr.Length > 0)
            {
                m_HeadUrl = CPlayerSystem.GetUrlHeadFromQQOrWeixin(tmpStr);
                TryGetHeadImage();
            }
            else 
            {
                // Without a URL, the local head is used; PVEData gives the same GID the same
                // picture until ResetHeadList.
                m_SelfTankIcon.mainTexture = PVEData.GetHeadTexture(userInfo.ullGID);
                m_HasGetHeadData = true;
            }

        }
        if (m_PlayerName != null)
        {
            string playerName = Common.UTF8ByteToString(userInfo.szNickName);
            // 玩家昵称不会超出6个字，使用6代表昵称
            if (Common.GetStrLength(playerName) > 6)
            {
                playerName = Common.GetSubString(playerName, 6) + "...";
            }
            m_PlayerName.text = playerName;
        }
    }
}
