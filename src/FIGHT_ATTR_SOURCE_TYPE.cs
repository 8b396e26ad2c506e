/// <summary>
/// Source of a fight attribute unit (AttrUnit.chAttrSrcType): the main tank's own attributes,
/// numbered as cs.ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR.
/// </summary>
public enum FIGHT_ATTR_SOURCE_TYPE
{
    ATTR_SOURCE_MAIN_TANK = cs.ATTR_UNIT_SOURCE_TYPE.TANK_SELF_ATTR,
}
