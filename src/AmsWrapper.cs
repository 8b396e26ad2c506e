/*
 * Bridges the game to an Android Java class that shows in-game activity and notice dialogs. Awake
 * registers the first instance as Instance and creates the account record object. Start looks up
 * the current Unity activity and the Java class, calls init on it, and points its callbacks at the
 * GameManager object's AmsCallback method. SetAMSParameters hands login details to the Java side,
 * and AmsCallback turns the JSON messages that come back into a broadcast or a sound. Any Java
 * call is skipped while m_activeManager is null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Apollo;
using MiniJSON;
public class AmsWrapper : MonoBehaviour
{
    /// <summary>
    /// Created in Awake so that SetAMSParameters has an object for GetRecord to fill by ref.
    /// </summary>
    ApolloAccountInfo m_loginfo;
    bool m_bEnable = false;
    public int m_ActivityNum = 0;
    /// <summary>
    /// Only the first instance to wake sets this; OnDestroy resets it to null.
    /// </summary>
    public static AmsWrapper Instance = null;

    AndroidJavaClass m_activeManager = null;
    AndroidJavaObject m_jo = null;
    public bool IsEnable()
    {
        return m_bEnable;
    }

    public void Awake()
    {
        if (null == Instance) Instance = this;

        if (m_loginfo == null)
        {
            m_loginfo = new ApolloAccountInfo();
        }
    }

    void Start()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (m_jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                m_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                if (m_jo != null)
                {
                    m_activeManager = new AndroidJavaClass("com.tencent.tplay.ActiveManager");
                }
            }
        }

        // m_bEnable turns true only here, after init has received the activity and the callback
        // target has been registered.
        if (m_activeManager != null)
        {
            m_activeManager.CallStatic("init", m_jo);
            m_activeManager.CallStatic("setGameObjectFunction", "GameManager", "AmsCallback");
            m_bEnable = true;
        }

    }

    void OnDestroy()
    {
        if (m_activeManager != null)
        {
            m_activeManager.CallStatic("exit");
        }
        m_bEnable = false;
        Instance = null;
    }

    //显示活动按钮
    public void ShowActiveDialog()
    {
        if (m_activeManager != null)
        {
            m_activeManager.CallStatic("showActiveDialog");
        }
    }

    //显示活动按钮-显示公告
    public void ShowGongGaoDialog()
    {
        if (m_activeManager != null)
        {
            m_activeManager.CallStatic("showGongGaoDialog");  
            
        }
    }
    //回调
    public void AmsCallback(string s)
    {
        // The message must be a JSON object with a "type" key, and "redPoint" messages also need a
        // "content" key. A missing key throws KeyNotFoundException, and types other than the two
        // handled are ignored.
        Dictionary<string, object> YTDic = Json.Deserialize(s) as Dictionary<string, object>;

        string st = YTDic["type"].ToString();

        switch (st)
        {
            case "redPoint":
                string orderNum = YTDic["content"].ToString();
                // For a content of "3", m_ActivityNum becomes 3 and "OnActiveNumChange" is
                // broadcast with 3. int.Parse throws if the content is not an integer.
                m_ActivityNum = int.Parse(orderNum);
                Messenger.Broadcast("OnActiveNumChange", m_ActivityNum);
                break;
            case "event":
                if (null != AudioManager.instance)
                {
                    AudioManager.instance.PlayEffectSoundByType(ClipType.BACKBUTTON);
                }
                break;
        }
    }

    public void SetAMSParameters()
    {
        // Nothing is sent unless the account service returns RET_OK for the stored record.
        if (ApolloCallResult.RET_OK == ApolloAccountService.Instance.GetRecord(ref m_loginfo))
        {
            String appId = string.Empty;        // 游戏Appid
            String game = string.Empty;         // 游戏渠道 'qq' or 'wx'
            String openId = m_loginfo.OpenId;   // 游戏登陆用户的openid
            String accessToken = string.Empty;  // 授权登陆相关token
            String platform = string.Empty;     // 平台，'qq'填2,'wx'填1
            String partion = string.Empty;      // 用户大区id（IEG内部大区定义) 非ieg不用管
            String roleId = string.Empty;       // 游戏角色ID
            partion = NetworkSystem.Instance.m_partition.ToString();

            //根据平台，填写不同的参数
            ApolloTokenType tokenType = ApolloTokenType.QQAccess;
            // A QQ record sends QQAppID, "qq", "2" and the QQAccess token. Every other platform is
            // treated as the wx branch and sends WXAppID, "wx", "1" and the WXAccess token.
            if (m_loginfo.Platform == ApolloPlatform.QQ)
            {                   //qq 登陆
                appId = ApolloPara.StaticVariables.QQAppID.ToString();
                game = "qq";
                platform = "2";
            }
            else
            {                                               //wechat登陆
                appId = ApolloPara.StaticVariables.WXAppID.ToString();
                tokenType = ApolloTokenType.WXAccess;

                game = "wx";
                platform = "1";
            }
            ApolloToken token = m_loginfo.GetToken(tokenType);
            accessToken = token.Value;
            roleId = "0";
            //设置活动按钮参数
            if (m_activeManager != null)
            {
                // The last argument is the literal "0", so the roleId local is not passed.
                m_activeManager.CallStatic("setParameters", appId, openId, accessToken, game, platform, partion, "0");
            }
        }
    }
}
