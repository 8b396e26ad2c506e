/*
 * Fills a raider card from the raider, bag item and skill tables: name with rank suffix and color,
 * stars, rank frame, a photo loaded by resource ID, and up to four skill icons.
 */
using UnityEngine;
using cs;
using conf;
public class SoldierCardLoot : MonoBehaviour {

    public UILabel lbName;
    public UISprite Frame;
    public UITexture Photo;
    public UISprite[] Skills;       //智将卡片的技能显示
    public StarGroup Star;          //卡片星数显示

    //刷新卡片内容
    public void RefreshContent(int iResID, int iRank, int iStar)
    {
        ResRaider stResRaider = ResCtrlSystem.instance.resRaider.GetRecord(iResID);
        ResItem stBag = ResCtrlSystem.instance.resItemBag.GetRecord(iResID);
        // Both records are required; if either is missing, the card is left as it was.
        if (stResRaider == null || stBag == null)
        {
            return;
        }
        Texture2D stPhoto = Resources.Load<Texture2D>("GUI Atlas/Soldier/" + iResID);
        if (stPhoto != null)
        {
            Photo.mainTexture = stPhoto;
        }
        else
        {
            // A missing texture clears the photo rather than keeping the previous raider's image.
            Photo.mainTexture = null;
        }
        lbName.text = Common.UTF8ByteToString(stBag.szName) + CItemSystem.GetColorSubRank(iRank);
        lbName.color = CItemSystem.GetColorByRank(iRank);
        Star.SetStarIcon(iStar);
        Frame.spriteName = CItemSystem.GetRankSpriteName(iRank);
        // Four skill slots are read, so Skills needs at least four entries; a zero ID or a missing
        // skill record leaves that slot's sprite unchanged.
        for (int i = 0; i < 4; ++i)
        {
            if (stResRaider.SkillID[i] == 0)
            {
                continue;
            }
            ResSkill stSkill = ResCtrlSystem.instance.resSkill.GetRecord(stResRaider.SkillID[i]);
            if (stSkill == null)
            {
                continue;
            }
            Skills[i].spriteName = Common.UTF8ByteToString(stSkill.szIcon);
        }
    }	
}
