/*
 * Holds one soldier's identity, progression and derived stats. An owned soldier is built from a
 * RaiderDB server record. An unactivated one is built from an id plus its activation item and
 * count, has no attribute data, and so reads hp, attack and defence as 0 and specials as -1.
 * CalculateProperties fills the name, description and photo from item config and computes
 * attributes and fight from star, level and rank tables; RefreshExp reruns it on level-up. Piece
 * counts from CheckActiveCondition and RefreshPieceCount drive activation state and sort keys, and
 * AddAttrData adds the stats into a tank's attribute set.
 */
using UnityEngine;
using cs;

/// <summary>
/// 一个奇兵的基础信息和属性
/// </summary>
public class SoldierData
{
    /// <summary>
    /// Subtracting Weight from this turns higher weights into smaller sort key numbers in
    /// FortmatSortName.
    /// </summary>
    private const int MAX_WEIGHT = 1000000;

    /// <summary>
    /// 识别ID
    /// </summary>
    public int id;
    /// <summary>
    /// 等级
    /// </summary>
    public short level;
    /// <summary>
    /// 经验
    /// </summary>
    public int exp;
    /// <summary>
    /// 品级
    /// </summary>
    public sbyte quality;
    /// <summary>
    /// 星级
    /// </summary>
    public sbyte star;
    /// <summary>
    /// 坦克ID
    /// </summary>
    public int tank;
    /// <summary>
    /// 奇兵类型
    /// </summary>
    public sbyte role;
    /// <summary>
    /// 技能表
    /// </summary>
    public SkillDB[] skills;

    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 描述
    /// </summary>
    public string desc;
    /// <summary>
    /// 头像精灵名
    /// </summary>
    public string photo;
    /// <summary>
    /// 激活物品道具ID
    /// </summary>
    public int activeItemId;
    /// <summary>
    /// 激活所需物品数量
    /// </summary>
    public short activeItemNum;
    /// <summary>
    /// 深度一战之力
    /// </summary>
    public int fight;

    /// <summary>
    /// 属性数据
    /// </summary>
    private AttrData _attr = null;
    /// <summary>
    /// 特殊属性类型数组
    /// </summary>
    private BASE_ATTR_TYPE[] _specialTypes = null;
    /// <summary>
    /// 当前拥有碎片数量（已激活过则为整卡数量）
    /// </summary>
    private int _pieceCount = 0;

    public SoldierData(cs.RaiderDB r, int equipTank)
    {
        // The display strings stay null until CalculateProperties or CheckActiveCondition reads
        // the item config.
        name = null;
        desc = null;
        photo = null;
        tank = equipTank;
        CopyFromSvrData(r);
    }

    public SoldierData(int _id, int itemId, short itemNum)
    {
        id = _id;
        level = 0;
        exp = 0;
        quality = 0;
        star = 0;
        tank = 0;
        role = 0;
        skills = null;

        name = null;
        desc = null;
        photo = null;
        activeItemId = itemId;
        activeItemNum = itemNum;

        _pieceCount = 0;

        _attr = null;
        _specialTypes = null;
    }

    /// <summary>
    /// 按权重升序排序，权重相同时按ID排序
    /// </summary>
    public static int SortSoldier(SoldierData x, SoldierData y)
    {
        int wx = x.Weight;
        int wy = y.Weight;

        // Sorts ascending by Weight, then by id. For example, weights 32045 and 32045 fall back to
        // comparing ids.
        if (wx == wy) return x.id - y.id;
        return wx - wy;
    }

