/*
 * Gives the player a five-second choice when the endless tower time runs out. The countdown
 * restarts in real time each time the panel is enabled. Either button sends a time-extend request
 * with its type and hides the panel. If neither is chosen in time, the game is ended as a loss
 * once.
 */
using UnityEngine;
using cs;
using COMMON;


public class ExtendTimeUI : MonoBehaviour
{
    public UILabel TickLab;

    private const int m_iExtendTimeLimit = 5;       //超过战斗规定时间后再来一次的限时5秒
    private float m_fExtendEndTick;
    private bool m_bGameOver;

	void Start () 
    {	
	}
	
	// Update is called once per frame
	void Update () 
    {
        OnExtendTick();
	}

    void OnEnable()
    {
        // realtimeSinceStartup is not scaled by Time.timeScale, so the countdown keeps running
        // while the battle is paused.
        m_fExtendEndTick = Time.realtimeSinceStartup + m_iExtendTimeLimit;
    }

    //采用普通延长时间
    public void OnNormalExtend()
    {
        SendExtendMsg((int)ReviveType.REVIVE_NORMAL_TIMEOUT);
        gameObject.SetActive(false);
    }

    //采用强制延长时间
    public void OnStrongExtend()
    {
        SendExtendMsg((int)ReviveType.REVIVE_HENCEFORTH_TIMEOUT);
        gameObject.SetActive(false);
    }

    //时间延时期限计时
    private void OnExtendTick()
    {
        if (TickLab != null && !m_bGameOver)
        {
            // Example: 4.2 seconds after enabling, 0.8 seconds remain, which shows as 1. Ceil
            // keeps the value at 0 until a full second past the deadline, when it becomes -1 and
            // the game ends.
            int timeLeft = (int)Mathf.Ceil(m_fExtendEndTick - Time.realtimeSinceStartup);
            if (timeLeft >= 0)
            {
                TickLab.text = "还剩 " + timeLeft.ToString() + " 秒";
            }
            else
            {
                //时间延长计时完毕即战斗失败
                GameManager gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
                if (gameManager != null)
                {
                    gameManager.GameOverImm(false);
                    // Stops later frames from ending the game again.
                    m_bGameOver = true;
                }
            }
        }

    }

	/// <summary>
    /// 无尽之塔增加时间请求  
	/// </summary>
	/// <param name="type"></param>
    public void SendExtendMsg(byte type)
    {
        CSCltPkgBody pkg_clt = new CSCltPkgBody();
        pkg_clt.construct((long)cs.CS_CMD_TYPE.CS_CMD_BATTLE);
        pkg_clt.stBattle.chOp                                                         = (sbyte)BATTLE_RESULT_TYPE.BATTLE_RESULT_TIMEEXTEND;
        pkg_clt.stBattle.stBattleData.construct((long)BATTLE_RESULT_TYPE.BATTLE_RESULT_TIMEEXTEND);
        pkg_clt.stBattle.stBattleData.stTimeExtend.bType                              = type;

        INetworkSystem networkSystem = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        networkSystem.SendMsg(pkg_clt, cs.CS_CMD_TYPE.CS_CMD_BATTLE);
    }
}
