/*
 * Shows one leaderboard row from a user rank record and opens the user detail panel for that
 * record when clicked. UpdateItem keeps the record for OnClick, and any widget left unassigned is
 * skipped.
 */
using UnityEngine;
using cs;

public class TopRankItem : MonoBehaviour
{
    public UILabel LevelLab;
    public UILabel NameLab;
    public UILabel ScoreLab;
    public UILabel IDLab;
    public UILabel RankLab;
    public UISprite RankSpr;
    public UITexture HeadImg;
    public UISprite m_QQMemberIcon;

    private CSUserRankInfo m_TempRankInfo;

    public void UpdateItem(CSUserRankInfo info)
    {
        m_TempRankInfo = info;
        if (HeadImg != null)
        {
            // The stored picture address is converted by the player system before the image
            // downloader loads it into HeadImg.
            string url = CPlayerSystem.GetUrlHeadFromQQOrWeixin (Common.ByteToString(info.stUserInfo.szPicUrl));
            ImageDownloader.Instance.LoadImage(url, HeadImg, null);
        }

        if (NameLab != null)
        {
            string strName = Common.UTF8ByteToString(info.stUserInfo.szNickName);
            NameLab.text = Common.GetShowName(strName);
        }

        if (LevelLab != null)
        {
            LevelLab.text = "Lv" + info.stUserInfo.bLevel;
        }

        if (ScoreLab != null)
        {
            ScoreLab.text = info.iValue.ToString();
        }

        if (IDLab != null)
        {
            IDLab.text = "ID:" + GUIDConvert.GUIDConvertStr(info.stUserInfo.ullGID);
        }

        if (RankLab != null)
        {
            RankLab.text = info.iRank.ToString();
        }

        if (RankSpr != null)
        {
            Common.GetRankTitleSprName(ref RankSpr, info.iRank);
        }

        if (m_QQMemberIcon != null)
        {
            bool IsBlueMember = false;
            // bIsSuperMember feeds IsBlueMember and bIsMember feeds IsSuperMember; keep this
            // mapping in step with the parameter order of GetQQMemberHead when changing either
            // side.
            if (info.stUserInfo.bIsSuperMember == 1)
            {
                IsBlueMember = true;
            }
            bool IsSuperMember = false;
            if (info.stUserInfo.bIsMember == 1)
            {
                IsSuperMember = true;
            }
            m_QQMemberIcon.spriteName = CPlayerSystem.instance.GetQQMemberHead(IsBlueMember, IsSuperMember);
        }
    }

    void OnClick()
    {
        // A row clicked before UpdateItem has run holds no record and opens nothing.
        if (m_TempRankInfo == null)
        {
            return;
        }
        GUIControl.instance.ShowGUI(GUIState.USERDETAIL, true);
        UserDetailPanel.instance.UpdateUI(m_TempRankInfo);
    }
}
