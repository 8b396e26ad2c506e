/*
 * Result popup after a star-up. It shows the role picture, the star counts before and after, and
 * the changes in attributes and fight power. The before values are the current stats computed with
 * one star fewer at the same level and rank.
 */
using UnityEngine;
using conf;


public class TankRoleStarUpOkUI : MonoBehaviour
{
	public static TankRoleStarUpOkUI instance;

	public UITexture modelTex;
	public StarsSet OldStars;
	public StarsSet NewStars;
	public UIAttrListEx AttrList;
	
	void Awake()
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}

	public void UpdateUI(int iTankID)
	{
		conf.ResTankRole resTankRole = ResCtrlSystem.instance.resTankRole.GetRecord(iTankID);
		if (resTankRole == null)
			return;
		
		CTankRoleSystem tankRoleSystem = CGameRoot.GetGameSystem<CTankRoleSystem>();
		if (tankRoleSystem == null)
			return;
		
		cs.TankRoleDB tankRoleInfo = tankRoleSystem.GetTankRoleInfoByID(iTankID);
		if (tankRoleInfo == null)
			return;
		
		if (modelTex != null)
		{
			string strTexName = Common.UTF8ByteToString(resTankRole.szTankPic);
			string strTexPath = "Textures/TankRole/" + strTexName;
			modelTex.mainTexture = Resources.Load(strTexPath) as Texture;
		}
		
		// 星级变化
		if (OldStars != null)
		{
			// Example: a role now at 3 stars shows 2 old stars and 3 new ones.
			OldStars.SetStarsNum(tankRoleInfo.chStar - 1);
		}
		if (NewStars != null)
		{
			NewStars.SetStarsNum(tankRoleInfo.chStar);
		}

		// 属性变化列表
		if (AttrList != null)
		{
			// 第一个是老属性；第二个是新属性
            int[] oldAttrs, newAttrs;
			// Only the star argument differs between the two calls, which isolates the effect of
			// the star-up.
			tankRoleSystem.GetTankRoleAttrs(tankRoleInfo.iID, out oldAttrs,
												tankRoleInfo.nLevel, tankRoleInfo.chRank, tankRoleInfo.chStar - 1);
			tankRoleSystem.GetTankRoleAttrs(tankRoleInfo.iID, out newAttrs,
											tankRoleInfo.nLevel, tankRoleInfo.chRank, tankRoleInfo.chStar);

			// 属性条目列表
			AttrList.UpdateAttrListUI(oldAttrs, newAttrs);

			// 战力
			if (oldAttrs != null && newAttrs != null)
			{
				// The player system calculates fight power from each attribute array, and the two
				// results are shown as a from/to pair.
				int oldVal = CPlayerSystem.instance.CalcFightPower(oldAttrs);
				int newVal = CPlayerSystem.instance.CalcFightPower(newAttrs);
				AttrList.UpdateFightPowerUI(oldVal, newVal);
			}
		}
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}
}