    public void CopyFromSvrData(RaiderDB r)
    {
        id = r.iID;
        level = r.nLevel;
        exp = r.iXp;
        quality = r.chRank;
        star = r.chStar;
        // Only upper bounds are applied: quality is capped at 10 and star at 5.
        if (quality > 10) quality = 10;
        if (star > 5) star = 5;
        role = r.chRaiderRole;
        ResCtrlSystem res = null;
        // There are always four slots. The first bSkillNum come from the server, and the rest take
        // the config's default skill ids at level 0. If the raider record is missing, that slot
        // stays null. The resource system is fetched only once, when first needed.
        skills = new SkillDB[4];
        for (int i = 0; i < 4; i++)
        {
            if (i < r.bSkillNum)
            {
                skills[i] = r.astSkill[i];
                continue;
            }
            if (res == null)
                res = CGameRoot.GetGameSystem<ResCtrlSystem>();
            conf.ResRaider rs = res.resRaider.GetRecord(id);
            if (rs == null) continue;
            SkillDB sk = new SkillDB();
            sk.iID = rs.SkillID[i];
            sk.nLevel = 0;
            skills[i] = sk;
        }

        // Owned soldiers get empty attributes and zeroed activation fields. An activeItemId of 0
        // is what FortmatSortName and RefreshPieceCount treat as "no piece requirement".
        _attr = new AttrData();
        _specialTypes = new BASE_ATTR_TYPE[3];
        activeItemId = 0;
        activeItemNum = 0;
        _pieceCount = 0;
    }

    public void CalculateProperties(ResCtrlSystem config)
    {
        conf.ResItem rec = config.resItemBag.GetRecord(id);
        if (rec == null) return;
        name = Common.UTF8ByteToString(rec.szName);
        desc = Common.UTF8ByteToString(rec.szDesc);
        photo = Common.ByteToString(rec.szIcon);
        if (_attr == null) return;

        // The star and rank tables are keyed by id*100 plus star or quality, so id 1203 at star 4
        // uses key 120304.
        conf.ResRaiderStarAttrConf st = config.resRaiderStar.GetRecord(id * 100 + star);
        conf.ResRaiderLevelAttrConf lv = config.resRaiderLevel.GetRecord(level);
        conf.ResRaiderRankAttrConf rk = config.resRaiderRank.GetRecord(id * 100 + quality);
        float v = 0;
        // All three records and the level attribute array must exist, or the attributes are left
        // as they were and only fight is recomputed.
        if (st != null && lv != null && rk != null && lv.Attr != null)
        {
            int g = 0;//用于统计特殊属性的数量，确保不超过3个
            for (int i = 0; i < rk.Attr.Length; i++)
            {
                // For example, a star factor of 1500, a level value of 200 and a rank value of 50
                // give 1500/1000*200+50 = 350. st.Attr and lv.Attr must be at least as long as
                // rk.Attr.
                v = (float)st.Attr[i] / 1000f * (float)lv.Attr[i] + rk.Attr[i];
                // Indexes 0 to 2 are stored as base attributes. Non-zero values at higher indexes
                // become specials in index order, up to three, and any more are only logged.
                if (i <= 2)
                {
                    _attr.SetAttrUnitValue((BASE_ATTR_TYPE)i, ATTR_UNIT_SOURCE_TYPE.RAIDER_ATTR, id, ATTR_CALC_TYPE.ADD_CALC_TYPE, (int)v);
                }
                else
                {
                    if (Mathf.Approximately(v, 0)) continue;
                    if (g < 3)
                    {
                        _specialTypes[g++] = (BASE_ATTR_TYPE)i;
                        _attr.SetAttrUnitValue((BASE_ATTR_TYPE)i, ATTR_UNIT_SOURCE_TYPE.RAIDER_ATTR, id, ATTR_CALC_TYPE.ADD_CALC_TYPE, (int)v);
                    }
                    else
                    {
                        Debug.LogError("奇兵等级表多填了特殊属性 " + i);
                    }
                }
            }
        }

        // Fight is truncated toward zero. For example, hp 800, attack 100 and defence 60 give
        // 100+100+30 = 230, before the weighted critical, anti-critical, hit and evade terms are
        // added.
        float fv = 0.125f * hp + attack + 0.5f * defence;
        if (_attr != null)
        {
            fv += 0.2f * _attr[BASE_ATTR_TYPE.ATTR_TANK_CRITICAL_RATIO]
                + 0.2f * _attr[BASE_ATTR_TYPE.ATTR_TANK_ANTICRITICAL_RATE]
                + 0.5f * _attr[BASE_ATTR_TYPE.ATTR_TANK_HIT_RATE]
                + 0.5f * _attr[BASE_ATTR_TYPE.ATTR_TANK_EVADE_RATE];
        }
        fight = (int)fv;
    }

