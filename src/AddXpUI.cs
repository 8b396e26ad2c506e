/*
 * Shows the experience gained by one of three kinds of unit: the player commander (SetRoleData), a
 * tank role (SetTankRole) or a raider (SetRaider). Each setter stores the old and new xp and
 * level, fills the name, picture and gain labels, then turns xp into start and end bar fractions
 * using that unit's level table. OnEnable passes those stored values to xpSlider, so a setter must
 * run before the object is activated. OnSliderFinish stops the scroll sound and, after a tank or
 * raider level-up, reveals the level-up panel.
 */
using UnityEngine;
using cs;
using GCGame.Table;
/// <summary>
/// 增加经验界面
/// </summary>
public class AddXpUI : MonoBehaviour {

	//界面
	public GameObject XPInfoGo;
	public UILabel XPLevel;
	public UILabel xpName;
	public UILabel addXP;
	public UISlider xpBar;						//要改为白色
	public UITexture headImg;					//增加玩家默认头像图片,例如坦克角色用personpicXXX
	public UISprite headSprite;					//用于替换为士兵图片
	public SoldierIcon soldierIcon;				//用于替换为奇兵图片

    public StarGroup starGroup;                 //星级

	//新增加的属性， 升级后额外显示
	public GameObject LevelUpGo;
	public UILabel UpOldLevel;					//升级之前等级
	public UILabel UpNewLevel;					//升级之后等级
	public UILabel[] UpAttrs;					//队伍属性更改描述
	/// <summary>
	/// These are set by whichever setter ran last and are never reset, so a failed table lookup
	/// leaves values from an earlier call in place.
	/// </summary>
	private int iXpBefore;						//初始xp
	private int iLevelBefore;					//初始等级
	private int iXpAfter;						//最终xp
	private int iLevelAfter;					//最终等级
	private int m_iPowerBefore;					//初始增加体力
	private int m_iPowerAfter;					//最终增加体力
	private bool bLevelUp;						//增加经验后是否升级
	//数据
	private RoleData newRoleData;
	private TankRoleDB newTankRole;
	private RaiderDB newRaider;
	/// <summary>
	/// This is true only after SetRoleData, which makes OnSliderFinish skip LevelUpGo for the
	/// commander; the tank and raider setters clear it so their level-ups show the panel.
	/// </summary>
	private bool bLevelUpEffMutex;				//升级特效是否互斥,例如只有一个提示升级特效

	public bool IsLevelUp {
		get {
			return bLevelUp;
		}
	}

	//加经验滚动条
	public SliderStep xpSlider;
	//设置加经验滚动条数值
	private float srcBarValue;
	/// <summary>
	/// These are the start and end fill fractions for the slider. If no lookup has succeeded yet,
	/// srcBarValue stays 0 and dstBarValue stays 1.
	/// </summary>
	private float dstBarValue = 1f;
	private int iLevelUpCount = 1;

	#region 接口

	/// <summary>
	/// This runs on every activation, so the stored xp values must already be set. LevelUpGo starts
	/// hidden and only OnSliderFinish can show it again.
	/// </summary>
	void OnEnable() {
		if(LevelUpGo != null) {
			LevelUpGo.SetActive(false);
		}
		BeginUpdateXPBar();
	}

	/// <summary>
	/// 开始刷新xp进度条
	/// </summary>
	public void BeginUpdateXPBar () {
		if(xpSlider == null) {
			return;
		}
		AudioManager.instance.PlayEffectSoundByType(ClipType.XPSCROLL, true);

        // The third argument is the number of levels gained plus one: 1 with no level-up, and 3
        // after two level-ups.
        xpSlider.StartStep(srcBarValue, dstBarValue, iLevelUpCount + 1);

	}

