/*
 * Displays one soldier's card, with its portrait, name, quality frame, stars, role label and skill
 * icons. RefreshContent fills all of these from a SoldierData. UpgradeQuality and UpgradeStar
 * later repaint only the parts that depend on quality or stars. On Start, an optional background
 * effect is spawned under the child UIEffectQueuer, and clicking the card destroys it.
 */
using UnityEngine;
using cs;
/// <summary>
/// 奇兵卡组信息面板
/// </summary>
public class SoldierCardPanel : MonoBehaviour {
    /// <summary>
    /// 姓名标签
    /// </summary>
    public UILabel lbName;
    /// <summary>
    /// 边框对象
    /// </summary>
    public UISprite Frame;
    /// <summary>
    /// 头像对象
    /// </summary>
    public UITexture Photo;
    /// <summary>
    /// 技能图标列表
    /// </summary>
    public UISprite[] Skills;
    /// <summary>
    /// 品阶标签
    /// </summary>
    public UILabel lbRank;
    /// <summary>
    /// 星级对象
    /// </summary>
    public StarGroup Star;
    /// <summary>
    /// 外层效果预制
    /// </summary>
    public GameObject PrefabBackgroundEffect;
    void Start()
    {
        if (PrefabBackgroundEffect != null)
        {
            // The effect is added only when both the prefab and a UIEffectQueuer somewhere below
            // this object exist; otherwise Start does nothing.
            UIEffectQueuer qu = GetComponentInChildren<UIEffectQueuer>();
            if (qu != null)
            {
                GameObject go = Instantiate(PrefabBackgroundEffect) as GameObject;
                go.transform.parent = qu.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                // Reset is called only after the new instance has been parented under the queuer
                // and given a zero offset and unit scale.
                qu.Reset();
            }
        }
    }
    /// <summary>
    /// 刷新界面上的奇兵数据内容
    /// </summary>
    /// <param name="sd"></param>
    public void RefreshContent(SoldierData sd)
    {
        // The portrait is looked up by soldier id under the Soldier atlas folder. If no texture is
        // found, the photo is cleared so the previous soldier's image does not stay on the card.
        Texture2D texPhoto = Resources.Load<Texture2D>("GUI Atlas/Soldier/" + sd.id);
        if (texPhoto != null)
        {
            Photo.mainTexture = texPhoto;
        }
        else
        {
            Photo.mainTexture = null;
        }

        lbName.text = sd.name + CItemSystem.GetColorSubRank(sd.quality);
        lbName.color = CItemSystem.GetColorByRank(sd.quality);
        Star.SetStarIcon(sd.star);
        Frame.spriteName = CItemSystem.GetRankSpriteName(sd.quality);
        // A role of 0 or below means no role, so the label is emptied rather than indexing the
        // role name table.
        if (sd.role > 0) lbRank.text = SoldierDefinitions.GetRankName(sd.role);
        else lbRank.text = string.Empty;

        if (sd.skills != null)
        {
            ResCtrlSystem rs = CGameRoot.GetGameSystem<ResCtrlSystem>();
            // Four skill slots are always walked, so both Skills and sd.skills need at least four
            // entries. A null icon widget, or a skill id with no config record, leaves that slot's
            // sprite unchanged.
            for (int i = 0; i < 4; i++)
            {
                if (Skills[i] == null) continue;

                conf.ResSkill rec = rs.resSkill.GetRecord(sd.skills[i].iID);
                if (rec == null) continue;

                Skills[i].spriteName = Common.UTF8ByteToString(rec.szIcon);
            }
        }
    }

    /// <summary>
    /// 提升了品质
    /// </summary>
    /// <param name="sd"></param>
    public void UpgradeQuality(SoldierData sd)
    {
        // Null data is ignored here, and only the quality frame and the coloured name are redrawn.
        if(sd == null)return;
        Frame.spriteName = CItemSystem.GetRankSpriteName(sd.quality);
        lbName.text = sd.name + CItemSystem.GetColorSubRank(sd.quality);
        lbName.color = CItemSystem.GetColorByRank(sd.quality);
    }

    /// <summary>
    /// 星级提升
    /// </summary>
    /// <param name="star"></param>
    public void UpgradeStar(int star)
    {
        Star.SetStarIcon(star);
    }

    /// <summary>
    /// Any click on the card removes the whole panel object.
    /// </summary>
    void OnClick()
    {
        GameObject.Destroy(gameObject);
    }
}
