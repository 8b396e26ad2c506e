/*
 * Fills the end-of-battle score panel in Awake with data from EndlessFight: the total, the VIP and
 * bonus rates, the coins earned, and per-category scores and counts. EndlessFight.instance must
 * already be set when this Awake runs. It also hides the revive panel and listens for the battle
 * result to decide on the new-record flag.
 */
using UnityEngine;
using cs;

public class EndlessScorePanel:MonoBehaviour 
{
    public static EndlessScorePanel instance;

    public GameObject ScorePanelGO;

    public UILabel Score;
    public UILabel VIP;
    public UILabel AdditionVIP;
    public UILabel AdditionSoldier;
    public UILabel AdditionBuffScore;
    public UILabel AdditionBuffCoin;
    public UILabel Coin;
    public UILabel CoinAddition;

    public UILabel Score1;
    public UILabel Num1;
    public UILabel Score2;
    public UILabel Num2;
    public UILabel Score3;
    public UILabel Num3;

    public GameObject BreakFlag;
    
    void Awake()
    {
        instance = this;
         EndlessFight endlessFight = EndlessFight.instance;
         if (endlessFight.reviveUI != null)
         {
             NGUITools.SetActive(endlessFight.reviveUI, false);
         }

         Messenger.AddListener<CSBattleEndS>("OnGetFightReslutData", OnGetFightReslutData);
         NGUITools.SetActive(BreakFlag, false);

         // CollectScores adds the victory bonuses, but FightTotalScore below counts only the
         // multiplied buckets.
         EndlessScore scores = endlessFight.CollectScores();
         int totalScore = scores.FightTotalScore;
         Score.text = "+" + totalScore.ToString();
         VIP.text = CPlayerSystem.instance.payInfo.iVipLevel.ToString();

         // Only the part of the ratio above 1 is shown, as a percentage: 1.15 shows as 15%.
         float VipRatio = CPlayerSystem.instance.GetEndlessScoreVIPRatio() - 1f;  
         AdditionVIP.text = "+" + Mathf.FloorToInt(VipRatio * 100).ToString() + "%";
         AdditionSoldier.text = "+" + Mathf.FloorToInt(endlessFight.ScoreAddtion * 100).ToString()+"%";
         AdditionBuffScore.text = "+" + Mathf.FloorToInt(endlessFight.BuffScoreAddtion * 100).ToString()+"%";

         //金砖
         int coinNum = (int)(((float)totalScore / 100f) * (1 + endlessFight.CoinAddition + endlessFight.BuffCoinAddtion));
         Coin.text = coinNum.ToString();
         CoinAddition.text = "+" + Mathf.FloorToInt(endlessFight.CoinAddition * 100).ToString()+"%"; 
         AdditionBuffCoin.text = "+" + Mathf.FloorToInt(endlessFight.BuffCoinAddtion * 100).ToString() + "%";
        

	     Score1.text = Mathf.FloorToInt(scores.iBossScore).ToString();
         Num1.text = scores.iBossNum.ToString();

         Score2.text = Mathf.FloorToInt(scores.iEnemyScore).ToString();
         Num2.text = scores.iEnemyNum.ToString();

         // The third row merges map tiles and gold bricks, for both score and count.
         Score3.text = Mathf.FloorToInt(scores.iMapTileScore+scores.iGoldDrop).ToString();
         Num3.text = (scores.iMapTileNum+scores.iGoldNum).ToString();
	}

    void OnDestroy()
    {
        Messenger.RemoveListener<CSBattleEndS>("OnGetFightReslutData", OnGetFightReslutData);
    }

    public void ShowSelf()
    {
        ScorePanelGO.SetActive(true);
    }

    //获得历史记录
    void OnGetFightReslutData(CSBattleEndS battleData)
    {
        int OldHightScore = battleData.iBeforeBestScore;
        var newScore = EndlessFight.instance.CollectScores();
        int currScore = newScore.FightTotalScore;
        // The record flag appears only when the score is strictly higher than the previous best;
        // an equal score does not set it.
        if(currScore>OldHightScore)
        {
            NGUITools.SetActive(BreakFlag, true);
        }
    }

    public void OnClickReturn()
    {
        PointsSystem.instance.OpenMainSceneStageDlg(false);
    }

    public void OnClickShare()
    {
        SysNotice.instance.AddNotice("此功能尚未开放，敬请期待！");
    }
}