	//设置冒险者增加的经验
	public void SetRoleData (int iOldXp, int iOldLevel, RoleData roleData) {
		iXpBefore = iOldXp;
		iLevelBefore = iOldLevel;
		newRoleData = roleData;
		iXpAfter = (int)roleData.llXp;
		iLevelAfter = roleData.iLevel;
		bLevelUp = (iLevelAfter > iLevelBefore);
		bLevelUpEffMutex = true;

        CPlayerSystem playerSys = CGameRoot.GetGameSystem<CPlayerSystem>();
		// Without the player system this returns before the name, gain text, bar values and
		// level-up panel are filled.
		if(playerSys == null || playerSys.roleAccountData == null) {
			return;
		}

        string picUrl = CPlayerSystem.GetUrlHeadFromQQOrWeixin(Common.ByteToString(playerSys.roleAccountData.szPicUrl));
        Texture2D picTex = null;
        // The head picture changes only if ImageDownloader already holds a non-null texture for
        // this url; otherwise the previous texture stays.
        if (ImageDownloader.Instance.ImageDictionary.TryGetValue(picUrl, out picTex) && picTex != null)
        {
            headImg.mainTexture = picTex;
        }

		xpName.text = Common.UTF8ByteToString(playerSys.roleAccountData.szNickName);
		// The commander gain is a plain difference with no " + " prefix, unlike the tank and
		// raider paths.
		addXP.text = (iXpAfter - iXpBefore).ToString();
		InitCommanderBarValue();
		InitLevelUpPanel();
	}

	/// <summary>
	/// 初始化指挥官冒险者界面
	/// </summary>
	private void InitCommanderBarValue () {
		XPLevel.text = iLevelAfter.ToString();
		iLevelUpCount = iLevelAfter - iLevelBefore;

		//xp进度条设置数值
		conf.ResLevelUp srcLevelUp;

		// The commander table holds cumulative thresholds, so progress is measured from this
		// level's threshold. For example, with level 3 at 200, level 4 at 500 and 350 xp, the bar
		// starts at 150/300 = 0.5.
		srcLevelUp = ResCtrlSystem.instance.resLevelUp.GetRecord(iLevelBefore);
		conf.ResLevelUp sDstLevelUp = ResCtrlSystem.instance.resLevelUp.GetRecord(iLevelBefore + 1);
		if(srcLevelUp != null && sDstLevelUp != null) {
			srcBarValue = (float)(iXpBefore - srcLevelUp.iXP) / (sDstLevelUp.iXP - srcLevelUp.iXP);
		}

		srcLevelUp = ResCtrlSystem.instance.resLevelUp.GetRecord(iLevelAfter);
		conf.ResLevelUp sDstLevelUp1 = ResCtrlSystem.instance.resLevelUp.GetRecord(iLevelAfter + 1);

		if(srcLevelUp != null && sDstLevelUp1 != null) {
			dstBarValue = (float)(iXpAfter - srcLevelUp.iXP) / (sDstLevelUp1.iXP - srcLevelUp.iXP);
			// Only the end value is capped at 1; srcBarValue is left unclamped.
			dstBarValue = (dstBarValue > 1) ? 1 : dstBarValue;
		}
	}

	/// <summary>
	/// 初始化升级面板
	/// </summary>
	private void InitLevelUpPanel () {
		if(bLevelUp && UpOldLevel != null && UpNewLevel != null) {
			UpOldLevel.text = iLevelBefore.ToString();
			UpNewLevel.text = iLevelAfter.ToString();
			PowerLevelUp();				//计算体力
			
            // The attribute labels are filled only when at least three are assigned. [99ff00] is
            // an NGUI color tag that tints the arrow and the new level.
            if (UpAttrs.Length >= 3)
            {
                UpAttrs[0].text = iLevelBefore.ToString() + "  [99ff00]->" + iLevelAfter.ToString();
                UpAttrs[1].text = iLevelBefore.ToString() + "  [99ff00]->" + iLevelAfter.ToString();
                UpAttrs[2].text = m_iPowerAfter.ToString();
            }
		}
	}

	/// <summary>
	/// 升级所能增加的体力
	/// </summary>
	private void PowerLevelUp () {
		RecordTableData<conf.ResLevelUp> resTable = ResCtrlSystem.instance.resLevelUp;
		if(resTable != null) {
			conf.ResLevelUp OldPlayer = resTable.GetRecord(iLevelBefore);
			conf.ResLevelUp NewPlayer = resTable.GetRecord(iLevelAfter);
			if(OldPlayer != null) {
				m_iPowerBefore = OldPlayer.nTiliReward;
			}
			if(NewPlayer != null) {
				m_iPowerAfter = NewPlayer.nTiliReward;
			}
			else {
				// If the new level has no record, the reward shown in UpAttrs[2] falls back to the
				// old level's reward.
				m_iPowerAfter = m_iPowerBefore;
			}
		}
	}

