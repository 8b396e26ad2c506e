/*
 * Drives one skill row on a soldier's skill-upgrade panel. Setting SkillID fills the icon, name
 * and descriptions from the skill table. Level shows the level label and locks the row at 90 or
 * above. Quality decides whether the slot given by Index is unlocked and looks up the upgrade
 * cost. Quality reads SoldierId, Index and the current level, and SkillID reads Level for its
 * effect text, so both should be set after those values. The upgrade button sends the skill id up
 * the hierarchy for a parent to handle.
 */
using UnityEngine;
using System;
using conf;

/// <summary>
/// 奇兵技能强化Cell的UI控件组合
/// </summary>
public class SoldierSkillUpgradeCell : MonoBehaviour
{
    /// <summary>
    /// 奇兵ID
    /// </summary>
    [HideInInspector]
    public int SoldierId;
    /// <summary>
    /// 是奇兵身上的第几个技能
    /// </summary>
    [Tooltip ("是奇兵身上的第几个技能")]
    public int Index;
    //以下为技能Cell的UI控件
    public UISprite Icon;
    public UILabel LbName;
    public UILabel LbDesc1;
    public UILabel LbDesc2;
    public UILabel LbNum;
    public UILabel LbLock;
    public UILabel LbLevel;
    public UIButton BtnUpgrade;
    
    //技能Cell的数据
    private int _id;
	/// <summary>
	/// 技能id
	/// </summary>
    public int SkillID{
        get { return _id;}
        // Setting the id the row already holds skips the table lookup and only rebuilds the effect
        // text from the current Level, so re-assigning the same id after a level change refreshes
        // it. Because _id starts at 0, a first assignment of 0 also takes this branch rather than
        // the reset below.
        set {
			//如果再次设置相同的技能id,通常代表了升级操作
			if(_id == value)
			{
				//这里只更新了士兵技能功能描述
				LbDesc1.text = Common.GetSkillFunDesc(_id, Level);
				return ;
			}
			
			
            _id = value;
            // A non-positive id clears the texts and disables the button. The id is still stored,
            // so OnClickUpgrade's check later rejects it.
            if(_id <= 0)
            {
                BtnUpgrade.isEnabled = false;
                Reset();
                return ;
            }
            ResCtrlSystem res = CGameRoot.GetGameSystem<ResCtrlSystem>();
            ResSkill rs = res.resSkill.GetRecord(_id);
            // When no record matches, the previous icon and texts stay as they were.
            if(rs != null)
            {
				Icon.atlas = UIResPool.GetInstance().GetAtlas("ItemGUI");
                Icon.spriteName = Common.ByteToString(rs.szIcon);
                LbName.text = Common.UTF8ByteToString(rs.szName);
                LbDesc1.text = Common.GetSkillFunDesc(_id, Level);
                LbDesc2.text = Common.UTF8ByteToString(rs.szDesc);				
            }
        }
    }
    private int _lv;
    public int Level{
        get {return _lv;}
        set {
            _lv = value;
            // Levels of 0 or below hide the label; level 3, for example, shows "Lv.3".
            if(_lv <= 0)
            {
                NGUITools.SetActive(LbLevel.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(LbLevel.gameObject, true);
                LbLevel.text = "Lv." + _lv.ToString();
            }
            // At 90 or more the row counts as maxed, so the lock text is set and the button
            // disabled. The lock label's visibility is left to Quality, and levels below 90 do not
            // re-enable the button here.
            if(_lv >= 90)
            {
                LbLock.text = "<已经满级>";
                BtnUpgrade.isEnabled = false;
            }
        }
    }
    
    //技能强化开放分级，属性来自奇兵
    private int _quality;
    public int Quality{
        set {
            _quality = value;
            bool opened = false;
            string unlockStr = string.Empty;
            
            // Each slot index unlocks at a quality threshold: index 0 at 1, 1 at 2, 2 at 3 and 3
            // at 6. Any other index stays locked, with an empty name in the lock text.
            if(Index == 0)
            {
                opened = _quality >= 1;
                unlockStr = "白品";
            }
            else if(Index == 1)
            {
                opened = _quality >= 2;				
                unlockStr = "绿品";
            }
            else if(Index == 2)
            {
                opened = _quality >= 3;
                unlockStr = "蓝品";
            }
            else if(Index == 3)
            {
                opened = _quality >= 6;
                unlockStr = "紫品";
            }

            if(opened)
            {
                NGUITools.SetActive(LbNum.gameObject, true);
                // Once the slot is unlocked, the lock label appears only at max level, and the
                // button is enabled only below 90.
                NGUITools.SetActive(LbLock.gameObject, _lv >= 90);
                BtnUpgrade.isEnabled = _lv < 90;
                //查看升级需要的材料数目
                int id = SoldierId * 100 + (Index+1);
                id = id * 1000 + (Level+1);
                ResCtrlSystem res = CGameRoot.GetGameSystem<ResCtrlSystem>();
                ResRaiderSkillUpConf rr = res.resRaiderSkillLevelCost.GetRecord(id);
                if(rr != null)
                {
                    LbNum.text = rr.iCost.ToString();
                }
                else
                {
                    LbNum.text = "--";
                }
            }
            else
            {
                NGUITools.SetActive(LbNum.gameObject, false);
                NGUITools.SetActive(LbLock.gameObject, true);
                BtnUpgrade.isEnabled = false;
                LbLock.text = "<升至" + unlockStr + "解锁>";
            }
        }
    }

    void OnEnable()
    {
        // Re-applies the max-level state on enable.
        if (SoldierId > 0 && _lv >= 90)
        {
            LbLock.text = "<已经满级>";
            BtnUpgrade.isEnabled = false;
        }
    }
    
    //技能强化消息，通知上级的UI消息
    public void OnClickUpgrade()
    {
        if(_id > 0)
        {
            // DontRequireReceiver lets the message go unanswered without raising an error.
            SendMessageUpwards("OnClickUpgradeSkill", _id, SendMessageOptions.DontRequireReceiver);
        }
    }
    
    //重置UI界面
    private void Reset()
    {
        Icon.spriteName = null;
        LbName.text = string.Empty;
        LbDesc1.text = string.Empty;
        LbDesc2.text = string.Empty;
        LbNum.text = string.Empty;
        LbLock.text = string.Empty;
    }
}