    public void AddAttrData(AttrData baseData)
    {
        if (baseData == null) return;
        // Hp is added both as a max-hp unit and straight onto current hp. Zero or negative stats
        // are skipped.
        if (hp > 0)
        {
            baseData.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_MAXHP, ATTR_UNIT_SOURCE_TYPE.RAIDER_ATTR, id, ATTR_CALC_TYPE.ADD_CALC_TYPE, hp);
            baseData[BASE_ATTR_TYPE.ATTR_TANK_CURHP] += hp;
        }
        if (attack > 0) baseData.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_ATK, ATTR_UNIT_SOURCE_TYPE.RAIDER_ATTR, id, ATTR_CALC_TYPE.ADD_CALC_TYPE, attack);
        if (defence > 0) baseData.SetAttrUnitValue(BASE_ATTR_TYPE.ATTR_TANK_DEFEND, ATTR_UNIT_SOURCE_TYPE.RAIDER_ATTR, id, ATTR_CALC_TYPE.ADD_CALC_TYPE, defence);
        // Specials are added only for roles 1 to 3, and only where this soldier's type matches
        // that role's slot in SoldierSpecialAttrs.PropertySlots. This relies on
        // SpeicialPropertyTypes being set, as CopyFromSvrData does.
        if (role >= 1 && role <= 3)
        {
            BASE_ATTR_TYPE[,] types = SoldierSpecialAttrs.PropertySlots;
            if (SpeicialPropertyTypes[0] == types[role - 1, 0] && special0 > 0)
                baseData.SetAttrUnitValue(SpeicialPropertyTypes[0], ATTR_UNIT_SOURCE_TYPE.RAIDER_ATTR, id, ATTR_CALC_TYPE.ADD_CALC_TYPE, special0);
            if (SpeicialPropertyTypes[1] == types[role - 1, 1] && special1 > 0)
                baseData.SetAttrUnitValue(SpeicialPropertyTypes[1], ATTR_UNIT_SOURCE_TYPE.RAIDER_ATTR, id, ATTR_CALC_TYPE.ADD_CALC_TYPE, special1);
            if (SpeicialPropertyTypes[2] == types[role - 1, 2] && special2 > 0)
                baseData.SetAttrUnitValue(SpeicialPropertyTypes[2], ATTR_UNIT_SOURCE_TYPE.RAIDER_ATTR, id, ATTR_CALC_TYPE.ADD_CALC_TYPE, special2);
        }
    }

    public bool CheckActiveCondition(ResCtrlSystem config, CItemSystem items)
    {
        conf.ResItem rec = config.resItemBag.GetRecord(id);
        // Besides answering the question, this loads the display strings. It returns false when
        // there is no config record or no activation item.
        if (rec == null) return false;
        name = Common.UTF8ByteToString(rec.szName);
        desc = Common.UTF8ByteToString(rec.szDesc);
        photo = Common.ByteToString(rec.szIcon);
        if (items != null && activeItemId > 0)
        {
            _pieceCount = items.GetItemCount(activeItemId);
            return _pieceCount >= activeItemNum;
        }
        return false;
    }

    public bool RefreshPieceCount(CItemSystem items)
    {
        if (items != null && activeItemId > 0)
        {
            _pieceCount = items.GetItemCount(activeItemId);
            return _pieceCount >= activeItemNum;
        }
        return false;
    }

    public bool RefreshExp(ResCtrlSystem res, int newExp, int newLv)
    {
        // Exp is stored even when the level is rejected or unchanged. Only a level rise recomputes
        // properties and returns true.
        exp = newExp;
        if (level > newLv)
        {
            Debug.LogError("奇兵不能降级！");
            return false;
        }
        if (level != newLv)
        {
            exp = newExp;
            level = (short)newLv;
            CalculateProperties(res);
            return true;
        }
        return false;
    }

    public void RefreshSkill(int sid, int lv)
    {
        for (int i = 0; i < 4; i++)
        {
            // Only the first slot holding the skill id is updated.
            if (skills != null && skills[i] != null && skills[i].iID == sid)
            {
                skills[i].nLevel = (short)lv;
                break;
            }
        }
    }

    public string FortmatSortName()
    {
        int v = MAX_WEIGHT - Weight;
        // Example: weight 32045 gives 967955, so the key is "967955" followed by the id.
        if (activeItemId == 0) return v.ToString("D6") + id.ToString();

        int sv = 0;
        // An unactivated soldier has Weight 0. When ready it gets 1000000, and when short of
        // pieces it gets 1000000 plus the shortfall, so needing 10 with 3 owned gives 1000007. D5
        // pads nothing at seven digits.
        if (_pieceCount >= activeItemNum)
        {
            sv = v;
        }
        else
        {
            sv = MAX_WEIGHT + (activeItemNum - _pieceCount);
        }
        return sv.ToString("D5") + id.ToString();
    }

    public string FormatQualityName(bool shortName = false)
    {
        string n = name;
        if (shortName)
        {
            string[] m = n.Split('-');
            // With shortName, "A-B" becomes "B". The text after the first dash is taken, and any
            // later dash parts are dropped.
            if (m != null && m.Length >= 2) n = m[1];
        }
        // Quality 0 or below returns the plain name. Otherwise the name and rank suffix are
        // wrapped in NGUI colour markup ending with [-].
        if (quality <= 0) return n;
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        builder.Append("[");
        builder.Append("c0ebf1");
        builder.Append("]");
        builder.Append(n);
        builder.Append(CItemSystem.GetColorSubRank(quality));
        builder.Append("[-]");
        return builder.ToString();
    }

    public SoldierData CloneAttr()
    {
        // The constructor zeroes activeItemId and activeItemNum. Attributes and special types get
        // new copies, but the skills array is shared with the source object. _specialTypes must
        // not be null here.
        SoldierData sd = new SoldierData(id, 0, 0);
        sd.name = name;
        sd.photo = photo;
        sd.exp = exp;
        sd.level = level;
        sd.quality = quality;
        sd.star = star;
        sd.role = role;
        sd.tank = tank;
        sd.skills = skills;
        sd._attr = new AttrData(_attr);
        sd._specialTypes = new BASE_ATTR_TYPE[] { _specialTypes[0], _specialTypes[1], _specialTypes[2] };
        sd._pieceCount = _pieceCount;
        return sd;
    }

    public int hp
    {
        get
        {
            if (_attr != null) return _attr[BASE_ATTR_TYPE.ATTR_TANK_MAXHP];
            return 0;
        }
    }

    public int attack
    {
        get
        {
            if (_attr != null) return _attr[BASE_ATTR_TYPE.ATTR_TANK_ATK];
            return 0;
        }
    }

    public int defence
    {
        get
        {
            if (_attr != null) return _attr[BASE_ATTR_TYPE.ATTR_TANK_DEFEND];
            return 0;
        }
    }

    public int special0
    {
        get
        {
            // A type value of 0 marks an empty special slot, which reads as -1.
            // CalculateProperties only stores types from index 3 up, so real specials are never 0.
            if (_attr != null && _specialTypes != null && _specialTypes[0] > 0)
                return _attr[_specialTypes[0]];
            return -1;
        }
    }

    public int special1
    {
        get
        {
            if (_attr != null && _specialTypes != null && _specialTypes[1] > 0)
                return _attr[_specialTypes[1]];
            return -1;
        }
    }

    public int special2
    {
        get
        {
            if (_attr != null && _specialTypes != null && _specialTypes[2] > 0)
                return _attr[_specialTypes[2]];
            return -1;
        }
    }

    public int pieceCount { get { return _pieceCount; } }

    public BASE_ATTR_TYPE[] SpeicialPropertyTypes { get { return _specialTypes; } }

    public int Weight
    {
        get
        {
            // Example: quality 3, star 2 and level 45 give 30000+2000+45 = 32045.
            return quality * 10000 + star * 1000 + level;
        }
    }
}
