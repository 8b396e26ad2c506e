/*
 * Holds one attribute's value as the sum of unit contributions keyed by source. AddAttrUnit and
 * DelAttrUnit store or drop a unit under the key from GetAttrUnitFuncID, then call CalAttrValue,
 * which rebuilds the value from every stored unit. A value written directly through the value
 * property lasts only until the next such recalculation. The min and max fields hold attribute
 * types, not numbers, and AttrData reads them to clamp against other attributes. UIShowAttrs with
 * CanAttrShow is a static list of the types the UI displays.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 属性数据抽象体了
///例如：攻击力，分为基础，装备，叠加，对加成
///最后属性类实现显示的值与实际进行计算的值的分离
/// </summary>
[System.Serializable]
    class Attr
    {
    cs.BASE_ATTR_TYPE attrID = cs.BASE_ATTR_TYPE.ATTR_NULL;
    
    //念力实际值，需要将战灵，符文中关联添加的属性计算在内
    ZalviniaSdtInt attrValue;

    /// <summary>
    /// Type of the attribute whose value is the lower bound; ATTR_NULL means unbounded. The bound
    /// is applied only by AttrData, not in this class.
    /// </summary>
    cs.BASE_ATTR_TYPE attrValueMin = cs.BASE_ATTR_TYPE.ATTR_NULL;
    cs.BASE_ATTR_TYPE attrValueMax = cs.BASE_ATTR_TYPE.ATTR_NULL;
    public Dictionary<long, cs.AttrUnit> AttrUnitList;  
    public static int[] UIShowAttrs = 
    {
        (int)cs.BASE_ATTR_TYPE.ATTR_HP, (int)cs.BASE_ATTR_TYPE.ATTR_MP,
        (int)cs.BASE_ATTR_TYPE.ATTR_ATTACK, (int)cs.BASE_ATTR_TYPE.ATTR_DEFENSE, 
        (int)cs.BASE_ATTR_TYPE.ATTR_MAGIC_ATTACK, (int)cs.BASE_ATTR_TYPE.ATTR_MAGIC_DEFENSE,
        (int)cs.BASE_ATTR_TYPE.ATTR_CRT_RATE, (int)cs.BASE_ATTR_TYPE.ATTR_CRT_HURT,
        (int)cs.BASE_ATTR_TYPE.ATTR_ADD_HURT, (int)cs.BASE_ATTR_TYPE.ATTR_MISS_RATE,
        (int)cs.BASE_ATTR_TYPE.ATTR_BLOCK_RATE,(int)cs.BASE_ATTR_TYPE.ATTR_FIRE,
        (int)cs.BASE_ATTR_TYPE.ATTR_RES_FIRE,(int)cs.BASE_ATTR_TYPE.ATTR_POISON,
        (int)cs.BASE_ATTR_TYPE.ATTR_RES_POISON,(int)cs.BASE_ATTR_TYPE.ATTR_ICE,
        (int)cs.BASE_ATTR_TYPE.ATTR_RES_ICE,(int)cs.BASE_ATTR_TYPE.ATTR_LIGHTNING,
        (int)cs.BASE_ATTR_TYPE.ATTR_RES_LIGHTING
    };
    public Attr()
    {
        AttrUnitList = new Dictionary<long, cs.AttrUnit>();
    }
    public cs.BASE_ATTR_TYPE ID
    {
        get
        {
            return attrID;
        }
        set
        {
            attrID = value;
        }
    }

    public int value
    {
        set
        {
            attrValue = value;
        }
        get
        {
            return attrValue;
        }
    }
    public cs.BASE_ATTR_TYPE min
    {
        set
        {
            attrValueMin = value;
        }
        get
        {
            return attrValueMin;
        }
    }
    public cs.BASE_ATTR_TYPE max
    {
        set
        {
            attrValueMax = value;
        }
        get
        {
            return attrValueMax;
        }
    }
    
    public bool IsAttrUnitExist(long key)
    {
        return AttrUnitList.ContainsKey(key);
    }

    public static long GetAttrUnitFuncID(cs.AttrUnit attrUnit)
    {
        // Packs source ID, source type and base attribute into one key: source 3, type 2 and base
        // 5 give 30,020,005. Calc type and value are not part of the key, so a new unit from the
        // same source replaces the old one.
        return (long)attrUnit.iAttrSrcID * 10000000 + attrUnit.chAttrSrcType * 10000 + attrUnit.nAttrBaseID;
    }

    public void CalAttrValue()
    {
        //计算加成
        Int32 ValAdd = 0;
        //对加成
        Int32 ValMul = 0;

        foreach (long attrunitkey in AttrUnitList.Keys)
        {
            cs.AttrUnit attrunit = AttrUnitList[attrunitkey];
            switch (attrunit.chAttrCalcType)
            {
                case (sbyte)cs.ATTR_CALC_TYPE.ATTR_CALC_TYPE_ADD:
                    ValAdd += attrunit.iValue;
                    break;
                case (sbyte)cs.ATTR_CALC_TYPE.ATTR_CALC_TYPE_MULTIPLY:
                    ValMul += attrunit.iValue;
                    break;
                default:
                    UnityEngine.Debug.Log("Attr Calc Type err !");
                    break;
            }
        }
        // Multiply values are per-mille on top of the add total: add 200 and multiply 150 give 200
        // * 1150 / 1000 = 230, and the cast truncates. With no units, or only multiply units, the
        // result is 0.
        attrValue = (Int32)(ValAdd * ((1000 + ValMul) / 1000f));
    }

    public void AddAttrUnit(cs.AttrUnit attrUnit)
    {
        // A unit for another base attribute is only logged, then stored and counted anyway.
        if ((Int16)attrID != attrUnit.nAttrBaseID)
        {
            UnityEngine.Debug.Log("error, such attr cant put into attrID = " + attrID.ToString());
        }
        Int64 AttrUnitFuncID = GetAttrUnitFuncID(attrUnit);
        if (IsAttrUnitExist(AttrUnitFuncID))
        {
            AttrUnitList[AttrUnitFuncID] = attrUnit;
        }
        else
        {
            AttrUnitList.Add(AttrUnitFuncID, attrUnit);
        }

        CalAttrValue();
    }

    public  void DelAttrUnit(Int64 key)
    {
        if (IsAttrUnitExist(key))
        {
            AttrUnitList.Remove(key);
        }
        // Recalculates even when the key was absent, which also discards any directly written
        // value.
        CalAttrValue();
    }

    public Int32 GetAttrUnitValue(Int64 key)
    {
        if (IsAttrUnitExist(key))
        {
            return AttrUnitList[key].iValue;
        }
        // Returns 0 for a missing unit, the same as for a unit whose value is 0.
        return 0;
    }

    public Int32 GetAttrValue()
    {
        return attrValue;
    }

    public static bool CanAttrShow(int attrID)
    {
        for (int i = 0; i < UIShowAttrs.Length; ++i)
        {
            if (UIShowAttrs[i] == attrID)
                return true;
        }
        return false;
    } 
}
