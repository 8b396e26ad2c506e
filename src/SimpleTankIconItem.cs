/*
 * Fills a tank icon widget from the tank role table, storing the id before any lookup so it stays
 * readable even when the lookup fails. The name text comes from the tank role system, coloured by
 * rank, and the icon sprite from the record; subclasses hook in by overriding DrawItem, which is
 * called last.
 */
using UnityEngine;
using conf;
using cs;

public class SimpleTankIconItem : MonoBehaviour
{
    public UILabel NameLab;
    public UILabel LevelLab;
    public UISprite Icon;
    public UISprite RankSpr;
    public GameObject StarsGo;
    [HideInInspector]
    public int m_iTankID;
    public void UpdateItem(int id, int level = 1, int iRankLv = 1, int iStarLv = 1)
    {
        m_iTankID = id;
        ResCtrlSystem resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if (resSystem == null)
        {
            return ;
        }
        ResTankRole info = resSystem.resTankRole.GetRecord(id);
        if (info == null)
        {
            return;
        }
        if (NameLab != null)
        {
			NameLab.text =CTankRoleSystem.GetColorTankNameByID(id,iRankLv);

        }

        if (LevelLab != null)
        {
            LevelLab.text = "Lv."+ level.ToString();
        }

        if (RankSpr != null)
        {
            RankSpr.spriteName = CItemSystem.GetRankSpriteName(iRankLv);
        }

        if (Icon != null)
        {
            Icon.spriteName = Common.UTF8ByteToString(info.szTankIcon);
        }

        if (StarsGo != null)
        {
            StarGroup star = StarsGo.GetComponent<StarGroup>();
            if (star != null)
            {
                star.SetStarIcon(iStarLv);
            }
        }
        DrawItem();

    }
    /// <summary>
    /// Empty hook, reached only when both the resource system and the tank record were found.
    /// </summary>
    protected virtual void DrawItem()
    {

    }
}
