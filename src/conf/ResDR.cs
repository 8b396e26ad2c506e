/*
 * Defines the numeric codes that configuration records use for items, passes, star conditions,
 * play modes, raiders, skills, tanks and hard-coded table ids, plus one interface that record
 * types can implement. The enums carry no behaviour; what matters is their exact integer values,
 * so renumbering a member changes the meaning of any stored or transmitted number. The interface
 * ties a record to the tsf4g_tdr_csharp library. It asks for construction, binary pack and unpack
 * keyed by cutVer, loading from a byte array or a read buffer, text visualization and size
 * probing. Each of these returns a TdrError.ErrorType.
 */
using tsf4g_tdr_csharp;
using System.Xml.Serialization;

namespace conf
{
	/// <summary>
	/// Members run 1 through 14 without gaps, and then OTHER jumps to 99, so code that walks the
	/// range or sizes a table by the largest value must allow for the unnamed 15–98 hole.
	/// </summary>
	public enum ResItemType
	{
 		RES_ITEM_TYPE_DRIVERMATERIAL = 1,
		RES_ITEM_TYPE_ORE = 2,
		RES_ITEM_TYPE_ARM = 3,
		RES_ITEM_TYPE_BUFFITEM = 4,
		RES_ITEM_TYPE_RAIDER = 5,
		RES_ITEM_TYPE_ARMFRAG = 6,
		RES_ITEM_TYPE_TANKFRAG = 7,
		RES_ITEM_TYPE_FUNC = 8,
		RES_ITEM_TYPE_COMMON = 9,
		RES_ITEM_TYPE_RAIDERMATERIAL = 10,
		RES_ITEM_TYPE_CONSUME = 11,
		RES_ITEM_TYPE_TANK_CARD = 12,
		RES_ITEM_TYPE_ARM_SCROLL = 13,
		RES_ITEM_TYPE_ARM_SCROLLFRAG = 14,
		RES_ITEM_TYPE_OTHER = 99,
	}
	/// <summary>
	/// Values 1–7 with no zero member, so default(ResItemFuncType) holds a value that has no name.
	/// </summary>
	public enum ResItemFuncType
	{
 		ITEM_FUNC_APPLYBUFF = 1,
		ITEM_FUNC_GET_TANKROLEXP = 2,
		ITEM_FUNC_COMPOSE_TANKARM = 3,
		ITEM_FUNC_GET_RAIDERXP = 4,
		ITEM_FUNC_COMPOSE_RAIDER = 5,
		ITEM_FUNC_RAIDER_PROUD = 6,
		ITEM_FUNC_TANKROLE_PROUD = 7,
	}
	/// <summary>
	/// Like the other item enums, numbering starts at 1, and 0 is left unnamed.
	/// </summary>
	public enum ResItemOperationType
	{
 		ITEM_OPERATION_ROLL_BUFF = 1,
		ITEM_OPERATION_ROLL_ATTR = 2,
		ITEM_OPERATION_RAIDER_INIT = 3,
	}
	public enum ResPassCondType
	{
 		/// <summary>
 		/// Zero is NOLIMIT, so a field of this type left at its default value means no pass
 		/// condition applies.
 		/// </summary>
 		RES_PASS_COND_NOLIMIT = 0,
		RES_PASS_COND_PRE_PASS = 1,
		RES_PASS_COND_LEVEL = 2,
	}
	public enum ResPassDescOpenType
	{
 		/// <summary>
 		/// OPEN is zero, so an unset field reads as open, and CLOSE needs an explicit 1.
 		/// </summary>
 		RES_PASS_DESC_OPEN = 0,
		RES_PASS_DESC_CLOSE = 1,
	}
	public enum StarCondType
	{
 		/// <summary>
 		/// DEFAULT takes 0, and the eight concrete conditions take 1–8 in sequence.
 		/// </summary>
 		STAR_TYPE_DEFAULT = 0,
		STAR_TYPE_HPPERCENT = 1,
		STAR_TYPE_HPVALUE = 2,
		STAR_TYPE_SCORE = 3,
		STAR_TYPE_LIVETIME = 4,
		STAR_TYPE_DIECOUNT = 5,
		STAR_TYPE_PASSTIME = 6,
		STAR_TYPE_ENEMYDIE = 7,
		STAR_TYPE_BREAKBUILD = 8,
	}
	public enum StarCondOp
	{
 		/// <summary>
 		/// Operators start at 1, so a zero operator is not EQUAL and matches no member.
 		/// </summary>
 		STAR_CONDOP_EQUAL = 1,
		STAR_CONDOP_MORE = 2,
		STAR_CONDOP_LESS = 3,
	}
	public enum ResPlayMode
	{
 		/// <summary>
 		/// These carry the same numbers as cs.CSBattleMode, NORMAL 1 through FORT 8. A cast between
 		/// the two enums therefore keeps the mode unchanged.
 		/// </summary>
 		NORMAL_MODE = 1,
		BOSS_MODE = 2,
		TIME_MODE = 3,
		PVP_MODE = 4,
		NIGHTMARE_MODE = 5,
		ENDLESS_TOWER_MODE = 6,
		ONEVSN_MODE = 7,
		FORT_MODE = 8,
	}
	public enum ResRaiderRole
	{
 		/// <summary>
 		/// NONE is 0, so a default role means no seat, and the five named roles use 1–5.
 		/// </summary>
 		RES_RAIDER_ROLE_NONE = 0,
		RES_RAIDER_GUNNER = 1,
		RES_RAIDER_COMMANDER = 2,
		RES_RAIDER_DRIVER = 3,
		RES_RAIDER_PARTNER_1 = 4,
		RES_RAIDER_PARTNER_2 = 5,
	}
	public enum ResTankFuncType
	{
 		TANK_FUNC_SWITCHWEAPON = 1,
	}
	public enum ResMonsterType
	{
 		BOSS_MONSTER = 1,
		DOGIE_MONSTER = 2,
	}
	public enum ResRaiderSkill
	{
 		/// <summary>
 		/// Values 1–4 with no zero member.
 		/// </summary>
 		RES_MAX_RAIDER_SKILL_WHITE = 1,
		RES_MAX_RAIDER_SKILL_GREEN = 2,
		RES_MAX_RAIDER_SKILL_BLUE = 3,
		RES_MAX_RAIDER_SKILL_PURPLE = 4,
	}
	public enum ResItemClassifyType
	{
 		/// <summary>
 		/// NULL is 0, so an item needs no explicit value to count as unclassified.
 		/// </summary>
 		RES_ITEM_CLASSIFY_TYPE_NULL = 0,
		RES_ITEM_CLASSIFY_TYPE_ARM = 1,
		RES_ITEM_CLASSIFY_TYPE_CONSUMABLES = 2,
		RES_ITEM_CLASSIFY_TYPE_FRAGMENT = 3,
		RES_ITEM_CLASSIFY_TYPE_MISC = 4,
	}
	public enum ResTankArmPostion
	{
 		/// <summary>
 		/// The six positions use 1–6, and 0 has no name.
 		/// </summary>
 		RES_TANK_ARM_POSITION_MAINGUN = 1,
		RES_TANK_ARM_POSITION_ARMOUR = 2,
		RES_TANK_ARM_POSITION_TRACK = 3,
		RES_TANK_ARM_POSITION_SECONDWEAPON = 4,
		RES_TANK_ARM_POSITION_ENGINE = 5,
		RES_TANK_ARM_POSITION_SHELL = 6,
	}
	public enum WEAPONTYPE
	{
 		/// <summary>
 		/// Value 9 is skipped: RANGEBOMB is 10. Casting 9 yields an unnamed WEAPONTYPE, and
 		/// Enum.IsDefined returns false for it.
 		/// </summary>
 		NORMAL = 1,
		WAVE = 2,
		FLAME = 3,
		BURN = 4,
		TRACK = 5,
		LASER = 6,
		SHOVEL = 7,
		SHOTGUN = 8,
		RANGEBOMB = 10,
	}
	public enum ResSvrFuncID
	{
 		SVR_FUNC_ID_ACTIVITY = 1,
		SVR_FUNC_ID_GM = 2,
		SVR_FUNC_ID_RECHARGE = 3,
	}
	public enum ResSkillPlayEffectPos
	{
 		SCREEN_CENTER_POS = 0,
		SKILL_HIT_POS = 1,
		SKILL_LAUNCH_POS = 2,
		SCREEN_BOTTOM_POS = 3,
	}
	public enum ResSkillTargetRangeType
	{
 		SKILL_TARGET_SINGLE = 0,
		SKILL_TARGET_GROUP = 1,
	}
	public enum ResSkillLevelGrowType
	{
 		SKILL_GROW_SCALE = 1,
		SKILL_GROW_FIXVALUE = 2,
	}
	public enum ResSkillFunctionType
	{
 		SKILL_FUN_NORMAL = 0,
		SKILL_FUN_REVIVE = 1,
	}
	public enum ResSkillTargetCampType
	{
 		SKILL_TARGET_SELF = 1,
		SKILL_TARGET_ENEMY = 2,
		SKILL_TARGET_MAINTANK = 3,
	}
	public enum ResSkillTrigerCondition
	{
 		SKILL_TRIGER_KILLED_BOSS = 1,
		SKILL_TRIGER_SELF_DIE = 2,
	}
	public enum ResSkillType
	{
 		SKILL_TARGET_ACTIVE = 0,
		SKILL_TARGET_PASSIVE = 1,
	}
	public enum ResHardCode
	{
 		/// <summary>
 		/// Ids 0–10 and 12–23 are named here.
 		/// </summary>
 		HARDCODE_ID_REVIVE_COST = 0,
		HARDCODE_ID_TIME_EXTEND = 1,
		HARDCODE_ID_QUICK_BEGIN = 2,
		HARDCODE_ID_ENDLESS_RESET = 3,
		HARDCODE_ID_TASK = 4,
		HARDCODE_ID_BUY_TILI = 5,
		HARDCODE_ID_LOTTERY = 6,
		HARDCODE_ID_DIAMOND_BLESS = 7,
		HARDCODE_ID_ITEM_NEED_IN_ENDLESS = 8,
		HARDCODE_ID_LUCKITEM_ROLLBUFFLIST = 9,
		HARDCODE_ID_LUCKITEM_ROLLBUFFRATE = 10,
		/// <summary>
		/// No member takes 11, and the sequence resumes at 12.
		/// </summary>
		HARDCODE_ID_SHOP_REFRESH_COST = 12,
		HARDCODE_ID_SHOP_REFRESH_CLOCK = 13,
		HARDCODE_ID_SPECIAL_ITEM = 14,
		HARDCODE_ID_CONTINUS_SIGNIN_AWARD = 15,
		HARDCODE_ID_BUY_GOLD = 16,
		HARDCODE_ID_ONE_VS_N_CONF = 17,
		HARDCODE_ID_PVP_SHOP_REFRESH_CLOCK = 18,
		HARDCODE_ID_FORT_SHOP_REFRESH_CLOCK = 19,
		HARDCODE_ID_PVP_SHOP_REFRESH_COST = 20,
		HARDCODE_ID_FORT_SHOP_REFRESH_COST = 21,
		HARDCODE_ID_ENDLESS_CONF = 22,
		HARDCODE_ID_QQ_MEMBER = 23,
	}
	public enum ResHardCodeLottery
	{
 		/// <summary>
 		/// Values run 0 through 9 without gaps.
 		/// </summary>
 		LOTTERY_BRONZE_LOOT_ID_BASE = 0,
		LOTTERY_GOLD_LOOT_ID_BASE = 1,
		LOTTERY_BRONZE_MULTI_LOOT_ID_BASE = 2,
		LOTTERY_GOLD_MULTI_LOOT_ID_BASE = 3,
		LOTTERY_BRONZE_LOOT_ID_FIRST = 4,
		LOTTERY_GOLD_LOOT_ID_FIRST = 5,
		LOTTERY_SOUL_LOOT_ID = 6,
		LOTTERY_BRONZE_ITEM_ID = 7,
		LOTTERY_GOLD_ITEM_ID = 8,
		LOTTERY_SOUL_ITEM_ID = 9,
	}
	public enum ResHardCodeSpecialItem
	{
 		SPECIAL_ITEM_GOLD_ID = 0,
		SPECIAL_ITEM_DIAMOND_ID = 1,
		SPECIAL_ITEM_STAMINA_ID = 2,
		SPECIAL_ITEM_XP_ID = 3,
		SPECIAL_ITEM_BLESS_ID = 4,
		SPECIAL_ITEM_STIMULANT_ID = 5,
		SPECIAL_ITEM_REINFORCE_ID = 6,
		SPECIAL_ITEM_SKILL_ID = 7,
		SPECIAL_ITEM_ARMY_COIN_ID = 8,
		SPECIAL_ITEM_ACHIEVE_ID = 9,
	}
	public enum ResHardCodeTask
	{
 		/// <summary>
 		/// The two MIN/MAX pairs occupy 0–3, each MIN directly before its MAX.
 		/// </summary>
 		RAND_TASK1_ID_MIN = 0,
		RAND_TASK1_ID_MAX = 1,
		RAND_TASK2_ID_MIN = 2,
		RAND_TASK2_ID_MAX = 3,
		DAILY_TASK_GIFTBAG_LOOTID = 4,
		RECHARGE_MONTH_CARD_TASK_ID = 5,
	}
	public enum ResHardCodeBuyGold
	{
 		/// <summary>
 		/// Values run 0 through 5 without gaps.
 		/// </summary>
 		BUY_GOLD_VALUE_BASE = 0,
		BUY_GOLD_VALUE_INCREASE = 1,
		BUY_GOLD_X2_PROB = 2,
		BUY_GOLD_X5_PROB = 3,
		BUY_GOLD_X10_PROB = 4,
		BUY_GOLD_X20_PROB = 5,
	}
	public enum ResHardCodeBuyTili
	{
 		/// <summary>
 		/// Values run 0 through 3 without gaps.
 		/// </summary>
 		BUY_TILI_AMOUNT = 0,
		LIMIT_TILI_VALUE_BUY = 1,
		TILI_BASE = 2,
		TILI_UP_LIMIT = 3,
	}
	public enum ResHardCodeReviveCost
	{
 		/// <summary>
 		/// This is the only member, and its value is 4, not 0.
 		/// </summary>
 		NORMAL_REVIVE_MAX_NUM = 4,
	}
	public enum ResLotteryHotType
	{
 		RES_LOTTERY_HOT_TYPE_DAY = 1,
		RES_LOTTERY_HOT_TYPE_WEEK = 2,
	}
	public enum ResRankBonusAttr
	{
 		RES_RANK_BONUS_ATTR_HP = 1,
		RES_RANK_BONUS_ATTR_SPEED = 2,
		RES_RANK_BONUS_ATTR_ATTACK = 3,
	}
	public enum ResHardCodeQQMember
	{
 		/// <summary>
 		/// The members are 4, 8 and 9, while 0–3 and 5–7 have no name.
 		/// </summary>
 		QQ_MEMBER_GIFT_MAIL_ID_BASE = 4,
		QQ_MEMBER_BATTLE_GOLD_BONUS = 8,
		SUPER_QQ_MEMBER_BATTLE_GOLD_BONUS = 9,
	}
	public enum TASK_ENTRANCE_GROUP
	{
 		TASK_ENTRANCE_NORMAL = 1,
		TASK_ENTRANCE_NIGHTMARE = 2,
		TASK_ENTRANCE_ENDLESS = 3,
		TASK_ENTRANCE_BURNINGCRUSADE = 4,
		TASK_ENTRANCE_TANK_STORE = 5,
		TASK_ENTRANCE_ARMS_SHOP = 6,
		TASK_ENTRANCE_BATTLE_STORE = 7,
		TASK_ENTRANCE_FRIEND_RANK = 8,
		TASK_ENTRANCE_DIAMONG_GOLD = 9,
		TASK_ENTRANCE_SPECIFY_PASSID = 10,
		TASK_ENTRANCE_BUY_GOLD = 11,
		TASK_ENTRANCE_FORT = 12,
		TASK_ENTRANCE_ONEVSN = 13,
	}
	public enum TASK_RESET_PERIOD_GROUP
	{
 		TASK_RESET_PERIOD_DAY = 1,
		TASK_RESET_PERIOD_WEEK = 2,
		TASK_RESET_PERIOD_MONTH = 3,
	}
	public enum TASK_COUNT_TYPE_GROUP
	{
 		TASK_COUNT_TYPE_NORMAL = 0,
		TASK_COUNT_TYPE_ACC = 1,
	}
	public enum TASK_AWARD_GROUP
	{
 		TASK_AWARD_ITEM = 1,
		TASK_AWARD_GOLD = 2,
		TASK_AWARD_DIAMOND = 3,
		TASK_AWARD_ROLE_XP = 4,
		TASK_AWARD_TILI = 5,
		TASK_AWARD_LOOT_SOLUTION = 6,
	}
	public enum TankRankType
	{
 		/// <summary>
 		/// TankArmRankType uses the same ten values in the same order, so a rank read as one enum
 		/// can be cast to the other without remapping; for example, 6 is PURPLE in both.
 		/// </summary>
 		TANK_RANK_WHITE = 1,
		TANK_RANK_GREEN = 2,
		TANK_RANK_BLUE = 3,
		TANK_RANK_BLUE_1 = 4,
		TANK_RANK_BLUE_2 = 5,
		TANK_RANK_PURPLE = 6,
		TANK_RANK_PURPLE_1 = 7,
		TANK_RANK_PURPLE_2 = 8,
		TANK_RANK_PURPLE_3 = 9,
		TANK_RANK_ORANGE = 10,
	}
	public enum TankArmRankType
	{
 		TANKARM_RANK_WHITE = 1,
		TANKARM_RANK_GREEN = 2,
		TANKARM_RANK_BLUE = 3,
		TANKARM_RANK_BLUE_1 = 4,
		TANKARM_RANK_BLUE_2 = 5,
		TANKARM_RANK_PURPLE = 6,
		TANKARM_RANK_PURPLE_1 = 7,
		TANKARM_RANK_PURPLE_2 = 8,
		TANKARM_RANK_PURPLE_3 = 9,
		TANKARM_RANK_ORANGE = 10,
	}
	public enum TankStarType
	{
 		/// <summary>
 		/// TankArmStarType mirrors these five values exactly.
 		/// </summary>
 		TANK_STAR1 = 1,
		TANK_STAR2 = 2,
		TANK_STAR3 = 3,
		TANK_STAR4 = 4,
		TANK_STAR5 = 5,
	}
	public enum TankArmStarType
	{
 		TANKARM_STAR1 = 1,
		TANKARM_STAR2 = 2,
		TANKARM_STAR3 = 3,
		TANKARM_STAR4 = 4,
		TANKARM_STAR5 = 5,
	}
	public enum TankType
	{
 		/// <summary>
 		/// Kinds 1–15 are contiguous, and BOSS sits apart at 99.
 		/// </summary>
 		TANK_TYPE_CAMP = 1,
		TANK_TYPE_NORMAL = 2,
		TANK_TYPE_SPEEDY = 3,
		TANK_TYPE_POWER = 4,
		TANK_TYPE_ARMOR = 5,
		TANK_TYPE_POWER_ARMOR = 6,
		TANK_TYPE_FLAME = 7,
		TANK_TYPE_HELICOPTER = 8,
		TANK_TYPE_MISSLE_VEHICLE = 9,
		TANK_TYPE_TRIPPLE_FIRE = 10,
		TANK_TYPE_MACHINE_GUN = 11,
		TANK_TYPE_ROTATABLE_FIRE = 12,
		TANK_TYPE_SELFEXPLOSION = 13,
		TANK_TYPE_BOUNTY = 14,
		TANK_TYPE_SOLDIER = 15,
		TANK_TYPE_BOSS = 99,
	}
	public enum TankRoleType
	{
 		TANK_ROLE_TYPE_HP = 1,
		TANK_ROLE_TYPE_POWER = 2,
		TANK_ROLE_TYPE_SPEED = 3,
	}
	/// <summary>
	/// Combines IPackable and IUnpackable with the full set of TDR operations. Every method reports
	/// its outcome as a TdrError.ErrorType value, which the caller reads from the return rather
	/// than from an out parameter. pack, unpack and both load overloads take cutVer.
	/// </summary>
	public interface tsf4g_csharp_interface : IPackable, IUnpackable
	{
		TdrError.ErrorType construct();
		TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer);
		TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer);
		/// <summary>
		/// The array overload takes the buffer by ref with an explicit size and passes usedSize by
		/// ref, so the implementation can write a count back to the caller. The other overload
		/// reads from a TdrReadBuf.
		/// </summary>
		TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer);
		TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer);
		/// <summary>
		/// The string overload takes the text by ref along with an indent and separator, and the
		/// other overload writes into a TdrVisualBuf.
		/// </summary>
		TdrError.ErrorType visualize(ref string buffer, int indent, char separator);
		TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator);
		/// <summary>
		/// Both overloads write their answer into sizeInfo by ref. One reads from a raw byte array
		/// with a size, the other from a TdrReadBuf.
		/// </summary>
		TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo);
		TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo);
	}

}
