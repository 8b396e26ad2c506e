/*
 * Keeps the attributes of one holder by type and routes unit changes to the matching Attr,
 * creating it on first use. Values can also be written or shifted directly, and are then clamped
 * between the current values of two other attributes named by SetAttrMinMax. Unit changes and
 * CalAttrValue recompute from units without that clamping. Any later recalculation drops direct
 * writes and ChangeAttrValue deltas.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class AttrData
{
    Dictionary<cs.BASE_ATTR_TYPE, Attr> AttrList;

    public AttrData()
    {
        AttrList = new Dictionary<cs.BASE_ATTR_TYPE, Attr>();
    }

    public AttrData(AttrData other)
    {
        AttrList = new Dictionary<cs.BASE_ATTR_TYPE, Attr>();
        if (other != null)
        {
            foreach (cs.BASE_ATTR_TYPE attrID in other.AttrList.Keys)
            {
                Attr srcAttr = other.AttrList[attrID];
                Attr attr = new Attr();
                attr.ID = srcAttr.ID;
                attr.value = srcAttr.value;
                attr.max = srcAttr.max;
                attr.min = srcAttr.min;
                // AddAttrUnit recalculates each time, so when the source has units the copied
                // value is replaced by the sum of units; with no units the copied value stays.
                foreach (long unit in srcAttr.AttrUnitList.Keys)
                {
                    attr.AddAttrUnit(srcAttr.AttrUnitList[unit]);
                }
                AttrList.Add(attr.ID, attr);
            }
        }
    }

    public AttrData Clone()
    {
        //deep copy of every attribute with its units and current value
        AttrData copy = new AttrData();
        foreach (KeyValuePair<cs.BASE_ATTR_TYPE, Attr> pair in AttrList)
        {
            Attr srcAttr = pair.Value;
            Attr attr = new Attr();
            attr.ID = srcAttr.ID;
            attr.min = srcAttr.min;
            attr.max = srcAttr.max;
            foreach (KeyValuePair<long, cs.AttrUnit> unit in srcAttr.AttrUnitList)
            {
                attr.AttrUnitList.Add(unit.Key, unit.Value);
            }
            // Units go straight into the list and the value is set last, so the copy keeps the
            // source's current value, unlike the copy constructor.
            attr.value = srcAttr.value;
            copy.AttrList.Add(pair.Key, attr);
        }
        return copy;
    }
    public bool Contains(cs.BASE_ATTR_TYPE attrID)
    {
        return AttrList.ContainsKey(attrID);
    }

    public Int32 this[cs.BASE_ATTR_TYPE attrID]
    {
        get
        {
            // A missing attribute reads as 0, and this is also what clamping sees for a missing
            // bound attribute.
            if (Contains(attrID))
                return AttrList[attrID].GetAttrValue();
            else
                return 0;
        }
        set
        {
            if (Contains(attrID))
            {
                AttrList[attrID].value = value;

                adjustAttrAccordingToMaxMin(attrID);
            }
            else
            {
                // A new attribute has no min or max yet, so nothing is clamped here.
                Attr attr = new Attr();
                attr.ID = attrID;
                attr.value = value;                

                AttrList.Add(attrID, attr);
            }
        }
    }

    public void SetAttrMinMax(cs.BASE_ATTR_TYPE attrID, cs.BASE_ATTR_TYPE minAttrID, cs.BASE_ATTR_TYPE maxAttrID)
    {
        if (Contains(attrID))
        {
            AttrList[attrID].min = minAttrID;
            AttrList[attrID].max = maxAttrID;

            adjustAttrAccordingToMaxMin(attrID);
        } 
        else
        {
            UnityEngine.Debug.Log("属性"+attrID+"定义不存在，不允许设置其min与max");
        }
    }

    private void adjustAttrAccordingToMaxMin(cs.BASE_ATTR_TYPE attrID)
    {
        if (Contains(attrID))
        {
            Attr attr = AttrList[attrID];
            if (attr.max != cs.BASE_ATTR_TYPE.ATTR_NULL)
            {
                // Max is applied before min, so if the min attribute's value is above the max
                // attribute's, min wins. For example, value 120 with max 100 becomes 100, and with
                // min 150 it then becomes 150.
                attr.value = Math.Min(this[attr.max], attr.value);
            }
            if (attr.min != cs.BASE_ATTR_TYPE.ATTR_NULL)
            {
                attr.value = Math.Max(this[attr.min], attr.value);
            }

        }
        else
        {
            UnityEngine.Debug.Log("属性" + attrID + "定义不存在，不允许设置其min与max");
        }
    }

    public void SetAttrUnitValue(cs.AttrUnit attrUnit)
    {
        // The unit's base ID picks the attribute, so the unit always lands in an Attr of its own
        // type.
        cs.BASE_ATTR_TYPE attrID = (cs.BASE_ATTR_TYPE)attrUnit.nAttrBaseID;
        if (Contains(attrID))
        {
            AttrList[attrID].AddAttrUnit(attrUnit);
        }
        else
        {
            Attr attr = new Attr();
            attr.ID = attrID;
            attr.AddAttrUnit(attrUnit);
            AttrList.Add(attr.ID, attr);
        }
    }

    public void SetAttrUnitValue(cs.BASE_ATTR_TYPE baseAttrType, cs.ATTR_UNIT_SOURCE_TYPE attrUnitSrcType, Int32 iAttrSrcID, cs.ATTR_CALC_TYPE attrCalcType, Int32 iValue)
    {
        cs.AttrUnit attrUnit = new cs.AttrUnit();
        attrUnit.nAttrBaseID = (Int16)baseAttrType;          
        attrUnit.chAttrSrcType = (SByte)attrUnitSrcType;
        attrUnit.iAttrSrcID = iAttrSrcID;
        attrUnit.chAttrCalcType = (SByte)attrCalcType;
        attrUnit.iValue = iValue;
        SetAttrUnitValue(attrUnit);
    }

    public void DelAttrUnitValue(cs.AttrUnit attrUnit)
    {
        cs.BASE_ATTR_TYPE attrID = (cs.BASE_ATTR_TYPE)attrUnit.nAttrBaseID;
        if (Contains(attrID))
        {
            AttrList[attrID].DelAttrUnit(Attr.GetAttrUnitFuncID(attrUnit));
        }
        else
        {
            UnityEngine.Debug.Log("ATTR not exsit!!!");
        }
    }

    public void DelAttrUnitValue(cs.BASE_ATTR_TYPE baseAttrType, cs.ATTR_UNIT_SOURCE_TYPE attrUnitSrcType, Int32 iAttrSrcID)
    {
        // Calc type and value are left unset because the key built from the unit uses only base,
        // source type and source ID.
        cs.AttrUnit attrUnit = new cs.AttrUnit();
        attrUnit.nAttrBaseID = (Int16)baseAttrType;            
        attrUnit.chAttrSrcType = (SByte)attrUnitSrcType;
        attrUnit.iAttrSrcID = iAttrSrcID;
        DelAttrUnitValue(attrUnit);
    }
       
    public Int32 GetAttrUnitValue(cs.AttrUnit attrUnit)
    {
        cs.BASE_ATTR_TYPE attrID = (cs.BASE_ATTR_TYPE)attrUnit.nAttrBaseID;
        if (Contains(attrID))
        {
            return AttrList[attrID].GetAttrUnitValue(Attr.GetAttrUnitFuncID(attrUnit));
        }
        else
        {
            UnityEngine.Debug.Log("ATTR not exsit!!!");
        }
        // Returns 0 both for a missing attribute, which is logged, and for a missing unit.
        return 0;
    }

    public Int32 GetAttrUnitValue(cs.BASE_ATTR_TYPE nAttrBaseID, cs.ATTR_UNIT_SOURCE_TYPE attrUnitSrcType, Int32 iAttrSrcID)
    {
        cs.AttrUnit attrUnit = new cs.AttrUnit();
        attrUnit.nAttrBaseID = (Int16)nAttrBaseID;
        attrUnit.chAttrSrcType = (SByte)attrUnitSrcType;
        attrUnit.iAttrSrcID = iAttrSrcID;
        return GetAttrUnitValue(attrUnit);
    }

    /// <summary>
    /// 根据增加值改变属性值
    /// </summary>
    public void ChangeAttrValue(cs.BASE_ATTR_TYPE attrID, Int32 attrChangeValue)
    {
        if (Contains(attrID))
        {
            // The delta is then clamped, but it lives only until the next recalculation from
            // units.
            AttrList[attrID].value += attrChangeValue;
            
            adjustAttrAccordingToMaxMin(attrID);
        }
        else 
        {
            UnityEngine.Debug.Log("Attr not exsit, cant be changed");
        }
    }

    /// <summary>
    /// 根据agent查询其显示属性的值 注：只查询属性
    /// </summary>
    public void CalAttrValue(cs.BASE_ATTR_TYPE attrID)
    {
        if (Contains(attrID))
        {
            // A missing attribute is ignored silently, and the result is not clamped to min or
            // max.
            AttrList[attrID].CalAttrValue();
        }
    }
}
