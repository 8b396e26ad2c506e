/*
 * Sets up the manual-refresh dialog of a shop each time it is shown, using ShopID, which must be
 * set before activation. When the player has used every refresh, it shows the next VIP level, or
 * the reached-max part at the top VIP level; otherwise it shows the next refresh number and its
 * cost.
 */
using UnityEngine;

public class RefreshShop : MonoBehaviour 
{
    public GameObject refreshPart;
    public GameObject refreshInUse;
    public GameObject refreshUseOut;

    public GameObject reachMaxPart;

    public UILabel refreshCostLabel;
    public UILabel refreshCountLabel;

    public UISprite m_ScoreIcon;
    public UILabel useOutNextVIP;

    public int ShopID;

    void OnEnable()
    {
        bool bUseOut = CItemSystem.instance.IsSelfRefreshUseOut(ShopID);
        //处于战斗中时，特殊控制
        if(CPlayerSystem.instance.FunUiIsNeedHide((int)conf.ResSvrFuncID.SVR_FUNC_ID_RECHARGE))
        {
            // In this branch the VIP hint is never shown: the in-use part stays visible, and being
            // used out only switches between the refresh part and the reached-max part.
            refreshPart.SetActive(!bUseOut);
            reachMaxPart.SetActive(bUseOut);
            refreshInUse.SetActive(true);
            refreshUseOut.SetActive(false);
        }
        else
        {
            refreshInUse.SetActive(!bUseOut);
            refreshUseOut.SetActive(bUseOut);

            bool bVIPReachMax = CPlayerSystem.instance.IsVIPLevelReachMax();
            if ( bUseOut &&  !bVIPReachMax )
            {
                //下次vip等级指示
                int curVIPLevel = CPlayerSystem.instance.payInfo.iVipLevel;
                // Example: VIP level 3 shows 4.
                useOutNextVIP.text = (curVIPLevel + 1).ToString();
            }
            
            bool bReachMax = bUseOut && bVIPReachMax;
            refreshPart.SetActive(!bReachMax);
            reachMaxPart.SetActive(bReachMax);
        }

        if ( !bUseOut )
        {
            // Shows the number of the refresh about to be bought: after 2 refreshes it shows 3.
            // Both labels are left as they were when refreshes are used out.
            refreshCountLabel.text = (CItemSystem.instance.GetSelfRefreshCount(ShopID) + 1).ToString();
            refreshCostLabel.text = CItemSystem.instance.GetSelfRefreshCost(ShopID).ToString();
        }
    }

    public void SetScoreIcon(string iconName)
    {
        if (m_ScoreIcon != null)
        {
            m_ScoreIcon.spriteName = iconName;
        }
    }
}
