/*
 * Shows a star-up result popup that compares a soldier's stats before and after. ShowResult fills
 * in the names, the old and new values, and each row's difference with an arrow sprite. Awake
 * records the open time and hides the clip panel. Start optionally spawns a background effect
 * under a UIEffectQueuer child, waits one second, then steps the clip offset down in six steps of
 * 0.4 s. OnClose ignores close requests within two seconds of Awake and otherwise destroys the
 * popup.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using cs;

public class SoldierStarUpResult : MonoBehaviour
{
    public SoldierIcon Photo;
    public StarGroup Star1;
    public StarGroup Star2;
    public UILabel LbNames;
    public UILabel LbValuesOrigin;
    public UILabel LbValuesUp;
    /// <summary>
    /// ShowResult sets six entries, one per compared row, so at least six sprites are needed.
    /// </summary>
    public UISprite[] Arrows;
    public UILabel LbvaluesAdd;
    public UIPanel ClipMask;
    public GameObject PrefabBackgroundEffect;

    /// <summary>
    /// Level-relative time taken at Awake, used for OnClose's delay.
    /// </summary>
    private float _startTime = 0;

    private void Awake()
    {
        _startTime = Time.timeSinceLevelLoad;
        // The panel stays hidden until Start's one-second wait ends.
        ClipMask.alpha = 0f;
    }

    IEnumerator Start()
    {
        if (PrefabBackgroundEffect != null)
        { 
            UIEffectQueuer ueq = GetComponentInChildren<UIEffectQueuer>();
            if (ueq != null)
            {
                GameObject eff = Instantiate(PrefabBackgroundEffect) as GameObject;
                eff.transform.parent = ueq.transform;
                eff.transform.localPosition = Vector3.zero;
                eff.transform.localScale = Vector3.one;
                ueq.Reset();
            }
        }
        yield return new WaitForSeconds(1.0f);
        ClipMask.alpha = 1f;
        // The clip offset starts at y 184 and drops by 30 each step: 154, 124 and so on down to 4
        // after the sixth step, about 2.4 s after the wait.
        Vector2 offset = new Vector2(0, 184f);
        for (int i = 0; i < 6;i++ )
        {
            offset.y -= 30f;
            ClipMask.clipOffset = offset;
            yield return new WaitForSeconds(0.4f);
        }

    }

    public void ShowResult(SoldierData origin, SoldierData current)
    {
        Photo.SoldierID = current.id;
        // The previous star count is shown as current.star - 1, so origin.star is never read.
        Star1.SetStarIcon(current.star - 1);
        Star2.SetStarIcon(current.star);
        // values holds origin's special values reordered to match current's type order. A current
        // type found in none of origin's three stays 0. When current has types, origin's types
        // must also be non-null.
        int[] values = new int[3];
        LbNames.text = string.Format("{0}:\n{1}:\n{2}:",
            Common.GetAttrNameByID((int)BASE_ATTR_TYPE.ATTR_TANK_MAXHP), Common.GetAttrNameByID((int)BASE_ATTR_TYPE.ATTR_TANK_ATK),
            Common.GetAttrNameByID((int)BASE_ATTR_TYPE.ATTR_TANK_DEFEND));
        LbValuesOrigin.text = string.Format("{0}\n{1}\n{2}", origin.hp, origin.attack, origin.defence);
        LbValuesUp.text = string.Format("{0}\n{1}\n{2}", current.hp, current.attack, current.defence);
        if (current.SpeicialPropertyTypes != null)
        {
            for(int i = 0; i < 3; i++)
            {
                if(current.SpeicialPropertyTypes[i] == origin.SpeicialPropertyTypes[0])
                {
                    values[i] = origin.special0;
                }
                else if(current.SpeicialPropertyTypes[i] == origin.SpeicialPropertyTypes[1])
                {
                    values[i] = origin.special1;
                }
                else if(current.SpeicialPropertyTypes[i] == origin.SpeicialPropertyTypes[2])
                {
                    values[i] = origin.special2;
                }
            }
            // The highest non-zero type index picks how many special rows show, and negative
            // values display as 0.
            if (current.SpeicialPropertyTypes[2] > 0)
            {
                LbNames.text = string.Format("{0}:\n{1}:\n{2}:\n{3}:\n{4}:\n{5}:",
                    Common.GetAttrNameByID((int)BASE_ATTR_TYPE.ATTR_TANK_MAXHP), Common.GetAttrNameByID((int)BASE_ATTR_TYPE.ATTR_TANK_ATK),
                    Common.GetAttrNameByID((int)BASE_ATTR_TYPE.ATTR_TANK_DEFEND),
                    Common.GetAttrNameByID((int)current.SpeicialPropertyTypes[0]), Common.GetAttrNameByID((int)current.SpeicialPropertyTypes[1]),
                    Common.GetAttrNameByID((int)current.SpeicialPropertyTypes[2]));
                LbValuesOrigin.text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}", origin.hp, origin.attack, origin.defence,
                    values[0] < 0 ? 0 : values[0], values[1] < 0 ? 0 : values[1], values[2] < 0 ? 0 : values[2]);
                LbValuesUp.text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}", current.hp, current.attack, current.defence,
                    current.special0 < 0 ? 0 : current.special0, current.special1 < 0 ? 0 : current.special1, 
                    current.special2 < 0 ? 0 : current.special2);
            }
            else if (current.SpeicialPropertyTypes[1] > 0)
            {
                LbNames.text = string.Format("{0}:\n{1}:\n{2}:\n{3}:\n{4}:",
                    Common.GetAttrNameByID((int)BASE_ATTR_TYPE.ATTR_TANK_MAXHP), Common.GetAttrNameByID((int)BASE_ATTR_TYPE.ATTR_TANK_ATK),
                    Common.GetAttrNameByID((int)BASE_ATTR_TYPE.ATTR_TANK_DEFEND),
                    Common.GetAttrNameByID((int)current.SpeicialPropertyTypes[0]), Common.GetAttrNameByID((int)current.SpeicialPropertyTypes[1]));
                LbValuesOrigin.text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}", origin.hp, origin.attack, origin.defence,
                    values[0] < 0 ? 0 : values[0], values[1] < 0 ? 0 : values[1]);
                LbValuesUp.text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}", current.hp, current.attack, current.defence,
                    current.special0 < 0 ? 0 : current.special0, current.special1 < 0 ? 0 : current.special1);
            }
            else if (current.SpeicialPropertyTypes[0] > 0)
            {
                LbNames.text = string.Format("{0}:\n{1}:\n{2}:\n{3}:",
                    Common.GetAttrNameByID((int)BASE_ATTR_TYPE.ATTR_TANK_MAXHP), Common.GetAttrNameByID((int)BASE_ATTR_TYPE.ATTR_TANK_ATK),
                    Common.GetAttrNameByID((int)BASE_ATTR_TYPE.ATTR_TANK_DEFEND),
                    Common.GetAttrNameByID((int)current.SpeicialPropertyTypes[0]));
                LbValuesOrigin.text = string.Format("{0}\n{1}\n{2}\n{3}", origin.hp, origin.attack, origin.defence,
                    values[0] < 0 ? 0 : values[0]);
                LbValuesUp.text = string.Format("{0}\n{1}\n{2}\n{3}", current.hp, current.attack, current.defence,
                    current.special0 < 0 ? 0 : current.special0);
            }
        }

        // The difference column always has six lines and sets all six arrows, whatever number of
        // rows the other labels show.
        string strAdd = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}",
            Compare(0, current.hp, origin.hp),
            Compare(1, current.attack, origin.attack),
            Compare(2, current.defence, origin.defence),
            Compare(3, current.special0, values[0]),
            Compare(4, current.special1, values[1]),
            Compare(5, current.special2, values[2]));
        LbvaluesAdd.text = strAdd;
    }

    public void OnClose()
    {
        // Close requests within two seconds of Awake are ignored. A popup opened at 10.0 and
        // clicked at 11.5 stays open.
        if (Time.timeSinceLevelLoad - _startTime < 2.0f)
            return;
        Destroy(gameObject);
    }

    private string Compare(int index, int value1, int value2)
    {
        // An old value of -1 marks an absent attribute. An equal new value shows nothing; any
        // other value is shown as is, with the "jiantou" sprite.
        if (value2 == -1) //没有属性
        {
            if (value1 == value2)
            {
                Arrows[index].spriteName = string.Empty;
                return string.Empty;
            }
            else
            {
                Arrows[index].spriteName = "jiantou";
                return value1.ToString();
            }
        }
        // Otherwise the size of the change is returned and its sign picks the sprite. 120 vs 100
        // gives "20" with jiantou, 80 vs 100 gives "20" with jiantou_suo, and equal values give
        // "0" with no sprite.
        int k = value1 - value2;
        if (k > 0)
            Arrows[index].spriteName = "jiantou";
        else if(k < 0)
        {
            Arrows[index].spriteName = "jiantou_suo";
        }
        else
        {
            Arrows[index].spriteName = string.Empty;
        }
        return Mathf.Abs(k).ToString();
    }
}
