/*
 * Keeps one-vs-N arena data in a lazily created static singleton. Other code stores the server's
 * UI info, fight data and per-rank score lists here, and UI code reads them back. Score lists are
 * time-stamped with Time.time and count as stale after 10 seconds. For the fight scene, it gives
 * each player GID a random local head picture that stays fixed until ResetHeadList, with loaded
 * textures cached by path. It also reads arena values from the hard-code table and checks the
 * player's level before opening the arena UI.
 */
using UnityEngine;
using System.Collections.Generic;
using cs;

/// <summary>
/// A score list together with the Time.time at which it was stored.
/// </summary>
internal class SteelScoreInfo
{
    public float refreshTime;
    public OneVsNRankScoreList scoreData;
}

public class PVEData
{
    /// <summary>
    /// Each member's numeric value is its index into the arena hard-code table, so reordering
    /// members changes which value is read.
    /// </summary>
    public enum ONVSN_HARCODE
    {
        REFRESH_COST = 0,       // 对手列表刷新费用
        BUY_TICKET,             // 买票费用
        FORCE_FIGHT,            // 强制挑战的费用
        TIME_SPACE,             // 强制挑战的冷却时间
        TIMES_EVERYDAY,         // 每天最多可以挑战的次数
        MIN_PLAYERLEVEL,        // 最低开放等级
        ENEMY_HP_RATION,        // 敌人血量系数
        ENEMY_ATK_RATION,       // 敌人伤害系数
        PLAYER_HP_RATION,       // 玩家血量系数
        PLAYRER_ATK_RATION,     // 玩家伤害系数
        ENEMY_AMMO_CD,          // 敌人随机技能CD
        PLAYER_AMMO_CD,         // 玩家随机技能CD
    };

    private cs.OneVsNBaseUIDataS m_uiInfoS;
    // 战斗列表相关
    private cs.OneVsNFightDataS m_FightDataS;

    // 天梯等级
    private int m_SteelLevel;

    Dictionary<int, SteelScoreInfo> m_ScoreDic;

    // 以下数据用作Fight scene中读取头像
    private Dictionary<ulong, int> m_HeadNumList = new Dictionary<ulong, int>();
    /// <summary>
    /// Loaded head textures keyed by resource path, so each picture is loaded only once.
    /// </summary>
    private Dictionary<string, Texture> m_TextureList = new Dictionary<string, Texture>();

    public PVEData()
    {
        
    }

    private static PVEData ins = null;

    public static string GetLevelDesc(int level)
    {
        string[] temp = { "青铜", "白银", "黄金", "铂金", "钻石", "王者" };
        // Levels 0 to 5 map to the six tier names in order; for example, 2 gives the third name.
        // Any other level gives the unknown text.
        if (level < 0 || level > 5)
        {
          return "未知";  
        } 
        return temp[level];
    }
    private static PVEData instance
    {
        get
        {
            if (ins == null)
            {
                ins = new PVEData();
                // The score dictionary is created together with the singleton, so the score
                // methods can use it without null checks.
                ins.m_ScoreDic = new Dictionary<int, SteelScoreInfo>();
            }
            return ins;
        }
    }

    public static int SteelLevel
    {
        get { return instance.m_SteelLevel; }
        set { instance.m_SteelLevel = value; }
    }

    public static OneVsNBaseUIDataS GetUIInfo()
    {
        return instance.m_uiInfoS;
    }

    public static void SetUiInfo(OneVsNBaseUIDataS info)
    {
        instance.m_uiInfoS = info;
    }

    public static void SetSteelFightData(OneVsNFightDataS data)
    {
        instance.m_FightDataS = data;
    }

    public static OneVsNFightDataS GetSteelFightData()
    {
        return instance.m_FightDataS;
    }

    public static TRankTankInfo GetTankInfoWithIndex(int index)
    {
        if (instance.m_FightDataS == null)
        {
            return null;
        }
        // An out-of-range index or missing fight data returns null here, 0 in GetTankResID and
        // empty in GetPlayerName.
        if (index < 0 || index >= instance.m_FightDataS.astEnemyDataList.Length)
        {
            return null;
        }
        return instance.m_FightDataS.astEnemyDataList[index].stUserInfo.stSelFightTank;
    }

    public static int GetTankResID(int index)
    {
        if (instance.m_FightDataS == null)
        {
            return 0;
        }
        if (index < 0 || index >= instance.m_FightDataS.astEnemyDataList.Length)
        {
            return 0;
        }
        return instance.m_FightDataS.astEnemyDataList[index].stUserInfo.stSelFightTank.iID;
    }

