/*
 * Fills an icon cell for a tank role at a given rank. The name text comes colored by rank, the
 * frame sprite is picked by rank, and the icon sprite name comes from the role's config record.
 */
using UnityEngine;
using conf;

public class TankRoleIconItem : MonoBehaviour
{
	public UILabel NameLab;
	public UISprite RankSpr;
	public UISprite Icon;

	public void UpdateItem(int id,int iRank)
	{
		ResCtrlSystem resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		if (resSystem == null)
			return;
		
		conf.ResTankRole resTankRole = resSystem.resTankRole.GetRecord(id);
		if (resTankRole == null)
			return;
		
		if (NameLab != null)
		{
            NameLab.text = CTankRoleSystem.GetColorTankNameByID(id, iRank);
		}
		if (RankSpr != null)
		{
            RankSpr.spriteName = CItemSystem.GetRankSpriteName(iRank);
		}
		if (Icon != null)
		{
			Icon.spriteName = Common.UTF8ByteToString(resTankRole.szTankIcon);
		}
	}
}
