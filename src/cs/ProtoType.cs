
///@defgroup syspkg_ccpkg_ccpkgcs syspkg/ccpkg/ccpkgcs
///@{
///@defgroup syspkg_ccpkg_ccpkgcs_binding 语言绑定
///@defgroup syspkg_ccpkg_ccpkgcs_support_auto_gen 自动生成代码
///
///@}

namespace cs
{
  ///@addtogroup syspkg_ccpkg_ccpkgcs_support_auto_gen
  ///@{

    /// CS_BATTLE_TRADE_TYPE
    ///
    /// <pre>
    ///战损换钱、零件
    ///1:需要情况参照 CS_TRADE_1_STAR_CONDITION or CS_TRADE_DOUBLE_CONDITION
    ///2:需要情况参照 CS_TRADE_2_STAR_CONDITION
    ///4:需要情况参照 CS_TRADE_3_STAR_CONDITION 
    /// </pre>
    public enum CS_BATTLE_TRADE_TYPE
    { 
		/// <summary>
		/// The three values are distinct bits, 1, 2 and 4, so they can be OR-ed into one int. For
		/// example, 1|4 = 5 carries both the 1-star and 3-star trades, and (v &amp; 2) != 0 tests
		/// for 2-star alone. No member has the value 3.
		/// </summary>
		CS_BATTLE_TRADE_1_STAR = 1,
		CS_BATTLE_TRADE_2_STAR = 2,
		CS_BATTLE_TRADE_3_STAR = 4,
    }


    /// CS_BATTLE_REVIVE_TYPE
    ///
    /// <pre>
    ///复活类型
    /// </pre>
    public enum CS_BATTLE_REVIVE_TYPE
    { 
		/// <summary>
		/// Revive types take 1–3, so zero is not a revive type.
		/// </summary>
		CS_BATTLE_REVIVE_TYPE_NORMAL = 1,
		CS_BATTLE_REVIVE_TYPE_ENHANCED = 2,
		CS_BATTLE_REVIVE_TYPE_SKILL = 3,
    }


    /// CS_BATTLE_TIME_EXTEND_TYPE
    ///
    /// <pre>
    ///限时关卡延长时间类型
    /// </pre>
    public enum CS_BATTLE_TIME_EXTEND_TYPE
    { 
		/// <summary>
		/// Two values, 1 and 2, with no zero member.
		/// </summary>
		CS_BATTLE_TIME_EXTEND_TYPE_NORMAL = 1,
		CS_BATTLE_TIME_EXTEND_TYPE_SUPER = 2,
    }


    /// CS_BATTLE_RESULT_TYPE
    ///
    /// <pre>
    ///战斗结果类型
    /// </pre>
    public enum CS_BATTLE_RESULT_TYPE
    { 
		/// <summary>
		/// NONE is 0, so a result field left at its default reads as NONE rather than WIN or LOSE.
		/// </summary>
		CS_BATTLE_RESULT_TYPE_NONE = 0,
		CS_BATTLE_RESULT_TYPE_WIN = 1,
		CS_BATTLE_RESULT_TYPE_LOSE = 2,
		CS_BATTLE_RESULT_TYPE_RUNAWAY = 3,
    }


    /// CS_BATTLE_CMD_TYPE
    ///
    /// <pre>
    ///战斗命令类型
    /// </pre>
    public enum CS_BATTLE_CMD_TYPE
    { 
		/// <summary>
		/// Commands 1–11 are contiguous. 12 and 13 have no member, and ONEVSN and FORT sit at 14
		/// and 15.
		/// </summary>
		CS_BATTLE_CMD_TYPE_BEGIN = 1,
		CS_BATTLE_CMD_TYPE_END = 2,
		CS_BATTLE_CMD_TYPE_REVIVE = 3,
		CS_BATTLE_CMD_TYPE_TIME_EXTEND = 4,
		CS_BATTLE_CMD_TYPE_NOTIFY_BEGIN_DIRECT = 5,
		CS_BATTLE_CMD_TYPE_QUICK_BEGIN = 6,
		CS_BATTLE_CMD_TYPE_QUICK_BEGIN_CONFIRM = 7,
		CS_BATTLE_CMD_TYPE_RESET = 8,
		CS_BATTLE_CMD_TYPE_SWEEP = 9,
		CS_BATTLE_CMD_TYPE_GET_FRIEND_HELP_RECORD = 10,
		CS_BATTLE_CMD_TYPE_CALL_FRIEND_HELP = 11,
		CS_BATTLE_CMD_TYPE_ONEVSN = 14,
		CS_BATTLE_CMD_TYPE_FORT = 15,
    }