	/// <summary>
	/// 设置坦克角色的显示,
	/// </summary>
	public void SetTankRole (int iOldXp, int iOldLevel, TankRoleDB tankRole) {
		iXpBefore = iOldXp;
		iLevelBefore = iOldLevel;
		newTankRole = tankRole;
		iXpAfter = tankRole.iXp;
		iLevelAfter = tankRole.nLevel;
		bLevelUp = (iLevelAfter > iLevelBefore);
		bLevelUpEffMutex = false;

		conf.ResTankRole resTankRole = ResCtrlSystem.instance.resTankRole.GetRecord(tankRole.iID);
 		// If the tank has no config record, everything below is skipped, including the stars, gain
 		// text and bar values.
 		if(resTankRole == null ) {
			return;
		}

        xpName.text = Common.UTF8ByteToString(resTankRole.szName);
        string tankPicName = Common.ByteToString(resTankRole.szTankPic);
        // A missing texture clears headImg rather than keeping the previous picture.
        Texture2D tankRoleTex = Resources.Load<Texture2D>("Textures/TankRole/" + tankPicName);
        if (tankRoleTex != null) {
            headImg.mainTexture = tankRoleTex;
        } else {
            headImg.mainTexture = null;
        }
        starGroup.SetStarIcon(tankRole.chStar);

        addXP.text = " + " + GetTankRoleXpDelta();
		InitTankBarValue();
	}

	/// <summary>
	/// 初始化战车升级数值
	/// </summary>
	private void InitTankBarValue () {
		XPLevel.text = iLevelAfter.ToString();
		iLevelUpCount = iLevelAfter - iLevelBefore;

		conf.ResTankRoleLevelCostConf srcRoleLevelCost;

		//xp进度条设置数值
		srcRoleLevelCost = ResCtrlSystem.instance.resTankRoleLevelCost.GetRecord(iLevelBefore + 1);
		if(srcRoleLevelCost != null) {
			// Tank xp counts within the current level, divided by the cost of reaching the next
			// level. For example, 30 xp with a level-3 cost of 120 starts the bar at 0.25.
			srcBarValue = (float)iXpBefore / (srcRoleLevelCost.iXP);
		}

		srcRoleLevelCost = ResCtrlSystem.instance.resTankRoleLevelCost.GetRecord(iLevelAfter + 1);
		if(srcRoleLevelCost != null) {
			dstBarValue = (float)iXpAfter / (srcRoleLevelCost.iXP);
            dstBarValue = (dstBarValue > 1) ? 1 : dstBarValue;
		}
	}

	/// <summary>
	/// 设置奇兵的显示
	/// </summary>
	/// <param name="iOldXp"></param>
	/// <param name="iOldLevel"></param>
	/// <param name="raider"></param>
	public void SetRaider (int iOldXp, int iOldLevel, RaiderDB raider) {
		iXpBefore = iOldXp;
		iLevelBefore = iOldLevel;
		newRaider = raider;
		iXpAfter = raider.iXp;
		iLevelAfter = raider.nLevel;
		bLevelUp = (iLevelAfter > iLevelBefore);
		bLevelUpEffMutex = false;


        starGroup.SetStarIcon(raider.chStar);
        if (soldierIcon != null)
        {
            soldierIcon.SoldierID = raider.iID;
        }
        
        addXP.text = " + " + GetRaiderXpDelta();
        InitRaiderBarValue();
	}

	/// <summary>
	/// 初始化奇兵升级数值
	/// </summary>
	private void InitRaiderBarValue () {
		XPLevel.text = iLevelAfter.ToString();
		iLevelUpCount = iLevelAfter - iLevelBefore;

		conf.ResRaiderLevelUpConf srcLevelUpRaider;

		//xp进度条设置数值
		srcLevelUpRaider = ResCtrlSystem.instance.resRaiderLevelCost.GetRecord(iLevelBefore);
		if(srcLevelUpRaider != null) {
			// The raider table is read at the current level itself, not at level + 1 as the tank
			// table is.
			srcBarValue = (float)(iXpBefore) / (srcLevelUpRaider.iXp);
		}

		srcLevelUpRaider = ResCtrlSystem.instance.resRaiderLevelCost.GetRecord(iLevelAfter);
		if(srcLevelUpRaider != null) {
			dstBarValue = (float)(iXpAfter) / (srcLevelUpRaider.iXp);
			dstBarValue = (dstBarValue > 1) ? 1 : dstBarValue;
		}
	}
	