    public static string GetPlayerName(int index)
    {
        if (instance.m_FightDataS == null)
        {
            return string.Empty;
        }
        if (index < 0 || index >= instance.m_FightDataS.astEnemyDataList.Length)
        {
            return string.Empty;
        }
        return Common.UTF8ByteToString(instance.m_FightDataS.astEnemyDataList[index].stUserInfo.szNickName);
    }

    public static OneVsNModeEndDataC GetFightDataForReport()
    {
        if (instance.m_FightDataS == null)
        {
            return null;
        }

        // The report refers to the same enemy array as the stored fight data rather than to a
        // copy.
        return new OneVsNModeEndDataC()
        {
            iEnemyCount = instance.m_FightDataS.iEnemyCount,
            astEnemyDataList = instance.m_FightDataS.astEnemyDataList,
        };
    }

    public static void SetScoreData(OneVsNRankScoreList scoreInfo)
    {
        // Score lists are keyed by their rank ID, and a newer list for the same rank replaces the
        // older one and its time stamp.
        int iLevel = scoreInfo.bRankID;
        if (instance.m_ScoreDic.ContainsKey(iLevel))
        {
            instance.m_ScoreDic[iLevel].refreshTime = Time.time;
            instance.m_ScoreDic[iLevel].scoreData = scoreInfo;
        }
        else
        {
            SteelScoreInfo tmp = new SteelScoreInfo();
            tmp.refreshTime = Time.time;
            tmp.scoreData = scoreInfo;
            instance.m_ScoreDic.Add(iLevel, tmp);
        }
    }

    public static bool needRefreshScoreData(int iLevel)
    {
        if (instance.m_ScoreDic.ContainsKey(iLevel))
        {
            // For example, a list stored at 100 s needs a refresh at 111 s but not at 105 s. An
            // unknown rank always needs one.
            if (Time.time - instance.m_ScoreDic[iLevel].refreshTime > 10)
            {
                return true;
            }
            return false;
        }
        return true;
    }

    public static OneVsNRankScoreList GetScoreData(int iLevel)
    {
        if (instance.m_ScoreDic.ContainsKey(iLevel))
        {
            return instance.m_ScoreDic[iLevel].scoreData;
        }
        return null;
    }

    public static int steelToRankLevel(int Vslevel)
    {
        // Converts a 1-based arena level to a rank ID; level 1 maps to CS_TOP_RANK_BRONZE.
        return Vslevel+(int)CS_TOP_RANK_TYPE.CS_TOP_RANK_BRONZE - 1;
    }

    public static int GetCostHardCodeValue(int index)
    {
        // Reads the arena one-vs-N hard-code entry at this index, scaled by CLIENT_SCALE_FACTOR.
        return Common.GetHardCodeValue((int)(Hardcode.HARDCODE_ARENA_1VSN_DATA), index, CLIENT_CONSTDATA.CLIENT_SCALE_FACTOR);
    }

    public static void ResetHeadList()
    {
        instance.m_HeadNumList.Clear();
        instance.m_TextureList.Clear();
    }

    public static Texture GetHeadTexture(ulong gid)
    {
        int iHeadNum = 0;
        if (instance.m_HeadNumList.ContainsKey(gid))
        {
            iHeadNum = instance.m_HeadNumList[gid];
        }
        else
        {
            // Random.Range with int bounds excludes the upper bound, so the head number is 1 to
            // 12. For example, 7 loads "Textures/PVPPlayerHead/JJC_H7".
            iHeadNum = UnityEngine.Random.Range(1, 13);
            instance.m_HeadNumList.Add(gid, iHeadNum);
        }
        string texPath = "Textures/PVPPlayerHead/JJC_H" + iHeadNum;
        if (instance.m_TextureList.ContainsKey(texPath))
        {
            return instance.m_TextureList[texPath];
        }
        Texture tex = Resources.Load(texPath) as Texture;
        instance.m_TextureList.Add(texPath, tex);
        return tex;
    }

    public static void OpenPVPUI()
    {
        int iLimLevel = PVEData.GetCostHardCodeValue((int)(PVEData.ONVSN_HARCODE.MIN_PLAYERLEVEL));
        // Players below the configured minimum level get notice 1202 instead of the arena screen.
        if (iLimLevel > CPlayerSystem.instance.roleData.iLevel)
        {
            SysNotice.instance.AddNotice(1202);
            return;
        }
        GUIControl.instance.ShowGUI(GUIState.STEELARENA, true);
    }
}
