/*
 * VIP panel with two parts. The progress part shows the level computed from accumulated diamonds,
 * the next level and progress toward its threshold, and is refreshed whenever "UpdateRoleData"
 * arrives. The browsing part shows each level's privilege text, from 1 to _iMaxLevel, with arrows
 * to step between levels. When the server's VIP level rises above the last known one, a level-up
 * popup shows the new level and its text.
 */
using UnityEngine;
using cs;
using conf;

public class VIPPrivilege : MonoBehaviour 
{
    public UILabel curVIPLevel;
    public UILabel nextVIPLevel;
    public UISlider rechargeSlider;
    public SliderStep rechargeSliderStep;
    public UILabel progLabel;
    public GameObject nextLevelGo;
    public GameObject nextLevelCloseGo;

    public UILabel VIPLevel;
    public UILabel privilegeInfo;
    public GameObject leftArrow;
    public GameObject rightArrow;

    public GameObject VIPLevelUpGo;
    public UILabel VIPUpLevelNum;
    public UILabel VIPUpLevelDesc;

    int _iCurLevel;
    int _iMyLevel;
    int _iMyRechargeAmount;
    /// <summary>
    /// Kept at 10 only until Start sets it to the record count minus one, treating record 0 as
    /// level 0.
    /// </summary>
    int _iMaxLevel = 10;
    bool _bFirstShow = true;

    void Start()
    {
        _iMaxLevel = ResCtrlSystem.instance.resVipDesc.GetCount() - 1;

        Messenger.AddListener("UpdateRoleData", UpdateVIPInfo);
    }

    void OnEnable()
    {
        HideVIPLevelUp();
        ShowMyLevelInfo();
        // Reset after showing so the next UpdateVIPInfo sets the progress slider again.
        _bFirstShow = true;
    }

    void ShowMyLevelInfo()
    {
        ShowLevelInfo(_iMyLevel);
    }

    public void ShowNextLevelInfo()
    {
        if (_iCurLevel >= _iMaxLevel)
            return;

        ShowLevelInfo(++_iCurLevel);
    }

    public void ShowPreLevelInfo()
    {
        if (_iCurLevel <= 1)
            return;

        ShowLevelInfo(--_iCurLevel);
    }

    public void ShowLevelInfo(int iLevel)
    {
        // Clamps to 1 to _iMaxLevel: with 11 records the max is 10, so a request for 12 shows
        // level 10 and hides the right arrow.
        if (iLevel < 1)
            iLevel = 1;
        if (iLevel > _iMaxLevel)
            iLevel = _iMaxLevel;

        _iCurLevel = iLevel;

        ResVipDesc desc = ResCtrlSystem.instance.resVipDesc.GetRecord(iLevel);
        if (desc == null)
            return;

        VIPLevel.text = iLevel.ToString();
        privilegeInfo.text = Common.UTF8ByteToString(desc.szDesc);
        leftArrow.SetActive(iLevel > 1);
        rightArrow.SetActive(iLevel < _iMaxLevel);
    }

    public void UpdateVIPInfo()
    {
        if (CPlayerSystem.instance == null)
            return;

        int iVipLevel = CPlayerSystem.instance.payInfo.iVipLevel;
        // Compares the server level with the last level this panel computed; a drop is logged and
        // the whole update is skipped, leaving the display unchanged.
        int iDiff = iVipLevel - _iMyLevel;
        if (iDiff < 0)
        {
            Debug.LogError("充值等级不升反降，当前等级: " + _iMyLevel + ", 目标等级" + iVipLevel);
            return;
        }
        if (iDiff > 0)
            ShowVIPLevelUp(iVipLevel);

        int iAccu = CPlayerSystem.instance.roleData.iAccuDiamond;
        bool bChargeChange = iDiff > 0 || iAccu > _iMyRechargeAmount;
        // The shown level comes from accumulated diamonds through the record thresholds, not from
        // iVipLevel.
        _iMyLevel = GetVipLevelFromRecharge(iAccu);

        curVIPLevel.text = _iMyLevel.ToString();
        bool bMax = _iMyLevel >= _iMaxLevel;
        // At max level the next level is the max itself, so progress is measured against the top
        // threshold.
        int iNextLevel = bMax ? _iMaxLevel : _iMyLevel + 1;
        ShowNextLevelGo(bMax, iNextLevel);

        int iNextLevelRecharge = GetRechargeAmount(iNextLevel);
        if (progLabel != null)
            progLabel.text = iAccu + "/" + iNextLevelRecharge;

        // The slider is set only on the first update after enabling; a plain slider takes
        // precedence, and the step animation runs only without it and only when level or diamonds
        // grew, e.g. 300 of 500 gives 0.6.
        if (_bFirstShow)
        {
            if (rechargeSlider != null)
                rechargeSlider.value = (float)iAccu / (float)iNextLevelRecharge;
            else if (bChargeChange && rechargeSliderStep != null)
                rechargeSliderStep.StartStep(-1, (float)iAccu / (float)iNextLevelRecharge, iDiff + 1);
        }

        _bFirstShow = false;
        _iMyRechargeAmount = iAccu;
    }

    int GetVipLevelFromRecharge(int iRechargeAmount)
    {
        // Scans from the highest record down and returns the first index whose threshold is at
        // most the amount: with thresholds 0, 100, 500 an amount of 300 gives 1.
        for (int i = ResCtrlSystem.instance.resVipDesc.GetCount() - 1; i >= 0; i--)
        {
            ResVipDesc desc = ResCtrlSystem.instance.resVipDesc.GetRecordByIndex(i);
            if (desc == null)
                continue;

            if (desc.iAccuRecharge <= iRechargeAmount)
                return i;
        }

        // Reached only when every record is null or above the amount, and then reports the maximum
        // level.
        return _iMaxLevel;
    }

    int GetRechargeAmount(int iLevel)
    {
        ResVipDesc desc = ResCtrlSystem.instance.resVipDesc.GetRecord(iLevel);
        if (desc == null)
            return 0;

        return desc.iAccuRecharge;
    }

    void ShowNextLevelGo(bool bMax, int iNextLevel)
    {
        if (nextLevelGo == null)
            return;
        // If any of the three widgets is missing, none of them changes.
        if (nextLevelCloseGo == null)
            return;
        if (nextVIPLevel == null)
            return;

        nextLevelGo.SetActive(!bMax);
        nextLevelCloseGo.SetActive(bMax);
        if (!bMax)
            nextVIPLevel.text = iNextLevel.ToString();
    }

    void ShowVIPLevelUp(int iVipLevel)
    {
        if (VIPLevelUpGo != null)
            VIPLevelUpGo.SetActive(true);

        if (VIPUpLevelNum != null)
            VIPUpLevelNum.text = iVipLevel.ToString();

        if (ResCtrlSystem.instance == null)
            return;

        ResVipDesc vipDesc = ResCtrlSystem.instance.resVipDesc.GetRecord(iVipLevel);
        if (vipDesc == null)
            return;

        if (VIPUpLevelDesc != null)
            VIPUpLevelDesc.text = Common.UTF8ByteToString(vipDesc.szDesc);
    }

    public void HideVIPLevelUp()
    {
        // No null check here, so VIPLevelUpGo must be assigned, since OnEnable calls this.
        VIPLevelUpGo.SetActive(false);
    }
}
