/*
 * Shows one recharge offer: setting ID looks up its pay record and refreshes the widgets. IDs 1 to
 * 4 are handled as month cards and only switch the month-card objects (paid or free icon, sold-out
 * mark), leaving icon, count, bonus tip and price untouched. Any other ID with a record shows its
 * icon, total diamonds, bonus percentage and price.
 */
using UnityEngine;

public class RechargeItem : MonoBehaviour
{
    public UISprite Icon;
    public UILabel Count;
    public GameObject TipGo;
    public UILabel TipInfo;
    public UILabel Price;
    public GameObject NonMonthCharge;
    public GameObject MonthCharge;
    //月卡充值前图标
    public GameObject MonthPaidCharge;
    public GameObject MonthFreeCharge;
    public GameObject SoldOut;
    private int _iID;
    public int ID
    {
        get { return _iID; }
        // Assigning ID redraws at once, so the widgets must be wired before the first assignment.
        set{ _iID=value; Refresh(); }
    }

    public void Refresh()
    {
        conf.ResPayDesc conf = ResCtrlSystem.instance.resPayDesc.GetRecord(_iID);
        // An ID without a record leaves every widget as it was.
        if(conf==null) return;

        if(CheckMonthCard()) 
        {
            return;
        }

        Icon.spriteName = Common.ByteToString(conf.szIcon);
        // The count is paid plus bonus diamonds, e.g. 500 + 50 shows "x550".
        Count.text = "x" + (conf.iDiamond+conf.iPresent);
        int iPayFLag= CPlayerSystem.instance.payInfo.iPayFlag;
        bool hasTip = conf.iPresent>0;
        TipGo.SetActive(hasTip);
        if(hasTip)
        {
            // Integer percentage of the bonus over the paid diamonds, truncated: 50 * 100 / 500 =
            // 10, shown as "已赠送10%".
            int iDest= conf.iPresent*100/conf.iDiamond;
            TipInfo.text ="已赠送"+iDest+"%";
        }
        Price.text="￥"+conf.iMoney;
    }

    bool CheckMonthCard()
    {
        bool bMonth=IsMonthCard();
        bool bFreeMonth=IsFreeMonthCard();
        NonMonthCharge.SetActive(!bMonth);
        MonthCharge.SetActive(bMonth);
        // Non-month items stop here after showing the normal layout; the month-only objects are
        // not touched.
        if(!bMonth) return false;

        MonthPaidCharge.SetActive(!bFreeMonth);
        MonthFreeCharge.SetActive(bFreeMonth);
        SoldOut.SetActive(!CPlayerSystem.instance.IsMonthCardCanBuy());
        return true;
    }

    bool IsMonthCard()
    {
        return ID==1||ID==2||ID==3||ID==4;
    }
    bool IsFreeMonthCard()
    {
        return ID==2||ID==4;
    }
}