	/// <summary>
	/// 坦克增加的经验
	/// </summary>
	/// <returns></returns>
	private int GetTankRoleXpDelta () {
		int iRetXp = 0;

		// Without a level-up the gain is the plain difference, and a negative result is logged and
		// shown as 0.
		if(!bLevelUp) {
			//只是经验的增长
			iRetXp = iXpAfter - iXpBefore;
			if(iRetXp < 0) {
				Debug.LogError("警报警报！！坦克经验出现负增长！！旧经验：" + iXpBefore + ", 新经验: " + iXpAfter);
				iRetXp = 0;
			}
		}
		else {
			//存在级别的增长，没有升级查看升级花费的经验
			conf.ResTankRoleLevelCostConf resTable = null;
			// This sums the remaining xp of the first level, the full costs of the middle levels
			// and the final xp. For example, going from level 2 with 30 xp to level 4 with 10 xp,
			// with costs of 100 for level 3 and 150 for level 4, gives 70 + 150 + 10 = 230.
			for(int i = iLevelBefore; i <= iLevelAfter; i++) {
				resTable = ResCtrlSystem.instance.resTankRoleLevelCost.GetRecord(i + 1);
				// A missing record is tolerated at the final level, because that step adds only
				// iXpAfter and never reads the record.
				if(resTable == null && i != iLevelAfter) {
					Debug.LogError("坦克角色等级升级消耗表中没有此等级: " + i);
					continue;
				}

				if(i == iLevelBefore) {
					//初始等级的时候要计算初始经验
					iRetXp += resTable.iXP - iXpBefore;
				}
				else if(i == iLevelAfter) {
					//最后一次等级的经验为最终经验
					iRetXp += iXpAfter;
				}
				else {
					//中间的为所升级的经验总量
					iRetXp += resTable.iXP;
				}
			}
		}

		return iRetXp;
	}

	/// <summary>
	/// 奇兵增加的经验
	/// </summary>
	/// <returns></returns>
	private int GetRaiderXpDelta () {
		int iRetXp = 0;

		if(!bLevelUp) {
			//只是经验的增长
			iRetXp = iXpAfter - iXpBefore;
			if(iRetXp < 0) {
				Debug.LogError("警报警报！！奇兵经验出现负增长！！奇兵id: " + newRaider.iID + ", 旧经验: " + iXpBefore + ", 新经验: " + iXpAfter);
				iRetXp = 0;
			}
		}
		else {
			//存在级别的增长，没有升级查看升级花费的经验
			conf.ResRaiderLevelUpConf resTable = null;
			for(int i = iLevelBefore; i <= iLevelAfter; i++) {
				// Here each step uses record i, and a missing record at any level, including the
				// last, is skipped.
				resTable = ResCtrlSystem.instance.resRaiderLevelCost.GetRecord(i);
				if(resTable == null) {
					Debug.LogError("奇兵成长消耗表中没有此等级: " + i);
					continue;
				}

				if(i == iLevelBefore) {
					//初始等级的时候要计算初始经验
					iRetXp += resTable.iXp - iXpBefore;
				}
				else if(i == iLevelAfter) {
					//最后一次等级的经验为最终经验
					iRetXp += iXpAfter;
				}
				else {
					//中间的为所升级的经验总量
					iRetXp += resTable.iXp;
				}
			}
		}

		return iRetXp;
	}

	/// <summary>
	/// 增加经验进度条完成处理
	/// </summary>
	public void OnSliderFinish () {
		AudioManager.instance.StopEffectSoundByType(ClipType.XPSCROLL);
		// The panel appears only for a tank or raider level-up, because the commander path sets
		// the mutex.
		if(bLevelUp && !bLevelUpEffMutex) {
			LevelUpGo.SetActive(true);
			AudioManager.instance.PlayEffectSoundByType(ClipType.LEVELUP, false);
		}
	}
	#endregion
}
