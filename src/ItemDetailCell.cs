/*
 * One row of an item detail list. UpdateItem stores whether the row is an acquisition source. For
 * a source, the row name is parsed as a stage id and shown as chapter plus stage name. Clicking a
 * source row first checks that the stage can be played and shows the failure notice if not.
 * Otherwise it hides the get-way screen and opens stage selection.
 */
using UnityEngine;
using cs;
using System.Text;

public class ItemDetailCell : MonoBehaviour {


    public UILabel nameLab;
    public UISprite icon;
    private int m_iStageID;
    private bool m_bGetSrc;

    void OnClick()
    {
        if (!m_bGetSrc)
        {
            return;
        }

        string failureDesc = null;
        if (!PointsSystem.instance.CanStagePlay(m_iStageID, out failureDesc))
        {
            SysNotice.instance.AddNotice(failureDesc);
            return;
        }

        GUIControl.instance.ShowGUI(GUIState.ARMGETWAY, false);
        PointsSystem.instance.OpenStageSelect(m_iStageID, m_iStageID);
    }

    public void UpdateItem(ItemDetailInfo.DetailInfo detailInfo)
    {
        m_bGetSrc = detailInfo.bGetSrc;
        if (m_bGetSrc)
        {
            // A name that does not parse leaves m_iStageID at 0.
            int.TryParse(detailInfo.name, out m_iStageID);

            conf.ResPassDesc passDesc = PointsSystem.instance.GetPassDescRes(m_iStageID);
            // Without a pass description, the label and icon keep their previous values.
            if (passDesc == null)
                return;

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("第");
            strBuilder.Append(passDesc.iChapterID);
            strBuilder.Append("章-");
            strBuilder.Append(Common.UTF8ByteToString(passDesc.szName));

            nameLab.text = strBuilder.ToString();
        }
        else
        {
            nameLab.text = detailInfo.name;
        }

        icon.atlas = UIResPool.GetInstance().GetAtlas(detailInfo.atlas);
        icon.spriteName = detailInfo.icon;
    }
}
