/*
 * Fills a small icon widget from the resource item table: a single record lookup by id supplies
 * the name and icon sprite, while level, rank and star count come straight from the caller's
 * arguments and each default to 1.
 */
using UnityEngine;
using conf;
using cs;

public class SimpleSoliderIconItem : MonoBehaviour
{
    public UILabel NameLab;
    public UILabel LevelLab;
    public UISprite Icon;
    public UISprite RankSpr;
    public GameObject StarsGo;
    public void UpdateItem(int id, int level = 1, int iRankLv = 1, int iStarLv = 1)
    {
        ResCtrlSystem resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if (resSystem == null)
        {
            return ;
        }
        // Nothing is reset when the system or the record is missing, so the widget keeps whatever
        // it last showed.
        ResItem info = resSystem.resItemBag.GetRecord(id);
        if (info == null)
        {
            return;
        }
        if (NameLab != null)
        {
            NameLab.text = Common.UTF8ByteToString(info.szName);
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
            Icon.spriteName = Common.ByteToString(info.szIcon);
        }

        if (StarsGo != null)
        {
            StarGroup star = StarsGo.GetComponent<StarGroup>();
            if (star != null)
            {
                star.SetStarIcon(iStarLv);
            }
        }
    }
}
