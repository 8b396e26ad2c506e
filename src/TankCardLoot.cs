/*
 * Fills a tank card from the tank role record: name, a photo loaded from Textures/TankRole/ plus
 * the record's picture name, stars, and a rank frame. Each widget is optional, and a missing
 * record leaves the card unchanged.
 */
using UnityEngine;
using conf;
using cs;

public class TankCardLoot : MonoBehaviour {

    public UILabel lbName;
    public UISprite Frame;           
    public UITexture Photo;
    public StarGroup Star;      // 卡片星级

    //刷新卡片内容
    public void RefreshContent(int iTankID, int iRank, int iStar)
    {
        ResTankRole tankInfo = ResCtrlSystem.instance.resTankRole.GetRecord(iTankID);
        if (tankInfo == null) return;

        if (lbName != null)
        {
            lbName.text = Common.UTF8ByteToString(tankInfo.szName);
        }

        if (Photo != null)
        {
            string szResIconName = Common.UTF8ByteToString(tankInfo.szTankPic);

            const string TankIconPath = "Textures/TankRole/";
            string texUrl = TankIconPath + szResIconName;
            // Resources.Load returns null for a missing path, which clears the photo.
            Photo.mainTexture = Resources.Load(texUrl) as Texture;
        }

        if (Star != null)
        {
            Star.SetStarIcon(iStar);
        }

        if (Frame != null)
        {
            Frame.spriteName = CItemSystem.GetRankSpriteName(iRank);
        }
    }	
}