    /// CS_BATTLE_FORT_CMD_TYPE
    ///
    /// <pre>
    ///要塞战斗命令类型
    /// </pre>
    public enum CS_BATTLE_FORT_CMD_TYPE
    { 
		/// <summary>
		/// These are numbered 1–4 independently of CS_BATTLE_CMD_TYPE, so the same integer means
		/// different things in the two enums.
		/// </summary>
		FORT_SELECT_TANK_FIGHT = 1,
		FORT_RESET_FIGHT_DATA = 2,
		FORT_GET_FIGHT_DATA = 3,
		FORT_GET_AWARD = 4,
    }


    /// CSShopOp
    ///
    /// <pre>
    ///消息定义
    /// </pre>
    public enum CSShopOp
    { 
		/// <summary>
		/// BUY_EX takes 4, after REFRESH, rather than sitting next to BUY.
		/// </summary>
		CS_SHOP_OP_BUY = 1,
		CS_SHOP_OP_VIEW = 2,
		CS_SHOP_OP_REFRESH = 3,
		CS_SHOP_OP_BUY_EX = 4,
    }


    /// CSSignInOp
    ///
    /// <pre>
    /// 消息定义
    /// </pre>
    public enum CSSignInOp
    { 
		/// <summary>
		/// Values 1–3 with no zero member.
		/// </summary>
		CS_SIGN_IN_OP_INFO = 1,
		CS_SIGN_IN_OP_AWARD = 2,
		CS_SIGN_IN_OP_GET_CONTINUS_AWARD = 3,
    }


    /// CSFriendOp
    ///
    /// <pre>
    ///消息定义
    /// </pre>
    public enum CSFriendOp
    { 
		CS_FRIEND_OP_SEND_HEART = 1,
		CS_FRIEND_OP_HEART_STATE = 2,
		CS_FRIEND_OP_SEND_HEART_MSG = 3,
    }


    /// CSBlessOp
    ///
    /// <pre>
    ///消息定义
    /// </pre>
    public enum CSBlessOp
    { 
		CS_BLESS_OP_INFO = 1,
		CS_BLESS_OP_BLESS = 2,
		CS_BLESS_OP_REFRESH = 3,
    }


    /// AQ_RANK_TYPE_GROUP
    ///
    /// <pre>
    ///定义排行类型，跟 aq_play_type
    ///
    /// </pre>
    public enum AQ_RANK_TYPE_GROUP
    { 
		/// <summary>
		/// MAX is 99 rather than one past the last type, 3, so it marks a bound and cannot serve as
		/// a member count. Values 4–98 have no name.
		/// </summary>
		AQ_RANK_TYPE_NONE = 0,
		AQ_RANK_TYPE_FRIEND_ENDLESS = 1,
		AQ_RANK_TYPE_ZONE_ENDLESS = 2,
		AQ_RANK_TYPE_WORLD_ENDLESS = 3,
		AQ_RANK_TYPE_MAX = 99,
    }

    /// AQ_PLAY_TYPE_GROUP
    ///
    /// <pre>
    ///战斗类型
    ///
    /// </pre>
    public enum AQ_PLAY_TYPE_GROUP
    { 
		/// <summary>
		/// This follows the same layout as the rank enum: NONE at 0, two real types at 1 and 2, and
		/// MAX at 99.
		/// </summary>
		AQ_PLAY_TYPE_NONE = 0,
		AQ_PLAY_TYPE_ENDLESS = 1,
		AQ_PLAY_TYPE_PASS = 2,
		AQ_PLAY_TYPE_MAX = 99,
    }

