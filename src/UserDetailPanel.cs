/*
 * Detail popup for one ranked player. Awake publishes the live panel in the static instance and
 * OnDestroy clears it. UpdateUI needs ResCtrlSystem and does nothing without it; otherwise it
 * fills head image, name, level, ID, army rank, power, endless score, furthest stage, tank and
 * soldier icons. Each single widget is skipped when unassigned, but SoliderIcons must be assigned.
 */
using UnityEngine;
using cs;

public class UserDetailPanel : MonoBehaviour 
{
    static public UserDetailPanel instance = null;

    public UILabel LevelLab;
    public UILabel NameLab;
    public UILabel IDLab;
    public UILabel FightLab;
    public UILabel ScoreLab;
    public UILabel PassLab;
    public UISprite ArmyRank;
    public UITexture HeadImg;
    public SimpleTankIconItem TankIcon;
    public SimpleSoliderIconItem[] SoliderIcons;

    private CSUserRankInfo m_TempRankInfo;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void UpdateUI(CSUserRankInfo info)
    {
        ResCtrlSystem rcs = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if (rcs == null)
            return;

        m_TempRankInfo = info;

        if (HeadImg != null)
        {
            var imgUrl = CPlayerSystem.GetUrlHeadFromQQOrWeixin(Common.ByteToString(info.stUserInfo.szPicUrl));
            // The downloader gets the UITexture itself and sets the image on it.
            ImageDownloader.Instance.LoadImage(imgUrl, HeadImg, null);
        }

        if (NameLab != null)
        {
            var strName = Common.UTF8ByteToString(info.stUserInfo.szNickName); 
            NameLab.text = Common.GetShowName(strName);
        }
        
        if (LevelLab != null)
            LevelLab.text = "Lv" + info.stUserInfo.bLevel;

        if (IDLab != null)
            IDLab.text = "ID:" + GUIDConvert.GUIDConvertStr(info.stUserInfo.ullGID);

        if(ArmyRank != null)
        {
            // A rank with no record leaves the previous army-rank sprite.
            var rankResRecord = rcs.resRank.GetRecord(info.stUserInfo.bRank);
            if (rankResRecord != null)
                this.ArmyRank.spriteName = Common.ByteToString(rankResRecord.szIcon);
        }

        if (FightLab != null)
            FightLab.text = info.stUserInfo.dwBp.ToString();

        if(ScoreLab != null)
            ScoreLab.text = info.stUserInfo.dwEndlessScore.ToString();

        if(PassLab != null)
        {
            string strLab = string.Empty;
            int passid = (int)info.stUserInfo.dwPassID;
            // A pass ID of 0 or below shows an empty label; otherwise chapter X and stage index Y
            // give "第X章 第Y关".
            if (passid > 0)
            {
                var chapterId = PointsSystem.instance.GetChapterIDByStageID(passid);
                var stageId = PointsSystem.instance.GetStageIndexByID(passid); 
                strLab = "第" + chapterId + "章 第" + stageId.ToString() + "关";
            }

            PassLab.text = strLab;
        }

        TRankTankInfo tankInfo = info.stUserInfo.stSelFightTank;
        if(TankIcon != null)
            TankIcon.UpdateItem(tankInfo.iID, tankInfo.bLevel, tankInfo.bRank, tankInfo.bStar);

        // Each soldier slot reads astRaiderList at its own index, so that list needs at least
        // SoliderIcons.Length entries; the first bRaiderNum slots are filled and shown and the
        // rest hidden.
        for (int i=0; i<SoliderIcons.Length; ++i)
        {
            TRankRaiderInfo raiderInfo = tankInfo.astRaiderList[i];
            if (i < tankInfo.bRaiderNum)
            {
                SoliderIcons[i].UpdateItem(raiderInfo.iID, raiderInfo.bLevel, raiderInfo.bRank, raiderInfo.bStar);
                SoliderIcons[i].gameObject.SetActive(true);
            }
            else
            {
                SoliderIcons[i].gameObject.SetActive(false);
            }
        }
    }

    public void OnClose()
    {
        // Only hides the panel; instance stays set until the object is destroyed.
        this.gameObject.SetActive(false);
    }
}
