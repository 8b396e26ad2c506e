/*
 * Formats a soldier's attribute lines into a paired name label and value label, using NGUI color
 * tags. PropertySlots lists three attributes for each of slots 1 to 3, and Contains uses it to
 * decide which attributes belong to a slot. SetProperty highlights the given attributes that
 * belong to the slot and then lists the slot's remaining attributes in grey with blank values.
 * SetFixProperty lists every given attribute and greys those outside the slot.
 * FormatNormalProperties and FormatSpecialProperties write base and special stats from
 * SoldierData, while Reset, Show and Hide handle the empty and visibility states.
 */
using UnityEngine;
using System;
using System.Text;
using conf;
using cs;

[Serializable]
public class SoldierSpecialAttrs
{
    public UILabel PropertyName;
    public UILabel PropertyValue;

    /// <summary>
    /// Row slot-1 holds one slot's three attributes. The methods index it with slot - 1, so slot
    /// must be 1 to 3 there; Contains returns false outside that range.
    /// </summary>
    public static BASE_ATTR_TYPE[,] PropertySlots = new BASE_ATTR_TYPE[,]{{ BASE_ATTR_TYPE.ATTR_TANK_CRITICAL_DAMAGE_RATIO, BASE_ATTR_TYPE.ATTR_TANK_HIT_RATE, BASE_ATTR_TYPE.ATTR_AMMO_ATK_SPEED },
        { BASE_ATTR_TYPE.ATTR_TANK_ATTACK_RATIO, BASE_ATTR_TYPE.ATTR_TANK_CRITICAL_RATIO, BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_RANGE}, { BASE_ATTR_TYPE.ATTR_TANK_MOVESPEED, BASE_ATTR_TYPE.ATTR_TANK_EVADE_RATE, BASE_ATTR_TYPE.ATTR_TANK_ANTICRITICAL_RATE }};

    public string FormatNormalProperties(SoldierData sd)
    {
        if (sd == null)
            return string.Empty;
        // Defence is included only when it is positive: hp 100, attack 20 and defence 0 give two
        // lines, "+100" and "+20". The string is returned rather than assigned, so the caller
        // picks the label.
        if (sd.defence > 0)
        {
            return string.Format("+{0}\n+{1}\n+{2}", sd.hp, sd.attack, sd.defence);
        }
        else
        {
            return string.Format("+{0}\n+{1}", sd.hp, sd.attack);
        }
    }

    public void FormatSpecialProperties(SoldierData sd)
    {
        if (sd == null)
            return;
		
        // Types are paired with special0, special1 and special2 by position, and the highest
        // non-zero index picks the line count. When [1] and [2] are both zero, one line is still
        // written from [0], and the array must hold at least three entries.
        BASE_ATTR_TYPE[] specialProperties = sd.SpeicialPropertyTypes; //5种属性中特殊的3
        if (specialProperties[2] > 0)
        {
            PropertyName.text = string.Format("{0}：\n{1}：\n{2}：", Common.GetAttrNameByID((int)specialProperties[0]), Common.GetAttrNameByID((int)specialProperties[1]), Common.GetAttrNameByID((int)specialProperties[2]));
            PropertyValue.text = string.Format("+{0}\n+{1}\n+{2}", sd.special0.ToString(), sd.special1.ToString(), sd.special2.ToString());
        }
        else if (specialProperties[1] > 0)
        {
            PropertyName.text = string.Format("{0}：\n{1}：", Common.GetAttrNameByID((int)specialProperties[0]), Common.GetAttrNameByID((int)specialProperties[1]));
            PropertyValue.text = string.Format("+{0}\n+{1}", sd.special0.ToString(), sd.special1.ToString());
        }
        else
        {
            PropertyName.text = Common.GetAttrNameByID((int)specialProperties[0]) + "：";
            PropertyValue.text = "+" + sd.special0.ToString();
        }
    }