    /// ACT_AWARD_TYPE
    public enum ACT_AWARD_TYPE
    { 
		ACT_AWARD_TYPE_NONE = 0,
		ACT_AWARD_TYPE_LOOT = 1,
    }

    /// ACT_CYCLE_TYPE
    ///
    /// <pre>
    ///活动时间结算重置周期
    /// </pre>
    public enum ACT_CYCLE_TYPE
    { 
		/// <summary>
		/// NONE is 0, so an unset cycle reads as no reset period.
		/// </summary>
		ACT_CYCLE_TYPE_NONE = 0,
		ACT_CYCLE_TYPE_DAY = 1,
		ACT_CYCLE_TYPE_ALL = 2,
    }


    /// ACT_OPTYPE_GROUP
    public enum ACT_OPTYPE_GROUP
    { 
		/// <summary>
		/// Operation kinds run 0–15 without gaps, with NONE at 0 as the default.
		/// </summary>
		ACT_OPTYPE_NONE = 0,
		ACT_OPTYPE_LEVELUP = 1,
		ACT_OPTYPE_FIGHT = 2,
		ACT_OPTYPE_ENDLESS = 3,
		ACT_OPTYPE_FIGHT_STAR = 4,
		ACT_OPTYPE_COSTGOLD = 5,
		ACT_OPTYPE_COSTAP = 6,
		ACT_OPTYPE_COSTDIAMOND = 7,
		ACT_OPTYPE_LOGIN = 8,
		ACT_OPTYPE_PVP = 9,
		ACT_OPTYPE_PVP_SCORE = 10,
		ACT_OPTYPE_FRIEND_HELP = 11,
		ACT_OPTYPE_ENDLESS_SCORE = 12,
		ACT_OPTYPE_10_LOTTERY = 13,
		ACT_OPTYPE_ENDLESS_SCORE_TASK = 14,
		ACT_OPTYPE_FIGHT_STAR_TASK = 15,
    }


    /// ACT_TYPE_GROUP
    public enum ACT_TYPE_GROUP
    { 
		/// <summary>
		/// Activity types run 0–48 without gaps, with NONE at 0 as the default.
		/// </summary>
		ACT_TYPE_NONE = 0,
		ACT_TYPE_FIRST_PAY_SEND_DIAMOND = 1,
		ACT_TYPE_FIRST_PAY_SEND_AWARD = 2,
		ACT_TYPE_PAY = 3,
		ACT_TYPE_PAY_ACC = 4,
		ACT_TYPE_COST_DIAMOND = 5,
		ACT_TYPE_DIAMOND_10_LOTTERY_EXTRA = 6,
		ACT_TYPE_TIME_LIMIT_STORE_DISCOUNT = 7,
		ACT_TYPE_DELIVERY = 8,
		ACT_TYPE_GOLD_LOTTERY = 9,
		ACT_TYPE_GOLD_10_LOTTERY = 10,
		ACT_TYPE_DIAMOND_LOTTERY = 11,
		ACT_TYPE_DIAMOND_10_LOTTERY = 12,
		ACT_TYPE_VIP = 13,
		ACT_TYPE_GLOD_GIFT = 14,
		ACT_TYPE_ITEM_GIFT = 15,
		ACT_TYPE_MONTH_VIP = 16,
		ACT_TYPE_FIRST_LOGIN = 17,
		ACT_TYPE_LOGIN = 18,
		ACT_TYPE_LOGIN_AP = 19,
		ACT_TYPE_LOGIN_ACC = 20,
		ACT_TYPE_SIGH_MONTH = 21,
		ACT_TYPE_LOGIN_7_DAY = 22,
		ACT_TYPE_FIRST_7_DAY_LEVEL = 23,
		ACT_TYPE_VIP_DIAMOND = 24,
		ACT_TYPE_PASS_GOLD = 25,
		ACT_TYPE_NIGHTMARE_PASS_GOLD = 26,
		ACT_TYPE_3_STAR_PASS_GOLD = 27,
		ACT_TYPE_PASS_DOUBLE_XP = 28,
		ACT_TYPE_PASS_DOUBLE_GOLD = 29,
		ACT_TYPE_PASS_DOUBLE_LOOT = 30,
		ACT_TYPE_PASS_LOOT_ITEM = 31,
		ACT_TYPE_PASS_TIME_INCR = 32,
		ACT_TYPE_SCORE_ADD = 33,
		ACT_TYPE_LOOT_INCR = 34,
		ACT_TYPE_PVP = 35,
		ACT_TYPE_PVP_WIN = 36,
		ACT_TYPE_TIME_LIMIT_INCR = 37,
		ACT_TYPE_CALL_FRIEND = 38,
		ACT_TYPE_DAILY_TASK = 39,
		ACT_TYPE_FRESHMEN = 40,
		ACT_TYPE_PASS_NORMAL_N_TIME_XP = 41,
		ACT_TYPE_PASS_NORMAL_N_TIME_GOLD = 42,
		ACT_TYPE_PASS_NIGHTMARE_N_TIME_XP = 43,
		ACT_TYPE_PASS_NIGHTMARE_N_TIME_GOLD = 44,
		ACT_TYPE_ENDLESS_SCORE = 45,
		ACT_TYPE_ENDLESS_SCORE_N_TIME = 46,
		ACT_TYPE_ENDLESS_CHANLLENGE_N_TIME = 47,
		ACT_TYPE_STAR = 48,
    }

