/*
 * Defines one holder of named integer constants: size and count limits, type and status
 * enumerations, operation codes, command identifiers and result codes. There are no methods and no
 * state, and every member is a public const int, so each value is copied into the code that uses
 * it when that code is compiled, and changing a value only takes effect once that code is rebuilt.
 * Related values share a name prefix and sit together. Inside a group the numbers mostly run up
 * from 0 or 1, and some groups are bracketed by _NONE, _MIN or _MAX entries.
 */
using cs;

namespace cs
{
    /// <summary>
    /// const members are implicitly static, so they are read as csMacros.NAME and never need an
    /// instance. Code that compares stored or received integers against these names depends on the
    /// exact numbers, so renumbering an entry changes the meaning of every value already written
    /// with the old number.
    /// </summary>
    public class csMacros
    {
        /// <summary>
        /// Two OS kinds, numbered 1 and 2, so neither of them is 0. The order is the reverse of the
        /// account types below, where the WX_AND value (1) comes before WX_IOS (2). It also differs
        /// from USR_TERMINAL_TYPE_IOS, which is 0, so moving between these groups needs an explicit
        /// mapping rather than reusing the number.
        /// </summary>
        public const int	DB_OS_TYPE_IOS = 1;
        public const int	DB_OS_TYPE_AND = 2;
        /// <summary>
        /// Account types 1 to 5 pair two login providers with the two OS kinds, plus a guest entry.
        /// No account type uses 0. These numbers do not line up with OPEN_APP_USR_TYPE_ (1 to 3),
        /// so a value from one group cannot stand in for the other.
        /// </summary>
        public const int	DB_ACC_TYPE_WX_AND = 1;
        public const int	DB_ACC_TYPE_WX_IOS = 2;
        public const int	DB_ACC_TYPE_QQ_AND = 3;
        public const int	DB_ACC_TYPE_QQ_IOS = 4;
        public const int	DB_ACC_TYPE_GUEST = 5;
        /// <summary>
        /// String and identifier length caps. The code here does not say whether a length includes
        /// any terminator, so check the code that fills each buffer before relying on an exact fit.
        /// </summary>
        public const int	CS_MAX_STR_LEN = 1024;
        /// <summary>
        /// Per-role capacity caps: at most 15 tanks and 300 items.
        /// </summary>
        public const int	ROLE_MAX_TANK = 15;
        public const int	ROLE_MAX_ITEM = 300;
        public const int	OPEN_ID_LEN = 64;
        public const int	NAME_MAX_LEN = 32;
        /// <summary>
        /// Both the common and the elite pass caps are 160, but they are separate constants, so
        /// either one can change without affecting the other.
        /// </summary>
        public const int	COMM_PASS_MAX_NUM = 160;
        public const int	ELITE_PASS_MAX_NUM = 160;
        /// <summary>
        /// Caps how many ids a single open id may hold in one world.
        /// </summary>
        public const int	MAX_GID_PER_OPENID_IN_ONE_WORLD = 32;
        public const int	CS_MAX_GAMESCORE_SIZE = 128;
        /// <summary>
        /// Upper byte count for a stored blob, 16000.
        /// </summary>
        public const int	DB_BLOB_MAX_LEN = 16000;
        /// <summary>
        /// Tank arm limits: level 90, rank 9 and 6 arms per tank. MAX_TANK_RAIDER_NUM (5) is
        /// separate from the pool-wide MAX_RAIDER_NUM (50), and each raider carries up to 4 skills.
        /// </summary>
        public const int	MAX_TANK_ARM_LEVEL = 90;
        public const int	MAX_TANK_ARM_RANK = 9;
        public const int	MAX_TANK_ARM_NUM = 6;
        public const int	MAX_TANK_RAIDER_NUM = 5;
        public const int	MAX_RAIDER_SKILL_NUM = 4;
        public const int	MAX_RAIDER_NUM = 50;
        /// <summary>
        /// Counter bounds: 7 period types, 11 daily counter types, and at most 200 daily counters
        /// in all.
        /// </summary>
        public const int	CS_MAX_COUNTER_PERIOD_TYPE = 7;
        public const int	CS_MAX_DAILY_COUNTER_TYPE = 11;
        public const int	CS_MAX_DAILY_COUNTER_NUM = 200;
        /// <summary>
        /// Task caps. The resource table holds up to 2000 tasks, 220 of them daily, and 50 can be
        /// current at once.
        /// </summary>
        public const int	RES_TASK_MAX_NUM = 2000;
        public const int	RES_DAILY_TASK_MAX_NUM = 220;
        public const int	RES_CUR_TASK_NUM = 50;
        /// <summary>
        /// CS_MAX_TASK_ID is 6300. The 800-byte task record below gives 800 × 8 = 6400 bits, which
        /// is enough for one bit per id up to 6300 with 100 bits to spare. Raising the id cap past
        /// 6400 would exceed that capacity.
        /// </summary>
        public const int	CS_MAX_TASK_ID = 6300;
        public const int	CS_MAX_TASKRECORD_MEMERY_BYTE = 800;
        /// <summary>
        /// Limits for friend-help records and for the one-versus-n mode: 16 enemies, 6 rank entries
        /// and 10 score entries.
        /// </summary>
        public const int	MAX_FRIEND_HELP_RECORD_COUNT = 16;
        public const int	MAX_ONE_VS_N_ENEMY_COUNT = 16;
        public const int	MAX_ONE_VS_N_RANK_COUNT = 6;
        public const int	MAX_ONE_VS_N_SCORE_COUNT = 10;
        /// <summary>
        /// A fort fight can select at most 6 tanks, the same as MAX_PLAYER_TANK_IN_FORT further
        /// down.
        /// </summary>
        public const int	MAX_TANK_CAN_BE_SELECTED_IN_FORT = 6;
        /// <summary>
        /// Equipment caps. Weapons, armor and tracks allow 50 each, and MAX_EQUIP_NUM is 150 = 50 +
        /// 50 + 50. If one of the three caps changes, the total no longer matches their sum unless
        /// it is updated too.
        /// </summary>
        public const int	MAX_WEAPON_NUM = 50;
        public const int	MAX_ARMOR_NUM = 50;
        public const int	MAX_TRACK_NUM = 50;
        public const int	MAX_EQUIP_NUM = 150;
        /// <summary>
        /// Up to 5 techs and 10 drivers.
        /// </summary>
        public const int	MAX_TECH_NUM = 5;
        public const int	MAX_DRIVER_NUM = 10;
        /// <summary>
        /// BLESS_TYPE_MIN and BLESS_TYPE_DIAMOND share the value 1, and BLESS_TYPE_MAX is 2.
        /// DIAMOND is therefore the only named bless type between the two bounds.
        /// </summary>
        public const int	BLESS_TYPE_MIN = 1;
        public const int	BLESS_TYPE_DIAMOND = 1;
        public const int	BLESS_TYPE_MAX = 2;
        /// <summary>
        /// Caps the loot-control fail counter at 50.
        /// </summary>
        public const int	LOOT_CONTROL_FAIL_COUNTER_MAX = 50;
        /// <summary>
        /// SHOP_ITEM_MAX (12) is a different constant from CS_SHOP_ITEM_MAX (128) further down.
        /// Check which one a given array or loop is sized by.
        /// </summary>
        public const int	SHOP_ITEM_MAX = 12;
        /// <summary>
        /// The AQ limits cover block items (99) and tip length (180). The name prefix is used as it
        /// stands.
        /// </summary>
        public const int	MAX_AQ_BLOCK_ITEM = 99;
        public const int	MAX_AQ_TIP_LEN = 180;
        /// <summary>
        /// Zone and role activity caps, together with the rank-award and shopping record caps of
        /// 128 each and up to 10 refreshable shops.
        /// </summary>
        public const int	MAX_ZONE_ACT_NUM = 1000;
        public const int	MAX_ROLE_ACT_NUM = 100;
        public const int	MAX_ROLE_RANK_AWARD_NUM = 128;
        public const int	MAX_ROLE_SHOPPING_NUM = 128;
        public const int	MAX_REFRESH_SHOP_NUM = 10;
        public const int	ONLINECNT_STRING_LEN = 32;
        /// <summary>
        /// Mail limits: 99 mails, a 64-character title, 512 for the content, and 8 attachment
        /// entries. Offline message item lists share the same cap of 8.
        /// </summary>
        public const int	MAIL_MAX_NUM = 99;
        public const int	MAIL_TITLE_LEN = 64;
        public const int	MAIL_CONTENT_LEN = 512;
        public const int	MAIL_ACC_LIST_MAX = 8;
        public const int	OFFMSG_ITEM_LIST_MAX = 8;
        /// <summary>
        /// Length caps for social links, message titles, summaries and text, and for the QQ key and
        /// WX token strings.
        /// </summary>
        public const int	MAX_SNS_URL_LEN = 256;
        public const int	MAX_MSDK_TITLE_LEN = 64;
        public const int	MAX_MSDK_SUMMARY_LEN = 64;
        public const int	MAX_MSDK_WX_TEXT_LEN = 128;
        /// <summary>
        /// MAX_FRIEND_NUM is 50, while MAX_FRIENDS_COUNT further down is 100. They are independent
        /// values.
        /// </summary>
        public const int	MAX_FRIEND_NUM = 50;
        public const int	MAX_QQ_KEY_LEN = 64;
        public const int	MAX_WX_TOKEN_LEN = 256;
        /// <summary>
        /// Activity argument-list and name caps, plus the robot interval table cap of 10000.
        /// </summary>
        public const int	MAX_ACTIVITYARGLIST_NUM = 10;
        public const int	MAX_ACTIVITY_NAME_LEN = 64;
        public const int	MAX_ROBOT_INTERVAL_NUM = 10000;
        /// <summary>
        /// Cycle tip content length and zone goods limits: 1024 goods, 64 for a name, 256 for a
        /// description, 20 items per goods entry, and 200 zone notices.
        /// </summary>
        public const int	CYCLE_TIP_CONTENT_LEN = 512;
        public const int	MAX_ZONE_GOODS_NUM = 1024;
        public const int	ZONE_MAX_GOODSNAME_LEN = 64;
        public const int	ZONE_MAX_GOODSDESC_LEN = 256;
        public const int	MAX_GOODS_ITEM_SIZE = 20;
        public const int	MAX_ZONE_NOTICE_NUM = 200;
        /// <summary>
        /// Item pool ids 1 to 5 name the special pools. ITEM_POOL_MAX_SPEC_ID is 6, one past the
        /// last named special id, so a check of id &lt; 6 covers exactly the five named ones.
        /// </summary>
        public const int	ITEM_POOL_GOLD_ID = 1;
        public const int	ITEM_POOL_DIAMOND_ID = 2;
        public const int	ITEM_POOL_TILI_ID = 3;
        public const int	ITEM_POOL_HEART_ID = 4;
        public const int	ITEM_POOL_TEAM_XP_ID = 5;
        public const int	ITEM_POOL_MAX_SPEC_ID = 6;
        /// <summary>
        /// Privilege limits come in two kinds: by VIP level (1) or by team level (2).
        /// </summary>
        public const int	PRIVILEGE_LIMIT_TYPE_VIP = 1;
        public const int	PRIVILEGE_LIMIT_TYPE_TEAMLVL = 2;
        /// <summary>
        /// Game score types, where 0 means none. Mail attachments and loot notices refer to game
        /// scores through their own type values.
        /// </summary>
        public const int	ROLE_GAMESCORE_TYPE_NONE = 0;
        public const int	ROLE_GAMESCORE_TYPE_PVP = 1;
        public const int	ROLE_GAMESCORE_TYPE_FORT = 2;
        /// <summary>
        /// Sources an attribute value can come from, 0 to 8, with 0 as the null source. Each source
        /// takes its own slot, so a total can be built per source.
        /// </summary>
        public const int	NULL_ATTR = 0;
        public const int	TANK_SELF_ATTR = 1;
        public const int	AMMO_SELF_ATTR = 2;
        public const int	ARM_ATTR = 3;
        public const int	TECH_ATTR = 4;
        public const int	DRIVER_ATTR = 5;
        public const int	TANKROLE_ATTR = 6;
        public const int	SRV_CALC_ATTR = 7;
        public const int	RAIDER_ATTR = 8;
        /// <summary>
        /// How an attribute value combines: 1 adds, 2 multiplies, and 0 means no calculation.
        /// </summary>
        public const int	NULL_CALC_TYPE = 0;
        public const int	ADD_CALC_TYPE = 1;
        public const int	MUL_CALC_TYPE = 2;
        /// <summary>
        /// Combat attribute ids run without gaps from 0 to 36. ATTR_MAX is 37, which equals the
        /// number of ids, so an array indexed by these ids needs length 37 and the last valid index
        /// is ATTR_TANK_TIME_ADD_RATIO (36).
        /// </summary>
        public const int	ATTR_TANK_MAXHP = 0;
        public const int	ATTR_TANK_ATK = 1;
        public const int	ATTR_TANK_DEFEND = 2;
        public const int	ATTR_TANK_MOVESPEED = 3;
        public const int	ATTR_TANK_ATTACK_RATIO = 4;
        public const int	ATTR_TANK_DEFEND_RATIO = 5;
        public const int	ATTR_TANK_CRITICAL_RATIO = 6;
        public const int	ATTR_TANK_CRITICAL_DAMAGE_RATIO = 7;
        public const int	ATTR_TANK_HIT_RATE = 8;
        public const int	ATTR_TANK_EVADE_RATE = 9;
        public const int	ATTR_TANK_ANTICRITICAL_RATE = 10;
        public const int	ATTR_AMMO_ATK_SPEED = 11;
        public const int	ATTR_AMMO_SHOOT_RANGE = 12;
        public const int	ATTR_TANK_MIN_DAMAGE_RATIO = 13;
        public const int	ATTR_TANK_MAX_DAMAGE_RATIO = 14;
        public const int	ATTR_TANK_ADDITION_ATTACK_RATIO = 15;
        public const int	ATTR_TANK_ADDITION_DEFEND_RATIO = 16;
        public const int	ATTR_TANK_ADDITION_CRITICAL_RATIO = 17;
        public const int	ATTR_TANK_ADDITION_ANTICRITICAL_RATIO = 18;
        public const int	ATTR_TANK_ADDITION_HIT_RATE_RATIO = 19;
        public const int	ATTR_TANK_ADDITION_EVADE_RATE_RATIO = 20;
        public const int	ATTR_TANK_ICE_DAMAGE = 21;
        public const int	ATTR_TANK_FIRE_DAMAGE = 22;
        public const int	ATTR_TANK_ELEC_DAMAGE = 23;
        public const int	ATTR_TANK_POISON_DAMAGE = 24;
        public const int	ATTR_TANK_ICE_RESISTANT = 25;
        public const int	ATTR_TANK_FIRE_RESISTANT = 26;
        public const int	ATTR_TANK_ELEC_RESISTANT = 27;
        public const int	ATTR_TANK_POISON_RESISTANT = 28;
        public const int	ATTR_AMMO_SPEED = 29;
        public const int	ATTR_AMMO_SHOOT_CD = 30;
        public const int	ATTR_AMMO_DAMAGE_LEVEL = 31;
        public const int	ATTR_AMMO_ATTACK_RATIO = 32;
        public const int	ATTR_AMMO_ANTIDEFEND_RATIO = 33;
        public const int	ATTR_AMMO_EXPLOSION_ID = 34;
        public const int	ATTR_TANK_SCORE_AWARD_RATIO = 35;
        public const int	ATTR_TANK_TIME_ADD_RATIO = 36;
        public const int	ATTR_MAX = 37;
        /// <summary>
        /// The ids from here on lie above ATTR_MAX and do not fit a 37-slot attribute array. They
        /// form separate blocks: role at 100–103, tank at 110–114, role progress at 115–120, ammo
        /// at 130–135, and one item id at 150.
        /// </summary>
        public const int	ATTR_ROLE_CUR_TILI = 100;
        public const int	ATTR_ROLE_MAX_TILI = 101;
        public const int	ATTR_ROLE_BP = 102;
        public const int	ATTR_ROLE_TILI_TIMESTAMP = 103;
        public const int	ATTR_TANK_ID = 110;
        public const int	ATTR_TANK_LEVEL = 111;
        public const int	ATTR_TANK_CURHP = 112;
        public const int	ATTR_TANK_BP = 113;
        public const int	ATTR_TANK_HIT_DAMAGE_RATIO = 114;
        public const int	ATTR_XP = 115;
        public const int	ATTR_RANK = 116;
        public const int	ATTR_ACHIEVEMENTS = 117;
        public const int	ATTR_VIP_LEVEL = 118;
        public const int	ATTR_IS_MEMBER = 119;
        public const int	ATTR_IS_SUPER_MEMBER = 120;
        public const int	ATTR_AMMO_ID = 130;
        public const int	ATTR_AMMO_IS_CAN_WIPE = 131;
        public const int	ATTR_AMMO_IS_IGNORE_MAPDATA = 132;
        public const int	ATTR_AMMO_HIT_TARGET_BUFF = 133;
        public const int	ATTR_AMMO_SELF_GET_BUFF = 134;
        public const int	ATTR_AMMO_TYPE = 135;
        public const int	ATTR_ITEM_DEFEND_LEVEL = 150;
        /// <summary>
        /// ATTR_NULL is 403, outside every block above, so it cannot collide with a real attribute
        /// id.
        /// </summary>
        public const int	ATTR_NULL = 403;
        /// <summary>
        /// Flag for a stored record: 0 uncompressed, 1 compressed.
        /// </summary>
        public const int	ENM_DB_COMPRESS_UNCOMPRESS = 0;
        public const int	ENM_DB_COMPRESS_COMPRESS = 1;
        /// <summary>
        /// Per-tank fort status: 0 unused, 1 selected, 2 dead.
        /// CS_CODE_FORT_TANK_DEAD_CANT_BE_SELECTED is the result code tied to the dead state.
        /// </summary>
        public const int	FORT_STATUS_UNUSED = 0;
        public const int	FORT_STATUS_SELECTED = 1;
        public const int	FORT_STATUS_DEAD = 2;
        /// <summary>
        /// Item types run from 1 to 12, then jump to 99 for OTHER. Values 13 to 98 are unnamed, so
        /// a range check of 1 to 12 leaves OTHER out.
        /// </summary>
        public const int	ITEM_TYPE_DRIVERMATERIAL = 1;
        public const int	ITEM_TYPE_ORE = 2;
        public const int	ITEM_TYPE_ARM = 3;
        public const int	ITEM_TYPE_BUFFITEM = 4;
        public const int	ITEM_TYPE_RAIDER = 5;
        public const int	ITEM_TYPE_ARMFRAG = 6;
        public const int	ITEM_TYPE_TANKFRAG = 7;
        public const int	ITEM_TYPE_FUNC = 8;
        public const int	ITEM_TYPE_COMMON = 9;
        public const int	ITEM_TYPE_RAIDERMATERIAL = 10;
        public const int	ITEM_TYPE_CONSUME = 11;
        public const int	ITEM_TYPE_TANK_CARD = 12;
        public const int	ITEM_TYPE_OTHER = 99;
        /// <summary>
        /// Every named task status other than NONE (0) is negative, from -1 down to -4. Zero and
        /// all positive values carry no name in this group.
        /// </summary>
        public const int	TASK_STATUS_INVALID = -4;
        public const int	TASK_STATUS_EXPIRED = -3;
        public const int	TASK_STATUS_AWARD = -2;
        public const int	TASK_STATUS_READY = -1;
        public const int	TASK_STATUS_NONE = 0;
        /// <summary>
        /// Fort progress values 0 to 4. UNGEN is 0, so zero-filled progress reads as not generated.
        /// </summary>
        public const int	FORT_PROGRESS_STATUS_UNGEN = 0;
        public const int	FORT_PROGRESS_STATUS_UNUSED = 1;
        public const int	FORT_PROGRESS_STATUS_FAIL = 2;
        public const int	FORT_PROGRESS_STATUS_SUCC = 3;
        public const int	FORT_PROGRESS_STATUS_AWARDED = 4;
        /// <summary>
        /// Rank and play types each start at NONE = 0 and cap at a MAX of 99, far above the last
        /// named value, which leaves room between them.
        /// </summary>
        public const int	AQ_RANK_TYPE_NONE = 0;
        public const int	AQ_RANK_TYPE_FRIEND_ENDLESS = 1;
        public const int	AQ_RANK_TYPE_ZONE_ENDLESS = 2;
        public const int	AQ_RANK_TYPE_WORLD_ENDLESS = 3;
        public const int	AQ_RANK_TYPE_MAX = 99;
        public const int	AQ_PLAY_TYPE_NONE = 0;
        public const int	AQ_PLAY_TYPE_ENDLESS = 1;
        public const int	AQ_PLAY_TYPE_PASS = 2;
        public const int	AQ_PLAY_TYPE_MAX = 99;
        /// <summary>
        /// Activity operation types 0 to 15, with 0 as none. Several come in pairs, a plain form
        /// and a _TASK or _SCORE form, such as ENDLESS_SCORE (12) and ENDLESS_SCORE_TASK (14).
        /// </summary>
        public const int	ACT_OPTYPE_NONE = 0;
        public const int	ACT_OPTYPE_LEVELUP = 1;
        public const int	ACT_OPTYPE_FIGHT = 2;
        public const int	ACT_OPTYPE_ENDLESS = 3;
        public const int	ACT_OPTYPE_FIGHT_STAR = 4;
        public const int	ACT_OPTYPE_COSTGOLD = 5;
        public const int	ACT_OPTYPE_COSTAP = 6;
        public const int	ACT_OPTYPE_COSTDIAMOND = 7;
        public const int	ACT_OPTYPE_LOGIN = 8;
        public const int	ACT_OPTYPE_PVP = 9;
        public const int	ACT_OPTYPE_PVP_SCORE = 10;
        public const int	ACT_OPTYPE_FRIEND_HELP = 11;
        public const int	ACT_OPTYPE_ENDLESS_SCORE = 12;
        public const int	ACT_OPTYPE_10_LOTTERY = 13;
        public const int	ACT_OPTYPE_ENDLESS_SCORE_TASK = 14;
        public const int	ACT_OPTYPE_FIGHT_STAR_TASK = 15;
        /// <summary>
        /// Activity types 0 to 48, with 0 as none and no gaps. New types can only be appended
        /// without renumbering.
        /// </summary>
        public const int	ACT_TYPE_NONE = 0;
        public const int	ACT_TYPE_FIRST_PAY_SEND_DIAMOND = 1;
        public const int	ACT_TYPE_FIRST_PAY_SEND_AWARD = 2;
        public const int	ACT_TYPE_PAY = 3;
        public const int	ACT_TYPE_PAY_ACC = 4;
        public const int	ACT_TYPE_COST_DIAMOND = 5;
        public const int	ACT_TYPE_DIAMOND_10_LOTTERY_EXTRA = 6;
        public const int	ACT_TYPE_TIME_LIMIT_STORE_DISCOUNT = 7;
        public const int	ACT_TYPE_DELIVERY = 8;
        public const int	ACT_TYPE_GOLD_LOTTERY = 9;
        public const int	ACT_TYPE_GOLD_10_LOTTERY = 10;
        public const int	ACT_TYPE_DIAMOND_LOTTERY = 11;
        public const int	ACT_TYPE_DIAMOND_10_LOTTERY = 12;
        public const int	ACT_TYPE_VIP = 13;
        public const int	ACT_TYPE_GLOD_GIFT = 14;
        public const int	ACT_TYPE_ITEM_GIFT = 15;
        public const int	ACT_TYPE_MONTH_VIP = 16;
        public const int	ACT_TYPE_FIRST_LOGIN = 17;
        public const int	ACT_TYPE_LOGIN = 18;
        public const int	ACT_TYPE_LOGIN_AP = 19;
        public const int	ACT_TYPE_LOGIN_ACC = 20;
        public const int	ACT_TYPE_SIGH_MONTH = 21;
        public const int	ACT_TYPE_LOGIN_7_DAY = 22;
        public const int	ACT_TYPE_FIRST_7_DAY_LEVEL = 23;
        public const int	ACT_TYPE_VIP_DIAMOND = 24;
        public const int	ACT_TYPE_PASS_GOLD = 25;
        public const int	ACT_TYPE_NIGHTMARE_PASS_GOLD = 26;
        public const int	ACT_TYPE_3_STAR_PASS_GOLD = 27;
        public const int	ACT_TYPE_PASS_DOUBLE_XP = 28;
        public const int	ACT_TYPE_PASS_DOUBLE_GOLD = 29;
        public const int	ACT_TYPE_PASS_DOUBLE_LOOT = 30;
        public const int	ACT_TYPE_PASS_LOOT_ITEM = 31;
        public const int	ACT_TYPE_PASS_TIME_INCR = 32;
        public const int	ACT_TYPE_SCORE_ADD = 33;
        public const int	ACT_TYPE_LOOT_INCR = 34;
        public const int	ACT_TYPE_PVP = 35;
        public const int	ACT_TYPE_PVP_WIN = 36;
        public const int	ACT_TYPE_TIME_LIMIT_INCR = 37;
        public const int	ACT_TYPE_CALL_FRIEND = 38;
        public const int	ACT_TYPE_DAILY_TASK = 39;
        public const int	ACT_TYPE_FRESHMEN = 40;
        public const int	ACT_TYPE_PASS_NORMAL_N_TIME_XP = 41;
        public const int	ACT_TYPE_PASS_NORMAL_N_TIME_GOLD = 42;
        public const int	ACT_TYPE_PASS_NIGHTMARE_N_TIME_XP = 43;
        public const int	ACT_TYPE_PASS_NIGHTMARE_N_TIME_GOLD = 44;
        public const int	ACT_TYPE_ENDLESS_SCORE = 45;
        public const int	ACT_TYPE_ENDLESS_SCORE_N_TIME = 46;
        public const int	ACT_TYPE_ENDLESS_CHANLLENGE_N_TIME = 47;
        public const int	ACT_TYPE_STAR = 48;
        /// <summary>
        /// Gift kinds start at 0, unlike most groups here, so they can index a four-slot array
        /// directly.
        /// </summary>
        public const int	MEMBER_NEWGAME_GIFT = 0;
        public const int	SUPER_MEMBER_NEWGAME_GIFT = 1;
        public const int	MEMBER_JOIN_GIFT = 2;
        public const int	SUPER_MEMBER_JOIN_GIFT = 3;
        /// <summary>
        /// Online status: 0 offline, 1 online, 2 locked.
        /// </summary>
        public const int	ROLE_ONLINE_STATUS_OFFLINE = 0;
        public const int	ROLE_ONLINE_STATUS_ONLINE = 1;
        public const int	ROLE_ONLINE_STATUS_IDIP_LOCK = 2;
        /// <summary>
        /// Ban action carried by an offline message: 0 none, 1 ban, 2 unban.
        /// </summary>
        public const int	OFFMSG_BAN_TYPE_NONE = 0;
        public const int	OFFMSG_BAN_TYPE_BAN = 1;
        public const int	OFFMSG_BAN_TYPE_UNBAN = 2;
        /// <summary>
        /// Offline message kinds 1 to 3. The command subtypes that follow are a separate numbering
        /// from 1 to 12 that overlaps these values, so a command subtype must be read together with
        /// its message kind.
        /// </summary>
        public const int	OFFMSG_TYPE_MAIL = 1;
        public const int	OFFMSG_TYPE_INVITE = 2;
        public const int	OFFMSG_TYPE_COMMAND = 3;
        public const int	OFFMSG_COMMAND_TYPE_ITEM = 1;
        public const int	OFFMSG_COMMAND_TYPE_VIP = 2;
        public const int	OFFMSG_COMMAND_TYPE_GOLD = 3;
        public const int	OFFMSG_COMMAND_TYPE_DIAMOND = 4;
        public const int	OFFMSG_COMMAND_TYPE_AP = 5;
        public const int	OFFMSG_COMMAND_TYPE_XP = 6;
        public const int	OFFMSG_COMMAND_TYPE_MSG = 7;
        public const int	OFFMSG_COMMAND_TYPE_SCORE = 8;
        public const int	OFFMSG_COMMAND_TYPE_BANRANK = 9;
        public const int	OFFMSG_COMMAND_TYPE_BANPLAY = 10;
        public const int	OFFMSG_COMMAND_TYPE_BANUSR = 11;
        public const int	OFFMSG_COMMAND_TYPE_ZEROPROFIT = 12;
        /// <summary>
        /// Mail source is system (1) or friend (2). Attachment types run from 0 (none) to 6.
        /// Attachment 6 is the game score type, and ITEM (5) is kept apart from the currency-like
        /// values 1 to 4.
        /// </summary>
        public const int	MAIL_SRC_TYPE_SYS = 1;
        public const int	MAIL_SRC_TYPE_FRIEND = 2;
        public const int	MAIL_ACC_TYPE_NONE = 0;
        public const int	MAIL_ACC_TYPE_AP = 1;
        public const int	MAIL_ACC_TYPE_GOLD = 2;
        public const int	MAIL_ACC_TYPE_DIAMOND = 3;
        public const int	MAIL_ACC_TYPE_XP = 4;
        public const int	MAIL_ACC_TYPE_ITEM = 5;
        public const int	MAIL_ACC_TYPE_GAMESCORE = 6;
        /// <summary>
        /// Offline score and play types each reserve 0 for none and cap at 99. The score operation
        /// is set (1) or clear (2).
        /// </summary>
        public const int	OFFMSG_SCORE_TYPE_NONE = 0;
        public const int	OFFMSG_SCORE_TYPE_ENDLESS = 1;
        public const int	OFFMSG_SCORE_TYPE_MAX = 99;
        public const int	OFFMSG_PLAY_TYPE_NONE = 0;
        public const int	OFFMSG_PLAY_TYPE_ENDLESS = 1;
        public const int	OFFMSG_PLAY_TYPE_NORMAL = 2;
        public const int	OFFMSG_PLAY_TYPE_MAX = 99;
        public const int	OFFMSG_SCORE_TYPE_OP_NONE = 0;
        public const int	OFFMSG_SCORE_TYPE_OP_SET = 1;
        public const int	OFFMSG_SCORE_TYPE_OP_CLEAR = 2;
        /// <summary>
        /// Open-app user types 1 to 3. Terminal type uses 0 for iOS and 1 for everything else,
        /// which is a different numbering from DB_OS_TYPE_IOS (1).
        /// </summary>
        public const int	OPEN_APP_USR_TYPE_WECHAT = 1;
        public const int	OPEN_APP_USR_TYPE_QQ = 2;
        public const int	OPEN_APP_USR_TYPE_GUEST = 3;
        public const int	USR_TERMINAL_TYPE_IOS = 0;
        public const int	USR_TERMINAL_TYPE_NO_IOS = 1;
        /// <summary>
        /// Activity cycle type: 1 daily, 2 all, 0 none. Activity award type has only none (0) and
        /// loot (1).
        /// </summary>
        public const int	ACT_CYCLE_TYPE_NONE = 0;
        public const int	ACT_CYCLE_TYPE_DAY = 1;
        public const int	ACT_CYCLE_TYPE_ALL = 2;
        public const int	ACT_AWARD_TYPE_NONE = 0;
        public const int	ACT_AWARD_TYPE_LOOT = 1;
        /// <summary>
        /// Goods item type has only none (0) and gold (1).
        /// </summary>
        public const int	GOODS_ITEM_TYPE_NONE = 0;
        public const int	GOODS_ITEM_TYPE_GOLD = 1;
        /// <summary>
        /// Tab numbers restart at 0 for each shop. Arms shop tabs are 0 to 3 and exchange shop tabs
        /// are 0 to 1, so a tab value is ambiguous unless it is paired with GOODS_MALL_TYPE_ to
        /// pick the shop.
        /// </summary>
        public const int	GOODS_ARMS_SHOP_TAB_TYPE_NORMAL = 0;
        public const int	GOODS_ARMS_SHOP_TAB_TYPE_CONSUMABLES = 1;
        public const int	GOODS_ARMS_SHOP_TAB_TYPE_GIFTS = 2;
        public const int	GOODS_ARMS_SHOP_TAB_TYPE_MATERIAL = 3;
        public const int	GOODS_EXCHANGE_SHOP_TAB_TYPE_PVP = 0;
        public const int	GOODS_EXCHANGE_SHOP_TAB_TYPE_FORT = 1;
        public const int	GOODS_MALL_TYPE_NONE = 0;
        public const int	GOODS_MALL_TYPE_ARMS_SHOP = 1;
        public const int	GOODS_MALL_TYPE_EXCHANGE_SHOP = 2;
        /// <summary>
        /// Goods activity type, status type and money type each reserve 0 for none. The money types
        /// are gold, diamond, fort and pvp, numbered 1 to 4.
        /// </summary>
        public const int	GOODS_ACTIVITY_TYPE_NONE = 0;
        public const int	GOODS_ACTIVITY_TYPE_ROLE = 1;
        public const int	GOODS_STATUS_TYPE_NONE = 0;
        public const int	GOODS_STATUS_TYPE_TIME_LIMIT = 1;
        public const int	GOODS_MONEY_TYPE_NONE = 0;
        public const int	GOODS_MONEY_TYPE_GOLD = 1;
        public const int	GOODS_MONEY_TYPE_DIAMOND = 2;
        public const int	GOODS_MONEY_TYPE_FORT = 3;
        public const int	GOODS_MONEY_TYPE_PVP = 4;
        /// <summary>
        /// The two endpoint ids are 100 and 101.
        /// </summary>
        public const int	CS_ID_CLT = 100;
        public const int	CS_ID_SVR = 101;
        /// <summary>
        /// Packet data caps. The client figure of 20000 is a quarter of the server figure of 80000.
        /// </summary>
        public const int	MAX_CLT_PKG_DATA = 20000;
        public const int	MAX_SVR_PKG_DATA = 80000;
        public const int	CS_SHOP_ITEM_MAX = 128;
        /// <summary>
        /// Room and session caps: 512 game rooms, 10 members per room, 100 friends, 600 synced map
        /// items, 15 positions per synced object, and 100 key frame packets.
        /// </summary>
        public const int	MAX_GAMEROOM_COUNT = 512;
        public const int	MAX_ROOM_MEMCOUNT = 10;
        public const int	MAX_FRIENDS_COUNT = 100;
        public const int	CS_MAX_SYNC_MAP_ITEM_COUNT = 600;
        public const int	CS_MAX_SYNC_OBJ_POS_NUM = 15;
        public const int	MAX_KEY_FRAME_PKG_COUNT = 100;
        public const int	TEST_ARRAY_MAX_LEN = 100;
        /// <summary>
        /// Length caps for the pf string, its key and the open key.
        /// </summary>
        public const int	MAX_PF_LEN = 256;
        public const int	MAX_PF_KEY_LEN = 64;
        public const int	MAX_OPEN_KEY_LEN = 256;
        /// <summary>
        /// Caps for server function switches (20), top-rank entries (10), compose materials (3) and
        /// power-up costs (3).
        /// </summary>
        public const int	CS_MAX_SVR_FUNC_SWITCH = 20;
        public const int	MAX_TOP_RANK_COUNT = 10;
        public const int	CS_MAX_ITEM_COMPOSE_MATERIALS_COUNT = 3;
        public const int	MAX_COST_IN_TANKROLE_POWERUP = 3;
        /// <summary>
        /// Upper length for the packet tied to CS_CMD_ZALVINIA, 12800.
        /// </summary>
        public const int	MAX_ZALVINIA_PKG_LEN = 12800;
        /// <summary>
        /// Per-message caps for system notices, item changes, tasks, attribute updates, attribute
        /// units and base attributes.
        /// </summary>
        public const int	CS_MAX_SYSTEM_NOTICE_COUNT = 3;
        public const int	ITEM_MAX_CHANGE_NUM = 10;
        public const int	MAX_TASK_NUM = 20;
        public const int	CS_UPDATE_ATTR_MAX_NUM = 20;
        public const int	MAX_ATTR_UNIT_COUNT = 5;
        public const int	MAX_BASE_ATTR_COUNT = 16;
        /// <summary>
        /// Per-fight caps: 32 pickable buffs, 64 enemy tanks.
        /// </summary>
        public const int	MAX_BUFF_CAN_PICK_PER_FIGHT = 32;
        public const int	MAX_ENEMY_TANK_PER_FIGHT = 64;
        /// <summary>
        /// Endless tower revive counts. The skill revive count is 5, and the other three entries
        /// are each 3.
        /// </summary>
        public const int	ENDLESS_TOWER_SKILL_REVIVE_COUNT = 5;
        public const int	ENDLESS_TOWER_REVIVE_NUM_NON_VIP5 = 3;
        public const int	ENDLESS_TOWER_REVIVE_NUM_VIP5 = 3;
        public const int	ENDLESS_TOWER_REVIVE_COUNT = 3;
        /// <summary>
        /// Sweep, one-versus-n and fort caps. Fort entry needs role level 35, and each fort has 6
        /// passes, 6 player tanks and 6 enemies.
        /// </summary>
        public const int	MAX_SWEEP_PASS_PER_PKG = 10;
        public const int	MAX_ENEMY_IN_ONEVSN = 16;
        public const int	MIN_ROLE_LEVEL_IN_FORT = 35;
        public const int	MAX_PASS_IN_FORT = 6;
        public const int	MAX_PLAYER_TANK_IN_FORT = 6;
        public const int	MAX_ENEMY_IN_FORT = 6;
        /// <summary>
        /// Per-battle caps on starting buffs, in-fight purchases and usable items, plus 6
        /// quick-begin points.
        /// </summary>
        public const int	MAX_BUFF_WHEN_BEGIN_BATTLE = 32;
        public const int	MAX_BUY_ITEM_IN_FIGHT = 10;
        public const int	MAX_ITEM_CAN_BE_USED_IN_FIGHT = 10;
        public const int	CS_QUICK_BEGIN_MAX_POINT = 6;
        public const int	MAX_BUY_GOLD_DATA_NUM = 10;
        /// <summary>
        /// Lottery pricing. Ten draws (LOTTERY_MULTI_TIME) cost nine single draws: bronze 45000 = 9
        /// × 5000 and gold 2520 = 9 × 280. Changing a single price leaves the multi price as it is
        /// unless it is updated too.
        /// </summary>
        public const int	LOTTERY_BRONZE_FREE_TIME = 5;
        public const int	LOTTERY_BRONZE_COST = 5000;
        public const int	LOTTERY_GOLD_COST = 280;
        public const int	LOTTERY_SOUL_COST = 400;
        public const int	LOTTERY_BRONZE_MULTI_COST = 45000;
        public const int	LOTTERY_GOLD_MULTI_COST = 2520;
        /// <summary>
        /// Free-draw cooldowns. Bronze is 600 = 10 × 60 and gold is 172800 = 48 × 3600, in whatever
        /// time unit the caller uses.
        /// </summary>
        public const int	LOTTERY_BRONZE_FREE_CD = 600;
        public const int	LOTTERY_GOLD_FREE_CD = 172800;
        public const int	LOTTERY_MULTI_TIME = 10;
        /// <summary>
        /// Soul lottery gates: VIP level 9 at minimum and 3 hot entries per day. Soul draws cost
        /// LOTTERY_SOUL_COST (400) each and have no multi price here.
        /// </summary>
        public const int	LOTTERY_SOUL_MIN_VIP_LEVEL = 9;
        public const int	LOTTERY_SOUL_TODAY_HOT_NUM = 3;
        /// <summary>
        /// Per-notice caps for loot entries, decompose entries, game scores, xp items, decomposed
        /// tank items and cycle tips.
        /// </summary>
        public const int	CS_MAX_NOTIFY_LOOT_NUM = 20;
        public const int	CS_MAX_NOTIFY_LOOT_COUNT = 20;
        public const int	CS_MAX_NOTIFY_LOOT_DECOMPOSE_NUM = 50;
        public const int	CS_MAX_NOTIFY_GAMESCORE_NUM = 4;
        public const int	RES_MAX_XP_ITEM_NUM = 10;
        public const int	CS_DECOMPOSETANKITEM_MAX_ITEM_NUM = 4;
        public const int	CS_MAX_NOTIFY_CYCLETIP_NUM = 20;
        /// <summary>
        /// Command ids. 1 to 40 cover account, role and inventory messages, and several numbers in
        /// that span are unnamed (3, 11–13, 15–17, 28). The room commands start at 100.
        /// </summary>
        public const int	CS_CMD_LOGIN = 1;
        public const int	CS_CMD_HEARTBEAT = 2;
        public const int	CS_CMD_REG = 4;
        public const int	CS_CMD_ATTR_UPDATE = 5;
        public const int	CS_CMD_PROPERTY = 6;
        public const int	CS_CMD_BATTLE = 7;
        public const int	CS_CMD_MAIL = 8;
        public const int	CS_CMD_MISC = 9;
        public const int	CS_CMD_GAMESCORE = 10;
        public const int	CS_CMD_TASK = 14;
        public const int	CS_CMD_ITEM_CHG = 18;
        public const int	CS_CMD_ITEM_OP = 19;
        public const int	CS_CMD_GET_FRIEND_SCORE = 20;
        public const int	CS_CMD_GET_FRIEND_SCORE_BY_GID = 21;
        public const int	CS_CMD_ROLE_EXT_ATTR = 22;
        public const int	CS_CMD_RELA = 23;
        public const int	CS_CMD_SHOP = 24;
        public const int	CS_CMD_SIGN_IN = 25;
        public const int	CS_CMD_GET_MY_PROFILE = 26;
        public const int	CS_CMD_LOTTERY = 27;
        public const int	CS_CMD_FRIEND = 29;
        public const int	CS_CMD_LOOT_NOTIFY = 30;
        public const int	CS_CMD_TANKROLE_OP = 31;
        public const int	CS_CMD_TANKARM_OP = 32;
        public const int	CS_CMD_RAIDER_OP = 33;
        public const int	CS_CMD_TOP_RANK = 34;
        public const int	CS_CMD_PAY = 35;
        public const int	CS_CMD_GUIDE = 36;
        public const int	CS_CMD_GET_TANK_ITEM = 37;
        public const int	CS_CMD_DECOMPOSE_TANK_ITEM = 38;
        public const int	CS_CMD_CYCLE_TIP = 39;
        public const int	CS_CMD_SYSTEM_TIP = 40;
        public const int	CS_CMD_PING = 100;
        public const int	CS_CMD_CREATE_ROOM = 110;
        public const int	CS_CMD_JOIN_ROOM = 111;
        public const int	CS_CMD_LEAVE_ROOM = 112;
        public const int	CS_CMD_ROOM_LIST = 113;
        public const int	CS_CMD_ROOM_START = 114;
        public const int	CS_CMD_ENTER_DOUBLESERVER = 115;
        public const int	CS_CMD_INVITEFRIENDDOUBLE = 117;
        public const int	CS_CMD_REPLYFRIENDDOUBLE = 118;
        public const int	CS_CMD_PAUSE_GAME = 119;
        public const int	CS_CMD_RESUME_GAME = 120;
        /// <summary>
        /// Object and movement commands sit in the 200s. Data sync uses 250 request, 251 push and
        /// 252 reply.
        /// </summary>
        public const int	CS_CMD_OBJ_CREATE = 200;
        public const int	CS_CMD_OBJ_DESTROY = 201;
        public const int	CS_CMD_OBJ_CREATE_MULTI_POS = 202;
        public const int	CS_CMD_OBJ_GET_HURT = 203;
        public const int	CS_CMD_TANK_MOVE = 210;
        public const int	CS_CMD_TANK_SHOOT = 211;
        public const int	CS_CMD_TANK_DRAG = 212;
        public const int	CS_CMD_OBJ_MOVE = 213;
        public const int	CS_CMD_OBJ_SHOOT = 214;
        public const int	CS_CMD_OBJ_SWITCH = 215;
        public const int	CS_CMD_REQ_GAME_DATA_SYNC = 250;
        public const int	CS_CMD_GAME_DATA_SYNC = 251;
        public const int	CS_CMD_REPLY_GAME_DATA_SYNC = 252;
        /// <summary>
        /// Key frame, special and test or GM commands use scattered high ids: 333 and 653 to 655.
        /// </summary>
        public const int	CS_CMD_TANK_KEYFRAME = 333;
        public const int	CS_CMD_ZALVINIA = 653;
        public const int	CS_CMD_TEST = 654;
        public const int	CS_CMD_GM = 655;
        /// <summary>
        /// Callback after a shop buy: 0 none, 1 sweep. Shop operations 1 to 4 run separately.
        /// </summary>
        public const int	SHOPEBUY_CALLBACK_NONE = 0;
        public const int	SHOPEBUY_CALLBACK_SWEEP = 1;
        public const int	CS_SHOP_OP_BUY = 1;
        public const int	CS_SHOP_OP_VIEW = 2;
        public const int	CS_SHOP_OP_REFRESH = 3;
        public const int	CS_SHOP_OP_BUY_EX = 4;
        /// <summary>
        /// Scene object types 1 to 9. No object type uses 0.
        /// </summary>
        public const int	OBJTYPE_PLAYERTANK = 1;
        public const int	OBJTYPE_ENEMYTANK = 2;
        public const int	OBJTYPE_BUFF = 3;
        public const int	OBJTYPE_RANDEXPLODE = 4;
        public const int	OBJTYPE_MAPITEM = 5;
        public const int	OBJTYPE_LASERTOWER = 6;
        public const int	OBJTYPE_BOX = 7;
        public const int	OBJTYPE_DOOR = 8;
        public const int	OBJTYPE_BRIDGE = 9;
        /// <summary>
        /// NONE and TRAP_SYNC are the bare names for 0 and 1. They have no group prefix, so their
        /// meaning rests on where they are used.
        /// </summary>
        public const int	NONE = 0;
        public const int	TRAP_SYNC = 1;
        /// <summary>
        /// Login flags are powers of two, so they combine in one bit mask. For example, FIRST |
        /// DAILY_FIRST = 1 | 4 = 5, and each flag is tested with a bitwise AND.
        /// </summary>
        public const int	LOGIN_FLAG_FIRST = 1;
        public const int	LOGIN_FLAG_GM = 2;
        public const int	LOGIN_FLAG_DAILY_FIRST = 4;
        /// <summary>
        /// Top-rank operations are 1 to 3, and the choice is 0 or 1. Rank kinds 1 to 3 are
        /// separated from the tier ranks 21 to 26 by a gap, so tier values never clash with the
        /// basic kinds.
        /// </summary>
        public const int	CS_TOP_RANK_OP_GET_ALL = 1;
        public const int	CS_TOP_RANK_OP_GET_WORLD = 2;
        public const int	CS_TOP_RANK_OP_GET_FRIEND = 3;
        public const int	CS_TOP_RANK_CHOICE_GET_NONE = 0;
        public const int	CS_TOP_RANK_CHOICE_GET_SELF = 1;
        public const int	CS_TOP_RANK_BP = 1;
        public const int	CS_TOP_RANK_ENDLESS = 2;
        public const int	CS_TOP_RANK_PVP = 3;
        public const int	CS_TOP_RANK_BRONZE = 21;
        public const int	CS_TOP_RANK_SILVER = 22;
        public const int	CS_TOP_RANK_GOLD = 23;
        public const int	CS_TOP_RANK_PLATINUM = 24;
        public const int	CS_TOP_RANK_DIAMOND = 25;
        public const int	CS_TOP_RANK_KING = 26;
        /// <summary>
        /// One-versus-n opponent kinds: 0 none, 1 robot, 2 role, 3 mirror.
        /// </summary>
        public const int	ONEVSN_USER_TYPE_NONE = 0;
        public const int	ONEVSN_USER_TYPE_ROBOT = 1;
        public const int	ONEVSN_USER_TYPE_ROLE = 2;
        public const int	ONEVSN_USER_TYPE_MIRROR = 3;
        /// <summary>
        /// Gender is 1 or 2. No gender uses 0.
        /// </summary>
        public const int	RELA_GENDER_TYPE_MALE = 1;
        public const int	RELA_GENDER_TYPE_FEMALE = 2;
        public const int	CS_ITEM_OP_TYPE_SELL = 1;
        public const int	CS_ITEM_OP_TYPE_COMPOSE = 2;
        /// <summary>
        /// Tank role operations run 1 to 5, and tank arm operations start at 5. As a result,
        /// CS_TANKROLE_STAR_UP and CS_TANKARM_LEVELUP are both 5, and only the command they arrive
        /// with tells them apart.
        /// </summary>
        public const int	CS_TANKROLE_ACTIVE = 1;
        public const int	CS_TANKROLE_SEL_FIGHT = 2;
        public const int	CS_TANKROLE_LEVEL_UP = 3;
        public const int	CS_TANKROLE_RANK_UP = 4;
        public const int	CS_TANKROLE_STAR_UP = 5;
        public const int	CS_TANKARM_LEVELUP = 5;
        public const int	CS_TANKARM_ADVANCE = 6;
        /// <summary>
        /// Notice payload is either an id (1) or a string (2). Item change direction is add (1) or
        /// delete (2).
        /// </summary>
        public const int	CS_SYSTEM_NOTICE_TYPE_ID = 1;
        public const int	CS_SYSTEM_NOTICE_TYPE_STR = 2;
        public const int	CS_ITEM_TYPE_ADD = 1;
        public const int	CS_ITEM_TYPE_DEL = 2;
        /// <summary>
        /// Mail sub-commands 1 to 5.
        /// </summary>
        public const int	MAIL_CMD_LIST_SYSTEM = 1;
        public const int	MAIL_CMD_NEW_COME = 2;
        public const int	MAIL_CMD_READ = 3;
        public const int	MAIL_CMD_FETCH_ACC = 4;
        public const int	MAIL_CMD_DEL = 5;
        /// <summary>
        /// Task types 0 to 7. The named kinds are 1 to 6, and MIN (0) and MAX (7) lie just outside
        /// them, which fits a strict MIN &lt; t &lt; MAX check.
        /// </summary>
        public const int	TASK_TYPE_MIN = 0;
        public const int	TASK_TYPE_DAILY = 1;
        public const int	TASK_TYPE_ACHIEVE = 2;
        public const int	TASK_TYPE_NORMAL_STORY = 3;
        public const int	TASK_TYPE_ELITE_STORY = 4;
        public const int	TASK_TYPE_GUIDE = 5;
        public const int	TASK_TYPE_SPEC_DAILY = 6;
        public const int	TASK_TYPE_MAX = 7;
        /// <summary>
        /// Task node types follow the same pattern: MIN is 0, MAX is 36, and the named kinds run
        /// from 1 to 35 between them.
        /// </summary>
        public const int	TASK_NODE_TYPE_MIN = 0;
        public const int	TASK_NODE_TYPE_FINISH_NORMAL = 1;
        public const int	TASK_NODE_TYPE_FINISH_FRIGHTEN = 2;
        public const int	TASK_NODE_TYPE_FINISH_ENDLESS = 3;
        public const int	TASK_NODE_TYPE_FINISH_BURNINGCRUSADE = 4;
        public const int	TASK_NODE_TYPE_STRENGTH_TANK = 5;
        public const int	TASK_NODE_TYPE_STRENGTH_RAIDER = 6;
        public const int	TASK_NODE_TYPE_SEND_HEART = 7;
        public const int	TASK_NODE_TYPE_SHOPPING = 8;
        public const int	TASK_NODE_TYPE_COMMANDER_LEVEL = 9;
        public const int	TASK_NODE_TYPE_RAIDER_LEVEL = 10;
        public const int	TASK_NODE_TYPE_TANK_LEVEL = 11;
        public const int	TASK_NODE_TYPE_TANK_STAR = 12;
        public const int	TASK_NODE_TYPE_TANK_NUM = 13;
        public const int	TASK_NODE_TYPE_RAIDER_NUM = 14;
        public const int	TASK_NODE_TYPE_POINT_STAR = 15;
        public const int	TASK_NODE_TYPE_DIAMOND = 16;
        public const int	TASK_NODE_TYPE_GOLD = 17;
        public const int	TASK_NODE_TYPE_VIP = 18;
        public const int	TASK_NODE_TYPE_PASS_TIME = 19;
        public const int	TASK_NODE_TYPE_ENDLESS_SCORE = 20;
        public const int	TASK_NODE_TYPE_TRIGGER = 21;
        public const int	TASK_NODE_TYPE_RANK = 22;
        public const int	TASK_NODE_TYPE_TANK_RANK = 23;
        public const int	TASK_NODE_TYPE_TANKARM_LEVEL = 24;
        public const int	TASK_NODE_TYPE_TANKARM_RANK = 25;
        public const int	TASK_NODE_TYPE_RAIDER_STAR = 26;
        public const int	TASK_NODE_TYPE_RAIDER_RANK = 27;
        public const int	TASK_NODE_TYPE_STRENGTH_SKILL = 28;
        public const int	TASK_NODE_TYPE_SKILL_LEVEL = 29;
        public const int	TASK_NODE_TYPE_MONTH_CARD = 30;
        public const int	TASK_NODE_TYPE_BUY_GOLD = 31;
        public const int	TASK_NODE_TYPE_GUIDE = 32;
        public const int	TASK_NODE_TYPE_ONEVSN = 33;
        public const int	TASK_NODE_TYPE_RECHARGE_MONTH_CARD = 34;
        public const int	TASK_NODE_TYPE_STRENGTH_TANKARM = 35;
        public const int	TASK_NODE_TYPE_MAX = 36;
        /// <summary>
        /// Task sub-commands: list, award, update.
        /// </summary>
        public const int	TASK_CMD_GET_LIST = 1;
        public const int	TASK_CMD_AWARD = 2;
        public const int	TASK_CMD_UPDATE = 3;
        /// <summary>
        /// Attribute change sources start at 1, and here NONE is 1, not 0. No value in this group
        /// is zero.
        /// </summary>
        public const int	ATTR_SRC_NONE = 1;
        public const int	ATTR_SRC_GM = 2;
        public const int	ATTR_SRC_BATTLE = 3;
        public const int	ATTR_SRC_TASK = 4;
        public const int	ATTR_SRC_ITEM = 5;
        public const int	ATTR_SRC_LOOT = 6;
        public const int	ATTR_SRC_SWEEP = 7;
        public const int	ATTR_SRC_MAIL = 8;
        /// <summary>
        /// Battle sub-commands run 1 to 11, then 14 and 15. Values 12 and 13 are unnamed.
        /// </summary>
        public const int	CS_BATTLE_CMD_TYPE_BEGIN = 1;
        public const int	CS_BATTLE_CMD_TYPE_END = 2;
        public const int	CS_BATTLE_CMD_TYPE_REVIVE = 3;
        public const int	CS_BATTLE_CMD_TYPE_TIME_EXTEND = 4;
        public const int	CS_BATTLE_CMD_TYPE_NOTIFY_BEGIN_DIRECT = 5;
        public const int	CS_BATTLE_CMD_TYPE_QUICK_BEGIN = 6;
        public const int	CS_BATTLE_CMD_TYPE_QUICK_BEGIN_CONFIRM = 7;
        public const int	CS_BATTLE_CMD_TYPE_RESET = 8;
        public const int	CS_BATTLE_CMD_TYPE_SWEEP = 9;
        public const int	CS_BATTLE_CMD_TYPE_GET_FRIEND_HELP_RECORD = 10;
        public const int	CS_BATTLE_CMD_TYPE_CALL_FRIEND_HELP = 11;
        public const int	CS_BATTLE_CMD_TYPE_ONEVSN = 14;
        public const int	CS_BATTLE_CMD_TYPE_FORT = 15;
        /// <summary>
        /// Battle result: 0 none, 1 win, 2 lose, 3 run away.
        /// </summary>
        public const int	CS_BATTLE_RESULT_TYPE_NONE = 0;
        public const int	CS_BATTLE_RESULT_TYPE_WIN = 1;
        public const int	CS_BATTLE_RESULT_TYPE_LOSE = 2;
        public const int	CS_BATTLE_RESULT_TYPE_RUNAWAY = 3;
        /// <summary>
        /// Star grades are bit values 1, 2 and 4, so the three-star grade is 4 and not 3. A set of
        /// earned grades combines by OR; for example, 1 | 4 = 5 means the one-star and three-star
        /// grades.
        /// </summary>
        public const int	CS_BATTLE_TRADE_1_STAR = 1;
        public const int	CS_BATTLE_TRADE_2_STAR = 2;
        public const int	CS_BATTLE_TRADE_3_STAR = 4;
        /// <summary>
        /// Revive kinds: normal, enhanced, skill.
        /// </summary>
        public const int	CS_BATTLE_REVIVE_TYPE_NORMAL = 1;
        public const int	CS_BATTLE_REVIVE_TYPE_ENHANCED = 2;
        public const int	CS_BATTLE_REVIVE_TYPE_SKILL = 3;
        /// <summary>
        /// These six operation codes, 1 to 6, carry no prefix. The FORT_ operation codes right
        /// after them reuse 1 to 4, so context alone separates the two sets.
        /// </summary>
        public const int	GET_UI_DATA = 1;
        public const int	BUY_TICKET = 2;
        public const int	GET_FIGHTDATA = 3;
        public const int	REFRESH_FIGHTDATA = 4;
        public const int	FORCE_ENTER = 5;
        public const int	GET_RANK_SCORE = 6;
        public const int	FORT_SELECT_TANK_FIGHT = 1;
        public const int	FORT_RESET_FIGHT_DATA = 2;
        public const int	FORT_GET_FIGHT_DATA = 3;
        public const int	FORT_GET_AWARD = 4;
        /// <summary>
        /// Battle modes 1 to 8. No mode uses 0.
        /// </summary>
        public const int	BATTLE_NORMAL_MODE = 1;
        public const int	BATTLE_BOSS_MODE = 2;
        public const int	BATTLE_TIME_MODE = 3;
        public const int	BATTLE_PVP_MODE = 4;
        public const int	BATTLE_NIGHTMARE_MODE = 5;
        public const int	BATTLE_ENDLESS_MODE = 6;
        public const int	BATTLE_ONEVSN_MODE = 7;
        public const int	BATTLE_FORT_MODE = 8;
        /// <summary>
        /// Time extend is normal (1) or super (2).
        /// </summary>
        public const int	CS_BATTLE_TIME_EXTEND_TYPE_NORMAL = 1;
        public const int	CS_BATTLE_TIME_EXTEND_TYPE_SUPER = 2;
        /// <summary>
        /// Misc limits: a 100 cap for non-VIP roles and a refresh time of 360, in the caller's
        /// unit. The misc sub-commands follow as 1 to 5.
        /// </summary>
        public const int	CS_MISC_MAX_NONVIP_TILILIMIT = 100;
        public const int	CS_MISC_REFRESH_TILI_TIME = 360;
        public const int	CS_MISC_CMD_TYPE_BUY_TILI = 1;
        public const int	CS_MISC_CMD_TYPE_QUERY_BUY_TILI_TIMES = 2;
        public const int	CS_MISC_CMD_TYPE_BUY_GOLD = 3;
        public const int	CS_MISC_CMD_TYPE_QUERY_BUY_GOLD_TIMES = 4;
        public const int	CS_MISC_CMD_TYPE_TOKEN_EXPIRE = 5;
        /// <summary>
        /// Sign-in operations 1 to 3. The daily award flag is 0 for no and 1 for yes.
        /// </summary>
        public const int	CS_SIGN_IN_OP_INFO = 1;
        public const int	CS_SIGN_IN_OP_AWARD = 2;
        public const int	CS_SIGN_IN_OP_GET_CONTINUS_AWARD = 3;
        public const int	SIGN_IN_DAILY_AWARD_NO = 0;
        public const int	SIGN_IN_DAILY_AWARD_YES = 1;
        /// <summary>
        /// Lottery types bronze, gold and soul are 1 to 3, and the lottery operation is either draw
        /// (1) or query (2).
        /// </summary>
        public const int	LOTTERY_TYPE_BRONZE = 1;
        public const int	LOTTERY_TYPE_GOLD = 2;
        public const int	LOTTERY_TYPE_SOUL = 3;
        public const int	LOTTERY_OP_TYPE_LOTTERY = 1;
        public const int	LOTTERY_OP_TYPE_QUERY = 2;
        /// <summary>
        /// Bless and friend operations, each numbered from 1.
        /// </summary>
        public const int	CS_BLESS_OP_INFO = 1;
        public const int	CS_BLESS_OP_BLESS = 2;
        public const int	CS_BLESS_OP_REFRESH = 3;
        public const int	CS_FRIEND_OP_SEND_HEART = 1;
        public const int	CS_FRIEND_OP_HEART_STATE = 2;
        public const int	CS_FRIEND_OP_SEND_HEART_MSG = 3;
        /// <summary>
        /// Loot notice reasons 1 to 14 record why loot was granted. Each lottery type has its own
        /// reason, though the reason numbers do not match LOTTERY_TYPE_ values: soul lottery is 12,
        /// not 3.
        /// </summary>
        public const int	LOOT_NOTIFY_REASON_PASS = 1;
        public const int	LOOT_NOTIFY_REASON_SHOP = 2;
        public const int	LOOT_NOTIFY_REASON_BRONZE_LOTTERY = 3;
        public const int	LOOT_NOTIFY_REASON_GOLD_LOTTERY = 4;
        public const int	LOOT_NOTIFY_REASON_BLESS = 5;
        public const int	LOOT_NOTIFY_REASON_TASK = 6;
        public const int	LOOT_NOTIFY_REASON_SIGNIN = 7;
        public const int	LOOT_NOTIFY_REASON_ITEM = 8;
        public const int	LOOT_NOTIFY_REASON_MAIL_ACC = 9;
        public const int	LOOT_NOTIFY_REASON_PASS_SWEEP = 10;
        public const int	LOOT_NOTIFY_REASON_VIP_LEVELUP = 11;
        public const int	LOOT_NOTIFY_REASON_SOUL_LOTTERY = 12;
        public const int	LOOT_NOTIFY_REASON_FORT_BOX = 13;
        public const int	LOOT_NOTIFY_REASON_ENDLESS_BOX = 14;
        /// <summary>
        /// Loot item type: 0 none, 1 game score, 2 decompose.
        /// </summary>
        public const int	LOOT_ITEM_TYPE_NONE = 0;
        public const int	LOOT_ITEM_TYPE_GAMESCORE = 1;
        public const int	LOOT_ITEM_TYPE_DECOMPOSE = 2;
        /// <summary>
        /// Raider operations 1 to 9.
        /// </summary>
        public const int	CS_RAIDER_COMPOSE = 1;
        public const int	CS_RAIDER_ACTIVE = 2;
        public const int	CS_RAIDER_LEVEL_UP = 3;
        public const int	CS_RAIDER_STAR_UP = 4;
        public const int	CS_RAIDER_RANK_UP = 5;
        public const int	CS_RAIDER_SKILL_ACTIVE = 6;
        public const int	CS_RAIDER_SKILL_LEVEL_UP = 7;
        public const int	CS_RAIDER_DECOMPOSE = 8;
        public const int	CS_RAIDER_MOVE = 9;
        /// <summary>
        /// Pay steps: 1 pre-recharge, 2 recharge.
        /// </summary>
        public const int	CS_PAY_PRE_RECHARGE = 1;
        public const int	CS_PAY_RECHARGE = 2;
        /// <summary>
        /// Both the get and decompose operation sets use the same order (1 tank role, 2 tank arm, 3
        /// raider), so one index maps across both.
        /// </summary>
        public const int	CS_GETTANKITEM_OP_TYPE_GET_TANKROLE = 1;
        public const int	CS_GETTANKITEM_OP_TYPE_GET_TANKARM = 2;
        public const int	CS_GETTANKITEM_OP_TYPE_GET_RAIDER = 3;
        public const int	CS_DECOMPOSETANKITEM_OP_TYPE_DECOMPOSE_TANKROLE = 1;
        public const int	CS_DECOMPOSETANKITEM_OP_TYPE_DECOMPOSE_TANKARM = 2;
        public const int	CS_DECOMPOSETANKITEM_OP_TYPE_DECOMPOSE_RAIDER = 3;
        /// <summary>
        /// Item acquisition reason: 0 none, 1 loot, 2 lottery.
        /// </summary>
        public const int	ITEM_GET_REASON_NONE = 0;
        public const int	ITEM_GET_REASON_LOOT = 1;
        public const int	ITEM_GET_REASON_LOTTERY = 2;
        /// <summary>
        /// Error categories 1 to 16. For every code group from 700 upward, the result code divided
        /// by 100 equals its category: 1305 / 100 = 13 = ERRCODE_TYPE_FORT, and 1602 / 100 = 16 =
        /// ERRCODE_TYPE_BAG.
        /// </summary>
        public const int	ERRCODE_TYPE_LOGIN = 1;
        public const int	ERRCODE_TYPE_HERO = 2;
        public const int	ERRCODE_TYPE_FIGHT = 3;
        public const int	ERRCODE_TYPE_MISC1 = 4;
        public const int	ERRCODE_TYPE_MISC2 = 5;
        public const int	ERRCODE_TYPE_MISC3 = 6;
        public const int	ERRCODE_TYPE_TANKROLE = 7;
        public const int	ERRCODE_TYPE_TANKARM = 8;
        public const int	ERRCODE_TYPE_RAIDER = 9;
        public const int	ERRCODE_TYPE_MAIL = 10;
        public const int	ERRCODE_TYPE_SIGNIN = 11;
        public const int	ERRCODE_TYPE_ONEVSN = 12;
        public const int	ERRCODE_TYPE_FORT = 13;
        public const int	ERRCODE_TYPE_SHOP = 14;
        public const int	ERRCODE_TYPE_MISC = 15;
        public const int	ERRCODE_TYPE_BAG = 16;
        /// <summary>
        /// Result codes. 0 is no error, and the others are grouped by hundreds.
        /// </summary>
        public const int	CS_CODE_NO_ERR = 0;
        public const int	CS_CODE_LOGIN_NO_SUCH_ROLE = 100;
        public const int	CS_CODE_LOGIN_LOGIN_ALREADY = 101;
        public const int	CS_CODE_LOGIN_LOGIN_FAIL = 102;
        public const int	CS_CODE_LOGIN_LOGIN_OTHERZONE = 103;
        public const int	CS_CODE_LOGIN_USER_BLOCK = 104;
        /// <summary>
        /// Codes 200 and 201 cover blocked-profit and banned-play states.
        /// </summary>
        public const int	CS_CODE_USER_ZERO_PROFIT = 200;
        public const int	CS_CODE_USER_BAN_PLAY = 201;
        /// <summary>
        /// Battle result codes 300 to 323.
        /// </summary>
        public const int	CS_CODE_BATTLE_BEGIN_FAIL = 300;
        public const int	CS_CODE_BATTLE_BEGIN_LEVEL_UNMATCH = 301;
        public const int	CS_CODE_BATTLE_BEGIN_PRE_PASS_UNFINISHED = 302;
        public const int	CS_CODE_BATTLE_BEGIN_TILI_UNENOUGH = 303;
        public const int	CS_CODE_BATTLE_BEGIN_WEEK_CHALLENGE_NUM_LESS = 304;
        public const int	CS_CODE_BATTLE_END_FAIL = 305;
        public const int	CS_CODE_BATTLE_END_NO_GAME = 306;
        public const int	CS_CODE_BATTLE_REACH_MAX_REVIVE_NUM = 307;
        public const int	CS_CODE_BATTLE_REACH_TIME_EXTEND_NUM = 308;
        public const int	CS_CODE_BATTLE_REVIVE_MONEY_LESS = 309;
        public const int	CS_CODE_BATTLE_EXTEND_TIME_MONEY_LESS = 310;
        public const int	CS_CODE_BATTLE_QUICK_BEGIN_MONEY_LESS = 311;
        public const int	CS_CODE_BATTLE_RESET_MONEY_LESS = 312;
        public const int	CS_CODE_BATTLE_BUY_IN_FIGHT_FAILS = 313;
        public const int	CS_CODE_BATTLE_USE_ITEM_FAILS = 314;
        public const int	CS_CODE_BATTLE_NO_FIGHT_TANK = 315;
        public const int	CS_CODE_BATTLE_NO_REVIVE_SKILL = 316;
        public const int	CS_CODE_BATTLE_SKILL_REVIVE_ERR = 317;
        public const int	CS_CODE_BATTLE_SKILL_REVIVE_NO_MORE = 318;
        public const int	CS_CODE_BATTLE_SWEEP_WITHOUT_FULL_SCORE = 319;
        public const int	CS_CODE_BATTLE_SWEEP_EXCEED_MAX = 320;
        public const int	CS_CODE_BATTLE_CANT_BE_SWEEP = 321;
        public const int	CS_CODE_BATTLE_SWEEP_WITHOUT_ITEM = 322;
        public const int	CS_CODE_BATTLE_SWEEP_NOT_ENOUGH_TILI = 323;
        /// <summary>
        /// Equip codes sit at 350 to 361 and tech codes at 370 to 376, still inside the 300s block.
        /// </summary>
        public const int	CS_CODE_EQUIP_UNLOCK_FAIL = 350;
        public const int	CS_CODE_EQUIP_UNLOCK_ALREADY = 351;
        public const int	CS_CODE_EQUIP_UNLOCK_NOT_FINISH_PASS = 352;
        public const int	CS_CODE_EQUIP_PUTON_FAIL = 353;
        public const int	CS_CODE_EQUIP_PUTON_NOT_ACTIVE = 354;
        public const int	CS_CODE_EQUIP_TAKEOFF_FAIL = 355;
        public const int	CS_CODE_EQUIP_STRENGTHEN_FAIL = 356;
        public const int	CS_CODE_EQUIP_STRENGTHEN_NOT_ENOUGH_GOLD = 357;
        public const int	CS_CODE_EQUIP_ADD_STAR_LEVEL_FAIL = 358;
        public const int	CS_CODE_EQUIP_ADD_STAR_LEVEL_NOT_ENOUGH_GOLD = 359;
        public const int	CS_CODE_EQUIP_UPSTRENTHEN_FAIL = 360;
        public const int	CS_CODE_EQUIP_UPSTRENTHEN_MOREGOD = 361;
        public const int	CS_CODE_TECH_UNLOCK_FAIL = 370;
        public const int	CS_CODE_TECH_PRE_TECH_NOT_LOCK = 371;
        public const int	CS_CODE_TECH_PRE_TECH_LEVEL_NOT_ENOUGH = 372;
        public const int	CS_CODE_TECH_UNLOCK_NOT_FINISH_PASS = 373;
        public const int	CS_CODE_TECH_UPGRADE_FAIL = 374;
        public const int	CS_CODE_TECH_ALREADY_UNLOCK = 375;
        public const int	CS_CODE_TECH_UPGRADE_STUFF_LESS = 376;
        /// <summary>
        /// Codes 400 to 411 cover misc, shop, lottery and bless. The shared currency and VIP
        /// shortages sit at 444 to 446.
        /// </summary>
        public const int	CS_CODE_MISC_BUY_TILI_TIMES_LIMIT = 400;
        public const int	CS_CODE_MISC_BUY_TILI_MONEY_UNENOUGH = 401;
        public const int	CS_CODE_SHOP_BUY_MONEY_LESS = 402;
        public const int	CS_CODE_LOTTERY_MONEY_LESS = 405;
        public const int	CS_CODE_BLESS_REACH_BLESS_NUM_LIMIT = 406;
        public const int	CS_CODE_BLESS_BLESS_MONEY_LESS = 407;
        public const int	CS_CODE_BLESS_REACH_REFRESH_NUM_LIMIT = 408;
        public const int	CS_CODE_BLESS_REFRESH_MONEY_LESS = 409;
        public const int	CS_CODE_MISC_BUY_GOLD_TIMES_LIMIT = 410;
        public const int	CS_CODE_SHOP_REFRESH_TIME_RUN_OUT = 411;
        public const int	CS_CODE_DIAMOND_NOT_ENOUGH = 444;
        public const int	CS_CODE_GOLD_NOT_ENOUGH = 445;
        public const int	CS_CODE_VIP_LEVEL_NOT_ENOUGH = 446;
        /// <summary>
        /// Driver codes 500 to 511. The single task award code is 550.
        /// </summary>
        public const int	CS_CODE_DRIVER_UNLOCK_FAIL = 500;
        public const int	CS_CODE_DRIVER_UNLOCK_NOENOUGH_GOLD = 501;
        public const int	CS_CODE_DRIVER_UNLOCK_MORE_NUMBER = 502;
        public const int	CS_CODE_DRIVER_UNLOCK_ID_REPEAT = 503;
        public const int	CS_CODE_DRIVER_ADDSTAR_FAIL = 504;
        public const int	CS_CODE_DRIVER_MAX_STAR = 505;
        public const int	CS_CODE_DRIVER_ADDSTAR_NOENOUGH_ITEM = 506;
        public const int	CS_CODE_DRIVER_ADDLEVEL_FAIL = 507;
        public const int	CS_CODE_DRIVER_MAX_LEVEL = 508;
        public const int	CS_CODE_DRIVER_ADDLEVEL_NOENOUGH_GOLD = 509;
        public const int	CS_CODE_DRIVER_ADDLEVEL_NOENOUGH_DIAMOND = 510;
        public const int	CS_CODE_DRIVER_SETPOS_FAIL = 511;
        public const int	CS_CODE_TASK_AWARD_FAIL = 550;
        /// <summary>
        /// Tank role codes fall in sub-blocks: 700s unlock, 710s fight selection, 720s level, 730s
        /// rank, 740s star.
        /// </summary>
        public const int	CS_CODE_TANKROLE_UNDEFINED = 700;
        public const int	CS_CODE_TANKROLE_ALREADY_OWN = 701;
        public const int	CS_CODE_TANKROLE_OWN_LIMIT = 702;
        public const int	CS_CODE_TANKROLE_UNLOCK_MATERIAL_NOT_ENOUGH = 703;
        public const int	CS_CODE_TANKROLE_UNLOCK_TANK_DEL_ITEM_FAILS = 704;
        public const int	CS_CODE_TANKROLE_ALREADY_FIGHT = 710;
        public const int	CS_CODE_TANKROLE_NOT_EXSIT = 711;
        public const int	CS_CODE_TANKROLE_HIGHEST_LEVEL = 721;
        public const int	CS_CODE_TANKROLE_NOT_ENOUGH_COST = 722;
        public const int	CS_CODE_TANKROLE_NOT_FIT = 723;
        public const int	CS_CODE_TANKROLE_CANT_EXCEED_LEVEL = 724;
        public const int	CS_CODE_TANKROLE_HIGHEST_RANK = 730;
        public const int	CS_CODE_TANKROLE_MATERIAL_NOT_ENOUGH = 731;
        public const int	CS_CODE_TANKROLE_MATERIAL_ERR = 732;
        public const int	CS_CODE_TANKROLE_HIGHEST_STAR = 740;
        public const int	CS_CODE_TANKROLE_RANK_NOMATCH = 741;
        public const int	CS_CODE_TANKROLE_STAR_NOMATCH = 742;
        public const int	CS_CODE_TANKROLE_RANK_RES_NOFOUND = 743;
        public const int	CS_CODE_TANKROLE_STAR_RES_NOFOUND = 744;
        public const int	CS_CODE_TANKROLE_MONEY_NOENOUGH = 745;
        /// <summary>
        /// Tank arm codes 800 to 820.
        /// </summary>
        public const int	CS_CODE_TANKARM_UNDEFINED = 800;
        public const int	CS_CODE_TANKARM_ALREADY_OWN = 801;
        public const int	CS_CODE_TANKARM_NOVALID = 802;
        public const int	CS_CODE_TANKARM_TANK_NOGET = 803;
        public const int	CS_CODE_TANKARM_TOO_MANY = 804;
        public const int	CS_CODE_TANKARM_NOT_ENOUGH_COST = 805;
        public const int	CS_CODE_TANKARM_NOT_FIT = 806;
        public const int	CS_CODE_TANKARM_DEL_BAG_ITEM_ERROR = 807;
        public const int	CS_CODE_TANKARM_ADD_BAG_ITEM_ERROR = 808;
        public const int	CS_CODE_TANKARM_NOT_EXSIT = 809;
        public const int	CS_CODE_TANKARM_RANK_NOMATCH = 810;
        public const int	CS_CODE_TANKARM_STAR_NOMATCH = 811;
        public const int	CS_CODE_TANKARM_HIGHEST_RANK = 812;
        public const int	CS_CODE_TANKARM_HIGHEST_STAR = 813;
        public const int	CS_CODE_TANKARM_RANK_RES_NOFOUND = 814;
        public const int	CS_CODE_TANKARM_MONEY_NOENOUGH = 815;
        public const int	CS_CODE_TANKARM_MATERIAL_NOT_ENOUGH = 816;
        public const int	CS_CODE_TANKARM_ARMATTR_INVALID = 817;
        public const int	CS_CODE_TANKARM_ARM_NOGET = 818;
        public const int	CS_CODE_TANKARM_ARM_LEVEL_NOT_ENOUGH = 819;
        public const int	CS_CODE_TANKARM_TANK_LEVEL_NOT_ENOUGH = 820;
        /// <summary>
        /// Raider codes 900 to 923.
        /// </summary>
        public const int	CS_CODE_RAIDER_UNDEFINED = 900;
        public const int	CS_CODE_RAIDER_ALREADY_OWN = 901;
        public const int	CS_CODE_RAIDER_NOT_ENOUGH_COST = 902;
        public const int	CS_CODE_RAIDER_NOT_FIT = 903;
        public const int	CS_CODE_RAIDER_DEL_BAG_ITEM_ERROR = 904;
        public const int	CS_CODE_RAIDER_ADD_BAG_ITEM_ERROR = 905;
        public const int	CS_CODE_RAIDER_NOGET = 906;
        public const int	CS_CODE_RAIDER_LEVEL_NOMATCH = 907;
        public const int	CS_CODE_RAIDER_HIGHEST_LEVEL = 908;
        public const int	CS_CODE_RAIDER_RANK_NOMATCH = 909;
        public const int	CS_CODE_RAIDER_HIGHEST_RANK = 910;
        public const int	CS_CODE_RAIDER_RANK_RES_NOFOUND = 911;
        public const int	CS_CODE_RAIDER_MONEY_NOENOUGH = 912;
        public const int	CS_CODE_RAIDER_MATERIAL_NOT_ENOUGH = 913;
        public const int	CS_CODE_RAIDER_HIGHEST_STAR = 914;
        public const int	CS_CODE_RAIDER_STAR_NOMATCH = 915;
        public const int	CS_CODE_RAIDER_STAR_RES_NOFOUND = 916;
        public const int	CS_CODE_RAIDER_SKILL_NOT_GET = 917;
        public const int	CS_CODE_RAIDER_SKILL_NOT_MATCH = 918;
        public const int	CS_CODE_RAIDER_MOVE_ERROR = 919;
        public const int	CS_CODE_RAIDER_LEVEL_UP_LIMIT = 920;
        public const int	CS_CODE_RAIDER_HIGHEST_SKILL_LEVEL = 921;
        public const int	CS_CODE_RAIDER_SKILL_LEVEL_LIMIT = 922;
        public const int	CS_CODE_RAIDER_LOCK = 923;
        /// <summary>
        /// Mail codes 1000 to 1004.
        /// </summary>
        public const int	CS_CODE_MAIL_NO_SUCH_MAIL = 1000;
        public const int	CS_CODE_MAIL_CANT_FETCH_ACC = 1001;
        public const int	CS_CODE_MAIL_DEL_SUCC = 1002;
        public const int	CS_CODE_MAIL_FETCH_AND_DEL_SUCC = 1003;
        public const int	CS_CODE_MAIL_RECEIVE_MAIL_NOTICE = 1004;
        /// <summary>
        /// Sign-in codes 1100 to 1109.
        /// </summary>
        public const int	CS_CODE_SIGN_IN_ALREADY_AWARD_FULL = 1100;
        public const int	CS_CODE_SIGN_IN_UNMATCH_LIMIT_FOR_FULL_AWARD = 1101;
        public const int	CS_CODE_SIGN_IN_WITHOUT_RESIGN_TIMES = 1102;
        public const int	CS_CODE_SIGN_IN_DEF_ERR = 1103;
        public const int	CS_CODE_SIGN_IN_COUNTER_ERR = 1104;
        public const int	CS_CODE_SIGN_IN_ADD_ITEM_FAILS = 1105;
        public const int	CS_CODE_SIGN_IN_MUST_TAKE_BEFORE_FIRST = 1106;
        public const int	CS_CODE_SIGN_IN_RESIGN_NO_MONEY = 1107;
        public const int	CS_CODE_SIGN_IN_AWARD_ALREADY_BE_TOKEN = 1108;
        public const int	CS_CODE_SIGN_IN_ACC_DAYS_NOT_ENOUGH = 1109;
        /// <summary>
        /// One-versus-n codes. Ticket codes are 1200 to 1203 and rank or data codes 1211 to 1214.
        /// </summary>
        public const int	CS_CODE_ONEVSN_BUY_TICKET_NOT_NEED = 1200;
        public const int	CS_CODE_ONEVSN_BUY_TICKET_EXCEED_VIP_MAX = 1201;
        public const int	CS_CODE_ONEVSN_LEVEL_NOT_ENOUGH = 1202;
        public const int	CS_CODE_ONEVSN_CANT_BUY_FIVE_TICKET = 1203;
        public const int	CS_CODE_ONEVSN_RANK_NOT_FOUND = 1211;
        public const int	CS_CODE_ONEVSN_BP_NOT_FIT_RANK = 1212;
        public const int	CS_CODE_ONEVSN_END_DATA_ERR = 1213;
        public const int	CS_CODE_ONEVSN_CANT_ENTER_ANYMORE = 1214;
        /// <summary>
        /// Fort codes 1301 to 1310. No fort code uses 1300.
        /// </summary>
        public const int	CS_CODE_FORT_PROGRESS_NOT_FIT = 1301;
        public const int	CS_CODE_FORT_PROGRESS_CONF_NOT_FIT = 1302;
        public const int	CS_CODE_FORT_CAN_GENERATE_ENEMY_DATA = 1303;
        public const int	CS_CODE_FORT_DAILY_RESET_TIME_OUT = 1304;
        public const int	CS_CODE_FORT_TANK_DEAD_CANT_BE_SELECTED = 1305;
        public const int	CS_CODE_FORT_SELECTED_TANK_NOT_EXIST = 1306;
        public const int	CS_CODE_FORT_CANT_GET_AWARD_BEFORE_DONE = 1307;
        public const int	CS_CODE_FORT_CANT_FIND_AWARD_DEFINE = 1308;
        public const int	CS_CODE_FORT_END_DATA_ERR = 1309;
        public const int	CS_CODE_FORT_LEVEL_NOT_ENOUGH = 1310;
        /// <summary>
        /// Exchange shop codes 1401 to 1408.
        /// </summary>
        public const int	CS_CODE_SHOP_VIP_NOT_MATCH = 1401;
        public const int	CS_CODE_SHOP_EX_BUY_GOLD_LESS = 1402;
        public const int	CS_CODE_SHOP_EX_BUY_MONEY_LESS = 1403;
        public const int	CS_CODE_SHOP_EX_BUY_PVP_GS_LESS = 1404;
        public const int	CS_CODE_SHOP_EX_BUY_FORT_GS_LESS = 1405;
        public const int	CS_CODE_SHOP_EX_BUY_TIMES_LIMIT = 1406;
        public const int	CS_CODE_SHOP_EX_BUY_GOODS_NOT_EXIST = 1407;
        public const int	CS_CODE_SHOP_EX_BUY_TIME_LIMIT = 1408;
        /// <summary>
        /// Misc purchase codes 1501 to 1506.
        /// </summary>
        public const int	CS_CODE_MISC_VIP_TILI_LIMIT = 1501;
        public const int	CS_CODE_MISC_ADD_TILI_COST_RES_NOT_FOUND = 1502;
        public const int	CS_CODE_MISC_BUY_TILI_MONEY_LESS = 1503;
        public const int	CS_CODE_MISC_VIP_BUY_GOLD_COST_RES_NOT_FOUND = 1504;
        public const int	CS_CODE_MISC_VIP_BUY_GOLD_TILI_MONEY_LESS = 1505;
        public const int	CS_CODE_MISC_VIP_RES_NOT_FOUND = 1506;
        /// <summary>
        /// Bag stacking codes 1601 and 1602 close the list.
        /// </summary>
        public const int	CS_CODE_BAG_PILE_ONE_GET_MORE = 1601;
        public const int	CS_CODE_BAG_PILE_MORE_GET_MORE = 1602;
    }

}