    /// <summary>
    /// 显示角色的3条属性
    /// </summary>
    /// <param name="slot">属性插槽1，2，3</param>
    /// <param name="t1">第1条属性</param>
    /// <param name="v1">第1条属性值</param>
    /// <param name="t2">第2条属性</param>
    /// <param name="v2">第2条属性值</param>
    /// <param name="t3">第3条属性</param>
    /// <param name="v3">第3条属性值</param>
    public void SetProperty(int slot, BASE_ATTR_TYPE t1, int v1, BASE_ATTR_TYPE t2, int v2, BASE_ATTR_TYPE t3, int v3)
    {
        System.Text.StringBuilder sbCategoryName = new System.Text.StringBuilder();
        System.Text.StringBuilder sbAttrName = new System.Text.StringBuilder();
        System.Text.StringBuilder sbCategoryValue = new System.Text.StringBuilder();
        System.Text.StringBuilder sbAttrValue = new System.Text.StringBuilder();
        string strFixColor = "[C0EBF1]";
        string strAttrColor = "[ffE898]";
        string strNormalColor = "[A0A0A0]";
        bool hasValue = false;
        int index = -1;
        // attrs starts as a copy of the slot's three attributes. Each given attribute that is
        // shown is cleared from it, so whatever remains is listed afterwards in grey.
        BASE_ATTR_TYPE[] attrs = new BASE_ATTR_TYPE[3] { PropertySlots[slot - 1, 0], PropertySlots[slot - 1, 1], PropertySlots[slot - 1, 2] }; //记录各个位置的属性，用于判断是否显示无色属性
        // An attribute is shown only if its type and value are both positive and it belongs to the
        // slot. Otherwise it is skipped entirely, not greyed.
        if(t1 > 0 && v1 > 0 && Contains(slot, t1))
        {
            sbCategoryName.Append(strFixColor);
            sbCategoryName.Append(Common.GetAttrNameByID((int)t1));
            sbCategoryName.Append("：[-]");
            sbAttrValue.Append(strAttrColor);
            sbAttrValue.Append("+");
            sbAttrValue.Append(v1.ToString());
            sbAttrValue.Append("[-]");
            hasValue = true;
            // A negative index leaves attrs unchanged.
            index = Common.ArrayIndexOf(attrs, t1);
            if (index >=0)
                attrs[index] = BASE_ATTR_TYPE.ATTR_NULL; //去除该属性
        }
        if (t2 > 0 && v2 > 0 && Contains(slot, t2))
        {
            // A newline goes before every entry except the first, so both labels keep the same
            // line count and their rows stay aligned.
            if (hasValue)
            {
                sbCategoryName.Append("\n");
            }
            sbCategoryName.Append(strFixColor);
            sbCategoryName.Append(Common.GetAttrNameByID((int)t2));
            sbCategoryName.Append("：[-]");
            if (hasValue)
            {
                sbAttrValue.Append("\n");
            }
            sbAttrValue.Append(strAttrColor);
            sbAttrValue.Append("+");
            sbAttrValue.Append(v2.ToString());
            sbAttrValue.Append("[-]");
            hasValue = true;
            index = Common.ArrayIndexOf(attrs, t2);
            if (index >= 0)
                attrs[index] = BASE_ATTR_TYPE.ATTR_NULL;
        }
        if (t3 > 0 && v3 > 0 && Contains(slot, t3))
        {
            if (hasValue)
            {
                sbCategoryName.Append("\n");
            }
            
            sbCategoryName.Append(strFixColor);
            sbCategoryName.Append(Common.GetAttrNameByID((int)t3));
            sbCategoryName.Append("：[-]");
            if (hasValue)
            {
                sbAttrValue.Append("\n");
            }
            sbAttrValue.Append(strAttrColor);
            sbAttrValue.Append("+");
            sbAttrValue.Append(v3.ToString());
            sbAttrValue.Append("[-]");
            hasValue = true;
            index = Common.ArrayIndexOf(attrs, t3);
            if (index >= 0)
                attrs[index] = BASE_ATTR_TYPE.ATTR_NULL;
        }
        // Suppose slot 2 gets t1 = ATTR_TANK_ATTACK_RATIO and v1 = 5, with the rest empty. That
        // name shows in the fixed color with "+5", then critical ratio and shoot range follow in
        // grey.
        for (int i = 0; i < 3; i++)
        {
            if (attrs[i] == BASE_ATTR_TYPE.ATTR_NULL)
                continue;
            if (hasValue)
            {
                sbCategoryName.Append("\n");
            }
            sbCategoryName.Append(strNormalColor);
            sbCategoryName.Append(Common.GetAttrNameByID((int)attrs[i]));
            sbCategoryName.Append("：[-]");
            if (hasValue)
            {
                sbAttrValue.Append("\n");
            }
            // A single space fills the value column, so each grey name line still has a matching
            // value line.
            sbAttrValue.Append(" ");
            hasValue = true;
        }
        PropertyName.text = sbCategoryName.ToString() + sbCategoryValue.ToString();
        PropertyValue.text = sbAttrName.ToString() + sbAttrValue.ToString();
    }