    /// CSBattleMode
    ///
    /// <pre>
    ///战斗 怪 掉落 @cond
    /// </pre>
    public enum CSBattleMode
    { 
		/// <summary>
		/// These match conf.ResPlayMode member for member, 1 through 8.
		/// </summary>
		BATTLE_NORMAL_MODE = 1,
		BATTLE_BOSS_MODE = 2,
		BATTLE_TIME_MODE = 3,
		BATTLE_PVP_MODE = 4,
		BATTLE_NIGHTMARE_MODE = 5,
		BATTLE_ENDLESS_MODE = 6,
		BATTLE_ONEVSN_MODE = 7,
		BATTLE_FORT_MODE = 8,
    }


    /// BASE_ATTR_TYPE
    ///
    /// <pre>
    ///基础属性类型
    ///一级属性
    /// </pre>
    public enum BASE_ATTR_TYPE
    { 
		/// <summary>
		/// The first block is contiguous from 0 to 36, and ATTR_MAX, at 37, equals its count. An
		/// array of length ATTR_MAX indexed by these values covers them all, with
		/// ATTR_TANK_TIME_ADD_RATIO (36) in the last slot.
		/// </summary>
		ATTR_TANK_MAXHP = 0,
		ATTR_TANK_ATK = 1,
		ATTR_TANK_DEFEND = 2,
		ATTR_TANK_MOVESPEED = 3,
		ATTR_TANK_ATTACK_RATIO = 4,
		ATTR_TANK_DEFEND_RATIO = 5,
		ATTR_TANK_CRITICAL_RATIO = 6,
		ATTR_TANK_CRITICAL_DAMAGE_RATIO = 7,
		ATTR_TANK_HIT_RATE = 8,
		ATTR_TANK_EVADE_RATE = 9,
		ATTR_TANK_ANTICRITICAL_RATE = 10,
		ATTR_AMMO_ATK_SPEED = 11,
		ATTR_AMMO_SHOOT_RANGE = 12,
		ATTR_TANK_MIN_DAMAGE_RATIO = 13,
		ATTR_TANK_MAX_DAMAGE_RATIO = 14,
		ATTR_TANK_ADDITION_ATTACK_RATIO = 15,
		ATTR_TANK_ADDITION_DEFEND_RATIO = 16,
		ATTR_TANK_ADDITION_CRITICAL_RATIO = 17,
		ATTR_TANK_ADDITION_ANTICRITICAL_RATIO = 18,
		ATTR_TANK_ADDITION_HIT_RATE_RATIO = 19,
		ATTR_TANK_ADDITION_EVADE_RATE_RATIO = 20,
		ATTR_TANK_ICE_DAMAGE = 21,
		ATTR_TANK_FIRE_DAMAGE = 22,
		ATTR_TANK_ELEC_DAMAGE = 23,
		ATTR_TANK_POISON_DAMAGE = 24,
		ATTR_TANK_ICE_RESISTANT = 25,
		ATTR_TANK_FIRE_RESISTANT = 26,
		ATTR_TANK_ELEC_RESISTANT = 27,
		ATTR_TANK_POISON_RESISTANT = 28,
		ATTR_AMMO_SPEED = 29,
		ATTR_AMMO_SHOOT_CD = 30,
		ATTR_AMMO_DAMAGE_LEVEL = 31,
		ATTR_AMMO_ATTACK_RATIO = 32,
		ATTR_AMMO_ANTIDEFEND_RATIO = 33,
		ATTR_AMMO_EXPLOSION_ID = 34,
		ATTR_TANK_SCORE_AWARD_RATIO = 35,
		ATTR_TANK_TIME_ADD_RATIO = 36,
		ATTR_MAX = 37,
		// Older names of the same values, as the boss tests use them.
		ATTR_TANK_CRIT = ATTR_TANK_CRITICAL_RATIO,
		/// <summary>
		/// Each alias shares its value with a primary name. As a result, ToString and Enum.GetName
		/// on that value may return either name, and a switch cannot list both names as separate
		/// case labels.
		/// </summary>
		ATTR_TANK_ATTACK_MUL = ATTR_TANK_ATTACK_RATIO,
		// Older names of the attributes listed by Attr.UIShowAttrs. MP, magic attack and defence, added
		// hurt, block rate and a max-HP ratio have no tank attribute and stand for ATTR_NULL.
		ATTR_HP = ATTR_TANK_MAXHP,
		ATTR_ATTACK = ATTR_TANK_ATK,
		ATTR_DEFENSE = ATTR_TANK_DEFEND,
		ATTR_CRT_RATE = ATTR_TANK_CRITICAL_RATIO,
		ATTR_CRT_HURT = ATTR_TANK_CRITICAL_DAMAGE_RATIO,
		ATTR_MISS_RATE = ATTR_TANK_EVADE_RATE,
		ATTR_FIRE = ATTR_TANK_FIRE_DAMAGE,
		ATTR_RES_FIRE = ATTR_TANK_FIRE_RESISTANT,
		ATTR_POISON = ATTR_TANK_POISON_DAMAGE,
		ATTR_RES_POISON = ATTR_TANK_POISON_RESISTANT,
		ATTR_ICE = ATTR_TANK_ICE_DAMAGE,
		ATTR_RES_ICE = ATTR_TANK_ICE_RESISTANT,
		ATTR_LIGHTNING = ATTR_TANK_ELEC_DAMAGE,
		ATTR_RES_LIGHTING = ATTR_TANK_ELEC_RESISTANT,
		/// <summary>
		/// These six aliases all equal ATTR_NULL, which is 403 and declared further down; C# allows
		/// the forward reference. At run time the six cannot be told apart from each other or from
		/// ATTR_NULL.
		/// </summary>
		ATTR_MP = ATTR_NULL,
		ATTR_MAGIC_ATTACK = ATTR_NULL,
		ATTR_MAGIC_DEFENSE = ATTR_NULL,
		ATTR_ADD_HURT = ATTR_NULL,
		ATTR_BLOCK_RATE = ATTR_NULL,
		ATTR_TANK_MAXHP_MUL = ATTR_NULL,
		/// <summary>
		/// Values from 100 upward sit above ATTR_MAX, in the ranges 100–103, 110–120, 130–135 and
		/// 150, so an array sized by ATTR_MAX cannot be indexed by them.
		/// </summary>
		ATTR_ROLE_CUR_TILI = 100,
		ATTR_ROLE_MAX_TILI = 101,
		ATTR_ROLE_BP = 102,
		ATTR_ROLE_TILI_TIMESTAMP = 103,
		ATTR_TANK_ID = 110,
		ATTR_TANK_LEVEL = 111,
		ATTR_TANK_CURHP = 112,
		ATTR_TANK_BP = 113,
		ATTR_TANK_HIT_DAMAGE_RATIO = 114,
		ATTR_XP = 115,
		ATTR_RANK = 116,
		ATTR_ACHIEVEMENTS = 117,
		ATTR_VIP_LEVEL = 118,
		ATTR_IS_MEMBER = 119,
		ATTR_IS_SUPER_MEMBER = 120,
		ATTR_AMMO_ID = 130,
		ATTR_AMMO_IS_CAN_WIPE = 131,
		ATTR_AMMO_IS_IGNORE_MAPDATA = 132,
		ATTR_AMMO_HIT_TARGET_BUFF = 133,
		ATTR_AMMO_SELF_GET_BUFF = 134,
		ATTR_AMMO_TYPE = 135,
		ATTR_ITEM_DEFEND_LEVEL = 150,
		/// <summary>
		/// At 403, this value lies outside every other range, so it collides with no named
		/// attribute apart from the aliases set to it.
		/// </summary>
		ATTR_NULL = 403,
    }


    /// ATTR_UNIT_SOURCE_TYPE
    ///
    /// <pre>
    /// 无来源
    /// 供普通属性查找使用
    /// 供槽位属性查找使用
    /// 查找相应的工程师
    /// 查找相应的专家
    /// 后台称号
    /// 服务器计算出的属性
    /// </pre>
    public enum ATTR_UNIT_SOURCE_TYPE
    { 
		/// <summary>
		/// NULL_ATTR is 0, the default, and the eight sources take 1–8 without gaps.
		/// </summary>
		NULL_ATTR = 0,
		TANK_SELF_ATTR = 1,
		AMMO_SELF_ATTR = 2,
		ARM_ATTR = 3,
		TECH_ATTR = 4,
		DRIVER_ATTR = 5,
		TANKROLE_ATTR = 6,
		SRV_CALC_ATTR = 7,
		RAIDER_ATTR = 8,
    }


    /// ATTR_SRC_TYPE
    public enum ATTR_SRC_TYPE
    { 
		/// <summary>
		/// Numbering starts at 1 with NONE, so a default-initialized field holds 0. That value is
		/// not ATTR_SRC_NONE and has no name.
		/// </summary>
		ATTR_SRC_NONE = 1,
		ATTR_SRC_GM = 2,
		ATTR_SRC_BATTLE = 3,
		ATTR_SRC_TASK = 4,
		ATTR_SRC_ITEM = 5,
		ATTR_SRC_LOOT = 6,
		ATTR_SRC_SWEEP = 7,
		ATTR_SRC_MAIL = 8,
    }


    /// ATTR_CALC_TYPE
    public enum ATTR_CALC_TYPE
    { 
		/// <summary>
		/// NULL_CALC_TYPE is 0, the default, with ADD at 1 and MUL at 2.
		/// </summary>
		NULL_CALC_TYPE = 0,
		ADD_CALC_TYPE = 1,
		MUL_CALC_TYPE = 2,
		// Older names of the same values.
		ATTR_CALC_ADD = ADD_CALC_TYPE,
		/// <summary>
		/// Two of these older names equal 1 and one equals 2. A switch can therefore hold only one
		/// case label per value, whichever name it uses.
		/// </summary>
		ATTR_CALC_TYPE_ADD = ADD_CALC_TYPE,
		ATTR_CALC_TYPE_MULTIPLY = MUL_CALC_TYPE,
    }
  ///@}
}