    /// <summary>
    /// 设置属性栏固定的3个属性
    /// </summary>
    /// <param name="slot">属性插槽1，2，3</param>
    /// <param name="t1">第1条属性</param>
    /// <param name="v1">第1条属性值</param>
    /// <param name="t2">第2条属性</param>
    /// <param name="v2">第2条属性值</param>
    /// <param name="t3">第3条属性</param>
    /// <param name="v3">第3条属性值</param>
    public void SetFixProperty(int slot, BASE_ATTR_TYPE t1, int v1, BASE_ATTR_TYPE t2, int v2, BASE_ATTR_TYPE t3, int v3)
    {
        System.Text.StringBuilder sbCategoryName = new System.Text.StringBuilder();
        System.Text.StringBuilder sbAttrValue = new System.Text.StringBuilder();
        string strFixColor = "[C0EBF1]";
        string strAttrColor = "[6D7F77]";
        string strNormalColor = "[A0A0A0]";
        bool isOpened = false; //该属性是否开放
        bool hasValue = false; //是否已显示属性
        // Unlike SetProperty, every attribute with a positive type and value is listed. Membership
        // in the slot only picks the colors, and attributes outside the slot are grey in both
        // labels.
        if(t1 > 0 && v1 > 0 )
        {
            isOpened = Contains(slot, t1);
            sbCategoryName.Append(isOpened ? strFixColor : strNormalColor);
            sbCategoryName.Append(Common.GetAttrNameByID((int)t1));
            sbCategoryName.Append("：[-]");
            sbAttrValue.Append(isOpened ? strAttrColor : strNormalColor);
            sbAttrValue.Append("+");
            sbAttrValue.Append(v1.ToString());
            sbAttrValue.Append("[-]");
            hasValue = true;
        }
        if (t2 > 0 && v2 > 0)
        {
            // isOpened is recomputed for each entry, so one attribute's color never carries over
            // to the next.
            isOpened = Contains(slot, t2);
            if (hasValue)
            {
                sbCategoryName.Append("\n");
            }
            sbCategoryName.Append(isOpened ? strFixColor : strNormalColor);
            sbCategoryName.Append(Common.GetAttrNameByID((int)t2));
            sbCategoryName.Append("：[-]");
            if (hasValue)
            {
                sbAttrValue.Append("\n");
            }
            sbAttrValue.Append(isOpened ? strAttrColor : strNormalColor);
            sbAttrValue.Append("+");
            sbAttrValue.Append(v2.ToString());
            sbAttrValue.Append("[-]");
            hasValue = true;
        }
        if (t3 > 0 && v3 > 0)
        {
            isOpened = Contains(slot, t3);
            if (hasValue)
            {
                sbCategoryName.Append("\n");
            }
            sbCategoryName.Append(isOpened ? strFixColor : strNormalColor);
            sbCategoryName.Append(Common.GetAttrNameByID((int)t3));
            sbCategoryName.Append("：[-]");
            if (hasValue)
            {
                sbAttrValue.Append("\n");
            }
            sbAttrValue.Append(isOpened ? strAttrColor : strNormalColor);
            sbAttrValue.Append("+");
            sbAttrValue.Append(v3.ToString());
            sbAttrValue.Append("[-]");
            hasValue = true;
        }
        PropertyName.text = sbCategoryName.ToString();
        PropertyValue.text = sbAttrValue.ToString();
    }

    /// <summary>
    /// 已开未开属性栏的值显示
    /// </summary>
    /// <param name="slot">属性插槽1，2，3</param>
    public void Reset(int slot)
    {
        // Shows all three of the slot's attributes in grey with no values. A slot outside 1 to 3
        // indexes past the array and throws IndexOutOfRangeException.
        PropertyName.text = string.Format("[A0A0A0]{0}\n{1}\n{2}[-]",
            Common.GetAttrNameByID((int)PropertySlots[slot - 1, 0]),
            Common.GetAttrNameByID((int)PropertySlots[slot - 1, 1]),
            Common.GetAttrNameByID((int)PropertySlots[slot - 1, 2]));
        PropertyValue.text = string.Empty;
    }

    public void Show()
    {
        // SetActiveSelf toggles only these two label objects, not their parent.
        NGUITools.SetActiveSelf(PropertyName.gameObject, true);
        NGUITools.SetActiveSelf(PropertyValue.gameObject, true);
    }

    public void Hide()
    {
        NGUITools.SetActiveSelf(PropertyName.gameObject, false);
        NGUITools.SetActiveSelf(PropertyValue.gameObject, false);
    }

    /// <summary>
    /// Linear scan of the slot's row. For example, Contains(2, ATTR_AMMO_SHOOT_RANGE) is true and
    /// Contains(1, ATTR_AMMO_SHOOT_RANGE) is false.
    /// </summary>
    private bool Contains(int slot, BASE_ATTR_TYPE t)
    {
        if (slot < 1 || slot > 3)
            return false;
        for (int i = 0; i < 3; i++)
        {
            if (PropertySlots[slot - 1, i] == t)
                return true;
        }
        return false;
    }
}
