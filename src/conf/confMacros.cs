/*
 * Defines the game's shared numeric constants in one place. These are capacity limits for
 * configuration tables and fixed-size arrays, slot positions inside the integer lists of
 * hard-coded server option entries, and enumerated codes for modes, tank and part types, rarities,
 * stars, buffs, items, loot, tasks, counters and shop refresh. Nothing here runs: every member is
 * a public const int, so the compiler copies each value into the code that reads it, and a change
 * takes effect only once that code is rebuilt. Several limits match a code group in size, such as
 * six rank codes and a cap of six rank types. Codes from different groups reuse the same small
 * integers, so a number means something only together with the field it was read from.
 */
using UnityEngine;

namespace conf
{
    /// <summary>
    /// Holds only constants and no instance state. C# const members are implicitly static, so
    /// callers reach them as confMacros.NAME, and an instance of this class would carry nothing.
    /// </summary>
    public class confMacros
    {
        public const int RES_ID_ARRAY = 1;//id数据定义为数组
        public const int RES_DIRSTR_LEN = 5;//目录名长度
        public const int RES_MAX_NAME_LEN = 64;//名字最大长度
        public const int RES_MAX_STRING_LEN = 256;//字符串最大长度
        public const int RES_MAX_DESC_STRING_LEN = 1024;//字符串描述最大长度

        /// <summary>
        /// Every slot index defined further down for the entries HARDCODE_ID_TASK, _BUY_TILI,
        /// _LOTTERY, _SPECIAL_ITEM, _BUY_GOLD and _QQ_MEMBER is at most 9, so all of them fit below
        /// this bound of 15 slots.
        /// </summary>
        public const int MAX_SVR_HARDCODE_OPTION = 15;//服务器配置硬编码正整数数组最大值
        /// <summary>
        /// The HARDCODE_ID_* entry numbers defined below run from 0 to 23, well inside this cap of
        /// 100 entries.
        /// </summary>
        public const int RES_SVR_HARDCODE_MAX = 100;//服务器配置最大条数

        public const int RES_MAX_CREATE_TANK_ORDER_COUNT = 1024; //最大出怪命令数量
        public const int RES_MAX_CREATE_TANK_ORDER_INFO_COUNT = 4;//怪数据最大数量
        public const int RES_MAX_CREATE_TANK_ORDER_POSITION_COUNT = 4;//最大出怪位置数
        /// <summary>
        /// At most two precondition slots, each taking one of the four
        /// RES_CREATE_TANK_PRECONDITION_* codes defined below (1 to 4).
        /// </summary>
        public const int RES_MAX_CREATE_TANK_ORDER_PRECONDITION_COUNT = 2;//出怪条件数量
        public const int RES_MAX_CAMP_CREATE_TANK_COUNT = 5;//基地最大出怪数量
        /// <summary>
        /// Carries the same note as RES_MAX_CREATE_TANK_ORDER_POSITION_COUNT but is 256 rather than
        /// 4, so code that sizes an array must take the constant that belongs to its own table.
        /// </summary>
        public const int RES_MAX_CREATE_TANK_POSITION_COUNT = 256;//最大出怪位置数
        public const int RES_MAX_TANK_TARGET_LOCK_COUNT = 256; //坦克锁定目标最大数量
        public const int RES_MAX_TANK_TARGET_TAG_COUNT = 3;//坦克锁定目标标记最大数量
        /// <summary>
        /// Equals the number of RANK_* codes, RANK_BRONZE = 1 through RANK_KING = 6. Because those
        /// codes start at 1, a zero-based array of this length is indexed by rank minus one; for
        /// example, RANK_KING = 6 lands in slot 5.
        /// </summary>
        public const int RES_MAX_ONE_VS_N_RANK_TYPE = 6;//一对n挑战排名按此类型分类，最大数量
        public const int RES_MAX_MAP_COUNT_SELECT_PER_RANK = 10;//一对n挑战 玩家挑战关卡随机，每个段位最多可选数量
        public const int RES_MAX_AI_COUNT_SELECT_PER_RANK = 5;//一对n挑战 玩家挑战关卡随机，每个段位击杀的AI数量
        public const int RES_MAX_MAP_COUNT_SELECT_PER_FORT = 5;//每阶段要塞挑战关卡随机关卡数量
        public const int MAX_FORT_PROGRESS = 12;//要塞挑战进度最大值
        public const int MAX_FORT_AWARD_INTERVAL_NUM = 6;//要塞挑战段位奖励区间数量

        public const int RES_MAX_ITEM_LOOT_SOLUTION_COUNT = 1024;//道具掉落方案最大数量
        public const int RES_MAX_ITEM_LOOT_RANDOM_COUNT = 20;//道具随机掉落数量
        public const int RES_MAX_ITEM_LOOT_CONTROL_COUNT = 200;//掉落方案随机受限次数
        public const int RES_MAX_ITEM_POOL_COUNT = 512;//道具池数量
        public const int RES_MAX_ITEM_COUNT = 30;//物品数量

        /// <summary>
        /// Only two score codes are defined below, RES_GAMESCORE_PVP_ONEVSN = 1 and
        /// RES_GAMESCORE_EXPEDITION = 2, far under this cap of 30.
        /// </summary>
        public const int RES_MAX_GAMESCORE_COUNT = 30;//模式对应分值最大数量

        /// <summary>
        /// Each of the three condition slots takes a RES_PASS_COND_* code. A slot holding 0,
        /// RES_PASS_COND_NOLIMIT, is the code noted as setting no limit.
        /// </summary>
        public const int RES_MAX_PASS_COND_NUM = 3; //关卡开启条件最大数
        public const int RES_MAX_PASS_STAR_NUM = 3; //关卡星数计量最大数
        public const int RES_MAX_PASS_NUM = 300;      //关卡最大数量限制
        public const int RES_MAX_SELFEXPLOSION_NUM = 16; //特殊坦克自爆效果的组合数

        public const int RES_MAX_TANK_NUM = 500; //坦克种类最大数量
        public const int RES_MAX_TANK_ROLE_NUM = 10;//坦克角色数量
        /// <summary>
        /// Matches the six RES_TANK_ARM_POSITION_* codes (1 for the main gun through 6 for the
        /// shell) and MAX_ROBOT_TANK_ARM_NUM. Since the position codes start at 1, a zero-based
        /// per-part array is indexed by position minus one, so the shell (6) uses slot 5.
        /// </summary>
        public const int RES_MAX_TANK_ARM_NUM = 6;//坦克部件种类数
        public const int RES_MAX_TANK_SKILL_NUM = 6;//坦克技能种类数

        public const int MAX_TANK_ROLE_ATTR_COUNT = 37;//坦克角色属性数量
        public const int MAX_LEVELUP_COST_UNIT_COUNT = 2;//坦克角色升级每级消耗数量

        public const int RES_MAX_TANK_ROLE_LEVEL = 90;//坦克角色最大等级
        /// <summary>
        /// Exceeds RES_MAX_TANK_ROLE_NUM × RES_MAX_TANK_ROLE_LEVEL = 10 × 90 = 900, leaving 100
        /// rows of headroom in this table cap.
        /// </summary>
        public const int RES_MAX_TANK_ROLE_LEVEL_CONF_COUNT = 1000;//坦克角色升级配置最大数
        public const int MAX_RANKUP_COST_UNIT_COUNT = 2;//坦克角色升级成员消耗数量
        public const int RES_MAX_TANK_ROLE_RANK = 11;//坦克角色最大突破等阶
        public const int RES_MAX_TANK_ARM_RANK = 11;//机器人机械突破已经没有上锁，最大等阶配置为11
        public const int RES_MAX_RAIDER_ROLE_RANK = 11;//侦探机可以突破两次，最大等级配置为11
        /// <summary>
        /// Exceeds RES_MAX_TANK_ROLE_NUM × RES_MAX_TANK_ROLE_RANK = 10 × 11 = 110.
        /// </summary>
        public const int RES_MAX_TANK_ROLE_RANK_CONF_COUNT = 150;//坦克角色突破配置最大数

        public const int MAX_STARUP_COST_UNIT_COUNT = 2;//坦克升星每级消耗数量
        /// <summary>
        /// Matches the five TANK_STAR1 to TANK_STAR5 codes. The part and raider star caps next to
        /// it also equal 5, and their TANKARM_STAR* and RAIDER_STAR* codes likewise run 1 to 5.
        /// </summary>
        public const int RES_MAX_TANK_ROLE_STAR = 5;//坦克角色最大星星数
        public const int RES_MAX_TANK_ARM_STAR = 5;//坦克部件最大星星数
        public const int RES_MAX_RAIDER_ROLE_STAR = 5;//侦察兵最大星星数
        public const int RES_MAX_TANK_ROLE_STAR_COST_COUNT = 50;//坦克升星配置消耗数据数量
        /// <summary>
        /// Twice RES_MAX_TANK_ROLE_NUM × RES_MAX_TANK_ROLE_STAR = 10 × 5 = 50.
        /// </summary>
        public const int RES_MAX_TANK_ROLE_STAR_CONF_COUNT = 100;//坦克升星配置数量

        public const int RES_MAX_BUFF_COUNT = 100; //BUFF效果种类最大数量 
        public const int RES_BUFF_FUNC_COUNT = 2; //BUFF效果函数最大数量
        public const int RES_BUFF_OVERLAY_COUNT = 2; //BUFF效果叠加最大数量
        public const int RES_MAX_REFER_BUFF_PER_UNIT = 3; //马上生效类BUFF 在一个UNIT上最多暂存的种类数量
        public const int RES_MAX_BUFF_LOOT_SOLUTION_COUNT = 30;//BUFF掉落方案最大数量
        public const int RES_MAX_BUFF_LOOT_RANDOM_COUNT = 10;//BUFF随机掉落数量
        public const int RES_MAX_SYS_NOTICE_COUNT = 1000; //游戏内滚动文字，相应SvrConfig的数量
        public const int MAX_SYS_NOTICE_CONTENT_LEN = 2000; //系统滚动文字公告长度

        public const int RES_ITEM_MAX_NUM = 1024;//最大数量
        public const int MAX_FUNC_PER_ITEM = 2;//每个物品功能函数数量
        public const int RES_MAX_DIALOGTIME_COUNT = 100;//对话剧情配置数量
        public const int RES_MAX_DIALOGRES_COUNT = 100;//对话剧情资源配置数量

        public const int RES_VIVID_MONSTER_MAX_NUM = 100;//怪物数量
        public const int RES_SKILL_MAX_NUM = 100;//技能数量
        public const int RES_WEAPON_MAX_NUM = 64;//最大子弹数量
        public const int RES_EXPLOSION_MAX_NUM = 64;//最大爆炸数量
        /// <summary>
        /// The four RES_COUNTER_ID_* codes defined below use 1 to 4, all under this cap of 300.
        /// </summary>
        public const int RES_COUNTER_MAX = 300;//可以用于记数的资源最大，比如每日上线

        public const int RES_TASK_MAX = 6300;//任务数量
        public const int RES_CHAPTER_MAX = 12;//各种章节最大数量的最大值
        public const int RES_MAX_PRE_TASK_NUM = 3;//任务最大的前置任务
        public const int RES_MAX_TASK_AWARD_NUM = 5;//最大任务奖励
        public const int RES_CHAPTER_DESC_MAX = 512;//描述的最大长度

        public const int RES_MAX_MAIL_NUM = 256;//最大邮件数量
        public const int RES_MAIL_TITLE_LEN = 64;//邮件标题长度
        public const int RES_MAIL_CONTENT_LEN = 512;//邮件内容长度

        public const int MAX_SHOP_DESC_LEN = 64;//商品描述长度
        public const int MAX_SHOP_ITEM_NUM = 12;//用于商品中可选取的物品最大数量
        public const int RES_MAX_SHOP_NUM = 300;//商品种类最大数量

        /// <summary>
        /// 366 leaves one entry for every day of a leap year.
        /// </summary>
        public const int RES_MAX_SIGN_IN_DAY_NUM = 366;//天配置最大366条
        public const int RES_MAX_REFRESH_POINT_NUM = 32; //最大波数
        public const int RES_MAX_SCREEN_REFRESH_SOLUTION_COUNT = 256; //最大屏幕刷新方案
        public const int RES_MAX_REFRESH_TARGET_NUM = 4;//刷新波次的最大刷新目标数目
        public const int RES_MAX_REFRESH_POINT_COUNT = 256;//刷新点最大数
        public const int RES_MAX_ENEMY_TEAM_COUNT = 256;//敌人小队最大数

        public const int RES_MAX_ARM_CONF_NUM = 128;//最大武器数目
        public const int RES_MAX_ARM_LEVEL_CONF_NUM = 512; //最大武器升级配置
        public const int RES_ARM_LEVELUP_COST_ITEM_NUM = 2; //武器升级每一级所需物品最大数量
        public const int RES_ARM_ADVANCE_COST_ITEM_NUM = 2; //武器炉渣消耗物品最大数量

        public const int RES_MAX_ITEM_COMPOSE_DEF = 256; //合成目录配置最大数量
        public const int RES_MAX_MATERIALS_COUNT = 3; //合成原料最大种类（CONFIG_DES.excel用了双斜杠，xml自定义的话需要4个斜杆）

        public const int MAX_SHOP_REFRESH_COUNT = 200;//商店刷新的最大次数
        /// <summary>
        /// Bounds how many server configuration IDs a shop's refresh times may list. The clock
        /// entries those times come from are HARDCODE_ID_SHOP_REFRESH_CLOCK,
        /// _PVP_SHOP_REFRESH_CLOCK and _FORT_SHOP_REFRESH_CLOCK below.
        /// </summary>
        public const int MAX_SHOP_REFRESH_TIME_ID = 5;//店里刷新时间涉及到的SVRCONFIG ID的列表
        public const int MAX_LEVEL_UP_COUNT = 200;//出战人员升级所需的经验表
        public const int MAX_RANK_COUNT = 200;// 出站人员突破所需的属性加成多少
        public const int MAX_RANK_GIFT_COUNT = 3;// 侦查员突破配置
        public const int RES_MAX_RAIDER_NUM = 50;//侦探机数量
        public const int RES_MAX_RAIDER_SKILL_NUM = 4;//侦探机技能数量
        public const int RES_MAX_RAIDER_LEVEL = 90;//侦探机等级
        public const int RES_MAX_RAIDER_SKILL_LEVEL = 90;//侦探机技能等级
        /// <summary>
        /// Equals RES_MAX_RAIDER_NUM × RES_MAX_RAIDER_LEVEL = 50 × 90 = 4500.
        /// </summary>
        public const int RES_MAX_RAIDER_LEVEL_UP_COUNT = 4500;//侦探机升级配置数量
        public const int MAX_RAIDER_LEVEL_ATTR_COUNT = 200;// 侦探机升级属性
        public const int MAX_RAIDER_STAR_ATTR_COUNT = 150;//升星配置数量
        public const int MAX_RAIDER_RANK_ATTR_COUNT = 330;//突破配置数量
        public const int MAX_RAIDER_SKILL_ATTR_COUNT = 120;//侦探机技能影响属性数量
        public const int MAX_RAIDER_SKILL_LEVEL_COUNT = 6000;//侦探机技能升级配置数量

        public const int MAX_TANK_ARM_ATTR_COUNT = 15;//坦克武器属性数量

        public const int MAX_BOSSAI_PARAM_LEN = 64;//BOSSAI相关的参数
        public const int MAX_BOSSAI_CONDITION_COUNT = 2;//BOSSAI条件最大数量
        public const int MAX_BOSSAI_ACTION_COUNT = 5;//BOSSAI行为最大数量
        public const int MAX_BOSSAI_COUNT = 4096;//BOSSAI条目最大数量
        public const int MAX_BOSSAI_CONFIG_COUNT = 20;

        public const int MAX_VIP_COUNT = 20;//VIP最大数量

        /// <summary>
        /// The four IDs 1 to 4 cover each pairing of iOS or non-iOS with an ordinary or free user,
        /// one product-table ID per pairing.
        /// </summary>
        public const int RES_PAY_MONTH_ID_IOS = 1;      //月卡产品表ID（IOS）
        public const int RES_PAY_MONTH_ID_IOS_FREE = 2; //月卡产品表ID（IOS免费用户）
        public const int RES_PAY_MONTH_ID_NON_IOS = 3;  //月卡产品表ID（非IOS）
        public const int RES_PAY_MONTH_ID_NON_IOS_FREE = 4; //月卡产品表ID（非IOS免费用户）
        public const int MAX_PAY_NUM = 20;//充值数量

        /* 月卡补领天数 */
        public const int MONTH_CARD_REPAY_DAY_NUM = 3;

        //UI控件限制
        public const int MAX_UICONTROL_NUM = 100;// 组控件管理组Env中UI控件数量

        //预留字段的最大数
        public const int MAX_ADD_TILI_COST_NUM = 300;//购买体力次消耗
        public const int MAX_ADD_GOLD_COST_NUM = 300;//购买金币次消耗

        //活动图片的配置
        public const int MAX_STAGECHAPTER_NUM = 100;//关卡章节配置规定的平台
        public const int MAX_CHAPTER_STAGE_ITEM = 10;//关卡章节配置规定的图片数量

        public const int MAX_LOTTERY_HOT_NUM = 40;
        public const int MAX_LOTTERY_HOT_ITEM_NUM = 3;
        //侦察员标记的最大阶段数
        public const int MAX_AWARD_INTERVAL_NUM = 11;

        public const int RES_MAX_RANK_TYPE = 100;//最大排行榜类型
        public const int RES_MAX_GUIDE_COUNT = 256;// 挑战赛引导最大数量

        public const int RES_MAX_ROBOT_TANK_COUNT = 1024;    //机器人坦克的最大数目
        public const int MAX_ROBOT_TANK_ARM_NUM = 6;    //机器人坦克的部件数量，如果这个数据改变，需要重新导出芯片文件到strong_conf.lua文件
        public const int RES_MAX_ROBOT_TANK_IN_PLAYER = 6;  //每个机器人坦克中包含的坦克的数目
        public const int RES_MAX_ROBOT_PLAYER = 256;    //机器人玩家的最大数目
        public const int RES_MAX_SVR_FUNC_SWITCH = 20;//服务器功能开关


        /* 怪物掉落宝箱必掉的材料最大数 */
        public const int MAX_GUARANTEE_LOOT_ITEM = 2;
        /* 怪物掉落宝箱非必掉的材料最大数 */
        public const int MAX_NONGUARANTEE_LOOT_ITEM = 20;

        /* 商店道具池配置最大数 */
        public const int MAX_SHOP_POOL_NUM = 512;
        /* 商店配置最大数 */
        public const int MAX_SHOP_CONFIG_NUM = 512;
        /* 商店道具窗口最大数 */
        public const int MAX_SHOP_WINDOW_NUM = 6;



        /* 关卡复活 */
        public const int HARDCODE_ID_REVIVE_COST = 0;   
        /* 关卡延时 */
        public const int HARDCODE_ID_TIME_EXTEND = 1; 
        /* 快速开始 */
        public const int HARDCODE_ID_QUICK_BEGIN = 2;
        /* 无尽模式重置 */
        public const int HARDCODE_ID_ENDLESS_RESET = 3;
        /* 任务 */
        public const int HARDCODE_ID_TASK = 4;
        /* 购买的体力值 */
        public const int HARDCODE_ID_BUY_TILI = 5;
        /* 抽奖硬编码配置 */
        public const int HARDCODE_ID_LOTTERY = 6;
        /* 钻石祝福 */
        public const int HARDCODE_ID_DIAMOND_BLESS = 7;
        /* 闯关模式里，频繁使用的物品，比如<=2的传说机械的List */
        public const int HARDCODE_ID_ITEM_NEED_IN_ENDLESS = 8;
        /* 幸运卡roll buff的可能性 */
        public const int HARDCODE_ID_LUCKITEM_ROLLBUFFLIST = 9;
        /* 幸运卡roll buff的概率 */
        public const int HARDCODE_ID_LUCKITEM_ROLLBUFFRATE = 10;
        /* 商业刷新所需的钻石 */
        public const int HARDCODE_ID_SHOP_REFRESH_COST = 12;
        /* 商店刷新对应的CLOCK */
        public const int HARDCODE_ID_SHOP_REFRESH_CLOCK = 13;
        /* 涉及到金币和钻石的ITEM ID */
        public const int HARDCODE_ID_SPECIAL_ITEM = 14; 
        /* 连续签到的奖励内容 */
        public const int HARDCODE_ID_CONTINUS_SIGNIN_AWARD = 15;
        /* 购买金币免费次数和收费 */
        public const int HARDCODE_ID_BUY_GOLD = 16;
        /* 一对n货币硬编码*/
        public const int HARDCODE_ID_ONE_VS_N_CONF = 17;
        /* PVP商店刷新对应的CLOCK */
        public const int HARDCODE_ID_PVP_SHOP_REFRESH_CLOCK = 18;
        /* 要塞战商店刷新对应的CLOCK */
        public const int HARDCODE_ID_FORT_SHOP_REFRESH_CLOCK = 19;
        /* PVP商业刷新所需的钻石 */
        public const int HARDCODE_ID_PVP_SHOP_REFRESH_COST = 20;
        /* 要塞战商业刷新所需的钻石 */
        public const int HARDCODE_ID_FORT_SHOP_REFRESH_COST = 21;
        /*挑战赛货币硬编码*/
        public const int HARDCODE_ID_ENDLESS_CONF = 22;
        /* QQ会员设置 */
        public const int HARDCODE_ID_QQ_MEMBER = 23;

        /* 硬编码ID为0的值 */
        public const int NORMAL_REVIVE_MAX_NUM = 4; 
      
        /* 硬编码ID为4的值 */
        public const int RAND_TASK1_ID_MIN = 0;   /* 每日一 */
        /// <summary>
        /// These are slot positions in the option list of entry HARDCODE_ID_TASK (4), not task IDs.
        /// Slots 0 and 1 are named as the minimum and maximum of the first daily random range, and
        /// slots 2 and 3 as those of the second. Slots 4 and 5 are each named for a single value.
        /// </summary>
        public const int RAND_TASK1_ID_MAX = 1;
        public const int RAND_TASK2_ID_MIN = 2;   /* 每日二 */
        public const int RAND_TASK2_ID_MAX = 3;
        public const int DAILY_TASK_GIFTBAG_LOOTID = 4; /* 每日礼包 */
        public const int RECHARGE_MONTH_CARD_TASK_ID = 5; /* 月卡自动完成的 */
        /* 硬编码ID为5的值:购买体力的先关字段 */
        public const int BUY_TILI_AMOUNT =    0;
        /// <summary>
        /// Slots 0 to 3 of entry HARDCODE_ID_BUY_TILI (5). Each value is a position in that entry's
        /// integer list, not a stamina amount, so BUY_TILI_AMOUNT = 0 selects the first slot.
        /// </summary>
        public const int LIMIT_TILI_VALUE_BUY = 1;
        public const int TILI_BASE = 2;
        public const int TILI_UP_LIMIT = 3;

        /* 硬编码ID为6的值: 抽奖相关的掉落方案 */
        /* 抽奖的掉落方案初始化 */
        public const int LOTTERY_BRONZE_LOOT_ID_BASE = 0;
        /// <summary>
        /// Slots 0 to 6 of entry HARDCODE_ID_LOTTERY (6) are named as loot solution IDs and slots 7
        /// to 9 as item IDs. The highest, 9, still fits under MAX_SVR_HARDCODE_OPTION.
        /// </summary>
        public const int LOTTERY_GOLD_LOOT_ID_BASE = 1;
        public const int LOTTERY_BRONZE_MULTI_LOOT_ID_BASE = 2;
        public const int LOTTERY_GOLD_MULTI_LOOT_ID_BASE = 3;
        public const int LOTTERY_BRONZE_LOOT_ID_FIRST = 4;
        public const int LOTTERY_GOLD_LOOT_ID_FIRST = 5;
        public const int LOTTERY_SOUL_LOOT_ID = 6;

        public const int LOTTERY_BRONZE_ITEM_ID = 7;
        public const int LOTTERY_GOLD_ITEM_ID = 8;
        public const int LOTTERY_SOUL_ITEM_ID = 9;

        /* 硬编码ID为14的值: Special Item ID */
        public const int SPECIAL_ITEM_GOLD_ID = 0;
        /// <summary>
        /// Each value is the slot in entry HARDCODE_ID_SPECIAL_ITEM (14) where the real item ID is
        /// stored. For example, SPECIAL_ITEM_DIAMOND_ID = 1 selects the second slot of that list,
        /// not item 1.
        /// </summary>
        public const int SPECIAL_ITEM_DIAMOND_ID = 1;
        public const int SPECIAL_ITEM_STAMINA_ID = 2;
        public const int SPECIAL_ITEM_XP_ID = 3;
        public const int SPECIAL_ITEM_BLESS_ID = 4;
        public const int SPECIAL_ITEM_STIMULANT_ID = 5;
        public const int SPECIAL_ITEM_REINFORCE_ID = 6;
        public const int SPECIAL_ITEM_SKILL_ID = 7;
        public const int SPECIAL_ITEM_ARMY_COIN_ID = 8;
        public const int SPECIAL_ITEM_ACHIEVE_ID = 9;

        /* 硬编码ID为16的值:关于购买金币 */
        public const int BUY_GOLD_VALUE_BASE = 0;
        /// <summary>
        /// Slots 0 to 5 of entry HARDCODE_ID_BUY_GOLD (16). The first two are named base and
        /// increase, and the last four are each named for a multiplier of 2, 5, 10 and 20.
        /// </summary>
        public const int BUY_GOLD_VALUE_INCREASE = 1;
        public const int BUY_GOLD_X2_PROB = 2;
        public const int BUY_GOLD_X5_PROB = 3;
        public const int BUY_GOLD_X10_PROB = 4;
        public const int BUY_GOLD_X20_PROB = 5;
        
        /* 硬编码ID为23的值:关于QQ会员 */
        public const int QQ_MEMBER_GIFT_MAIL_ID_BASE = 4;
        /// <summary>
        /// Slot positions within entry HARDCODE_ID_QQ_MEMBER (23), not values. Slot 4 is named as a
        /// mail ID base, and slots 8 and 9 as battle gold bonuses for the two member levels.
        /// </summary>
        public const int QQ_MEMBER_BATTLE_GOLD_BONUS = 8;
        public const int SUPER_QQ_MEMBER_BATTLE_GOLD_BONUS = 9;

		/* 坦克创建的前置条件枚举 */
		public const int RES_CREATE_TANK_PRECONDITION_WAVE_ALL_DEAD = 1;
		/// <summary>
		/// Codes for the slots counted by RES_MAX_CREATE_TANK_ORDER_PRECONDITION_COUNT. They start
		/// at 1, and no code here uses 0.
		/// </summary>
		public const int RES_CREATE_TANK_PRECONDITION_TIMER = 2;
		public const int RES_CREATE_TANK_PRECONDITION_EVENT = 3;
		public const int RES_CREATE_TANK_PRECONDITION_IN_VIEW = 4;

		/* 坦克出生点的位置 */
		public const int RES_CREATE_TANK_POSITION_ALL_RANDOM = 1;

		/* 坦克出生点的归属，要分别各个方的位置数 */
		public const int RES_CREATE_TANK_POSITION_OWNER_ENEMY = 0;
		/// <summary>
		/// Owner codes 0 and 1 can index a two-entry array directly, keeping separate position
		/// counts for the enemy side and the player side.
		/// </summary>
		public const int RES_CREATE_TANK_POSITION_OWNER_PLAYER = 1;

		/* 坦克段位 */
		public const int RANK_BRONZE = 1;
		public const int RANK_SILVER = 2;
		public const int RANK_GOLD = 3;
		public const int RANK_PLATINUM = 4;
		public const int RANK_DIAMOND = 5;
		public const int RANK_KING = 6;

		/* 道具掉落方案类型 */
		public const int ITEM_LOOT_SOLUTION_TYPE_NONE = 0;
		/// <summary>
		/// These have the same values as LOOT_SOLUTION_TYPE_NONE, _RELATIVE_PROB and _ABSOLUTE_PROB
		/// further down (0, 1, 2), so a solution type compares equal under either set of names.
		/// </summary>
		public const int ITEM_LOOT_SOLUTION_TYPE_RELATIVE_PROB = 1;
		public const int ITEM_LOOT_SOLUTION_TYPE_ABSOLUTE_PROB = 2;

		/* 掉落物品个数类型 */
		public const int ITEM_DROP_NUM_TYPE_NONE = 0;
		/// <summary>
		/// Drop-count modes 0 to 4, where 0 is the none case. The two probability modes here are 3
		/// and 4, unlike the solution types above, where the same two kinds are 1 and 2.
		/// </summary>
		public const int ITEM_DROP_NUM_TYPE_SINGLE = 1;
		public const int ITEM_DROP_NUM_TYPE_WHOLE = 2;
		public const int ITEM_DROP_NUM_TYPE_RELATIVE_PROB = 3;
		public const int ITEM_DROP_NUM_TYPE_ABSOLUTE_PROB = 4;

		/* 物品ID掉落类型 */
		public const int ITEM_DROP_ID_TYPE_ITEM = 0;
		public const int ITEM_DROP_ID_TYPE_CONTROL = 1;
		public const int ITEM_DROP_ID_TYPE_SHOP = 2;

		/* 模式分值 */
		public const int RES_GAMESCORE_PVP_ONEVSN = 1;
		public const int RES_GAMESCORE_EXPEDITION = 2;
		
		/* 模式种类 */
		public const int NORMAL_MODE = 1;   // 普通模式
		/// <summary>
		/// Eight mode codes run from 1 to 8 with no gaps. FORT_MODE = 8 is the highest, so a table
		/// indexed by mode needs nine entries when index 0 is left unused, or eight when indexed by
		/// mode minus one.
		/// </summary>
		public const int BOSS_MODE = 2;     // BOSS模式
		public const int TIME_MODE = 3;     // 限时模式
		public const int PVP_MODE = 4;      // PVP模式
		public const int NIGHTMARE_MODE = 5;// 噩梦模式
		public const int ENDLESS_TOWER_MODE = 6;// 无尽模式
		public const int ONEVSN_MODE = 7;   // one vs n模式
        public const int FORT_MODE = 8; //要塞战模式

		
		/*通关条件的种类*/
        public const int RES_PASS_COND_NOLIMIT = 0;     //没有限制
        public const int RES_PASS_COND_PRE_PASS = 1;    //要求先通某关
        public const int RES_PASS_COND_LEVEL = 2;       //主角达到等级x

		/*评星条件的种类*/
        public const int STAR_TYPE_DEFAULT = 0;
        /// <summary>
        /// STAR_TYPE_* (0 to 8) names what is measured and STAR_CONDOP_* (1 to 3) names how it is
        /// compared. The two sets overlap at 1 to 3, so the field being read decides which set a
        /// value belongs to.
        /// </summary>
        public const int STAR_TYPE_HPPERCENT = 1;   //主角剩余血量百分比
        public const int STAR_TYPE_HPVALUE = 2;     //主角剩余血量绝对值
        public const int STAR_TYPE_SCORE = 3;       //主角通关时分数
        public const int STAR_TYPE_LIVETIME = 4;    //主角存活时间
        public const int STAR_TYPE_DIECOUNT = 5;    //主角死亡的次数
        public const int STAR_TYPE_PASSTIME = 6;    //关卡通关时间
        public const int STAR_TYPE_ENEMYDIE = 7;    //杀死敌方坦克的个数
        public const int STAR_TYPE_BREAKBUILD = 8;  //破坏敌方建筑如基地，
        public const int STAR_CONDOP_EQUAL = 1;     //评星条件不小于
        public const int STAR_CONDOP_MORE = 2;      //评星条件大于
        public const int STAR_CONDOP_LESS = 3;      //评星条件小于
		
		/*描述文字是每关开始时显示还是每关结束时显示*/
        public const int RES_PASS_DESC_OPEN = 0;    //每次进行开始时，对话形式播放
        public const int RES_PASS_DESC_CLOSE = 1;   //每次通关时对话形式播放
		
		/*坦克类型（战术定位）*/
        /*项目移动代码后，重分类了坦克类型*/
        /*OOS坦克编辑器记录机器获得的坦克种类，与战术定位不是一个概念*/
        public const int TANK_TYPE_CONVEYOR1 = 1;  /*传送带*/
        /// <summary>
        /// The conveyor codes reuse 1 to 3, which TANK_TYPE_CAMP, _NORMAL and _SPEEDY also use. A
        /// stored 2 is a conveyor only in the editor's record of obtained tank kinds and a normal
        /// tank in the tactical type field.
        /// </summary>
        public const int TANK_TYPE_CONVEYOR2 = 2;
        public const int TANK_TYPE_CONVEYOR3 = 3;

        /// <summary>
        /// Tactical type codes 1 to 15 run without gaps, then TANK_TYPE_BOSS jumps to 99. Code that
        /// sizes an array by the highest type must allow for 99 or handle the boss apart from the
        /// rest.
        /// </summary>
        public const int TANK_TYPE_CAMP = 1;  /*基地，原来编号1*/
        public const int TANK_TYPE_NORMAL = 2;  /*普通，原来编号2*/
        public const int TANK_TYPE_SPEEDY = 3; /*高速, 原来编号3*/
        public const int TANK_TYPE_POWER = 4; /*火力,      原来编号4*/
        public const int TANK_TYPE_ARMOR = 5; /*装甲,      原来编号5*/
        public const int TANK_TYPE_POWER_ARMOR = 6;    /*三火,      原来编号6    ???*/
        public const int TANK_TYPE_FLAME = 7; /*火焰#1，   原来编号7*/
        public const int TANK_TYPE_HELICOPTER = 8;    /*战机,      原来编号8*/
        public const int TANK_TYPE_MISSLE_VEHICLE = 9; /*导弹车,    原来编号9*/
        public const int TANK_TYPE_TRIPPLE_FIRE = 10;   /*三联炮#1, 原来编号10*/
        public const int TANK_TYPE_MACHINE_GUN = 11;   /*机枪#1,    原来编号11*/
        public const int TANK_TYPE_ROTATABLE_FIRE = 12;    /*旋火 */
        public const int TANK_TYPE_SELFEXPLOSION = 13; /*自爆,   原来编号13  特殊敌人自爆不算入击杀数 ???*/
        public const int TANK_TYPE_BOUNTY = 14;    /*赏金敌人*/
        public const int TANK_TYPE_SOLDIER = 15;     /*小兵*/
        public const int TANK_TYPE_BOSS = 99;    /*BOSS，     原来编号99*/

		/*坦克功能函数*/
        public const int TANK_FUNC_SWITCHWEAPON = 1;    //根据坦克副手武器属性变更主手武器

		/*坦克角色定位*/
        public const int TANK_ROLE_TYPE_HP = 1;     // 如加70hp
        public const int TANK_ROLE_TYPE_POWER = 2;  // 如加4火力
        public const int TANK_ROLE_TYPE_SPEED = 3;  // 如加10的速度
		
		/*坦克角色稀有度*/
        public const int TANK_RANK_WHITE = 1;
        public const int TANK_RANK_GREEN = 2;
        public const int TANK_RANK_BLUE = 3;
        public const int TANK_RANK_BLUE_1 = 4;
        public const int TANK_RANK_BLUE_2 = 5;
        public const int TANK_RANK_PURPLE = 6;
        public const int TANK_RANK_PURPLE_1 = 7;
        public const int TANK_RANK_PURPLE_2 = 8;
        public const int TANK_RANK_PURPLE_3 = 9;
        public const int TANK_RANK_ORANGE = 10;

        /*部件稀有度*/
        public const int TANKARM_RANK_WHITE = 1;    //第一档，白色
        public const int TANKARM_RANK_GREEN = 2;    //二档，绿色
        public const int TANKARM_RANK_BLUE  = 3;    //三档，蓝色
        public const int TANKARM_RANK_BLUE_1 = 4;
        public const int TANKARM_RANK_BLUE_2 = 5;
        public const int TANKARM_RANK_PURPLE = 6;   //紫色
        public const int TANKARM_RANK_PURPLE_1 = 7;
        public const int TANKARM_RANK_PURPLE_2 = 8;
        public const int TANKARM_RANK_PURPLE_3 = 9;
        public const int TANKARM_RANK_ORANGE = 10;  //橙色

        /*侦查兵稀有度*/
        public const int RAIDER_RANK_WHITE = 1;     //白色
        public const int RAIDER_RANK_GREEN = 2;     //绿色
        public const int RAIDER_RANK_BLUE = 3;      //蓝色
        public const int RAIDER_RANK_BLUE_1 = 4;
        public const int RAIDER_RANK_BLUE_2 = 5;
        public const int RAIDER_RANK_PURPLE = 6;    //紫色
        public const int RAIDER_RANK_PURPLE_1 = 7;
        public const int RAIDER_RANK_PURPLE_2 = 8;
        public const int RAIDER_RANK_PURPLE_3 = 9;
        public const int RAIDER_RANK_ORANGE = 10;   //橙色

        
		/*坦克角色星级*/
        public const int TANK_STAR1 = 1;    //一星
        public const int TANK_STAR2 = 2;    //二星
        public const int TANK_STAR3 = 3;    //三星
        public const int TANK_STAR4 = 4;    //四星
        public const int TANK_STAR5 = 5;    //五星

        /* 坦克部件星级种类 */
        public const int TANKARM_STAR1 = 1;  // 一星
        public const int TANKARM_STAR2 = 2;  // 二星
        public const int TANKARM_STAR3 = 3;  // 三星
        public const int TANKARM_STAR4 = 4;  // 四星
        public const int TANKARM_STAR5 = 5;  // 五星
        
        /*侦察兵的星级*/
        public const int RAIDER_STAR1 = 1;   //一星
        public const int RAIDER_STAR2 = 2;    //二星
        public const int RAIDER_STAR3 = 3;    //三星
        public const int RAIDER_STAR4 = 4;   //四星
        public const int RAIDER_STAR5 = 5;   //五星
        

		/*BUFF种类*/
        public const int BUFF_TYPE_NONE = 0;                //没有
        public const int BUFF_TYPE_HUOLI = 1;               //火力变化
        public const int BUFF_TYPE_MOVE_SPEED = 2;          //速度变化
        public const int BUFF_TYPE_FREEZE = 3;              //冰冻敌人
        public const int BUFF_TYPE_SANDAN = 4;              //三连炮火力翻倍
        public const int BUFF_TYPE_GOD = 5;                 //玩家增加无敌buff
        public const int BUFF_TYPE_REINFORCE = 6;            //玩家获得道具火力增强
        public const int BUFF_TYPE_KILLALL = 7;              //掉落道具杀死全部坦克
        public const int BUFF_TYPE_ATTACK_SPEED = 8;         //攻击速度加快
        public const int BUFF_TYPE_AMMO_SPEED = 9;           //子弹速度加快
        public const int BUFF_TYPE_ADDHP = 10;               //增加坦克血量
        public const int BUFF_TYPE_ADDGOLD = 11;             //增加开战时的金币数量
        public const int BUFF_TYPE_ENEMY_REF = 12;             //增加敌方坦克属性
        public const int BUFF_TYPE_PLAYER_REF = 13;             //增加我方坦克属性
        public const int BUFF_TYPE_PLAYER_ICE_FREEZE = 14;      //冰冻玩家坦克
        public const int BUFF_TYPE_PLAYER_ALL_ATTR_MUL = 15;     //玩家QUICK BEGIN时获得血量，攻击，速度的加成
        public const int BUFF_TYPE_SUPER_RUN_ON_START = 16;     //挑战赛开始使用的SUPER RUN BUFF
        public const int BUFF_TYPE_AWARD_XP_MUL = 17;           //金币奖励经验系数修改
        public const int BUFF_TYPE_AWARD_SCORE_MUL = 18;        //分数奖励修改
        public const int BUFF_TYPE_AWARD_COIN_MUL = 19;         //金币奖励修改
        public const int BUFF_TYPE_ADD_VICEWEAPON = 20;         //增加副武器
        public const int BUFF_TYPE_CHG_WEAPON = 21;             //变更主武器
        public const int BUFF_TYPE_ADD_ATTR = 22;               //单纯给予属性加成
        public const int BUFF_TYPE_NEAR_ADDTION = 23;           //近此增加属性比率
        public const int BUFF_TYPE_TANK_HP = 24;                //恢复玩家血量的比率
        public const int BUFF_TYPE_HOME_ADDHP = 25;             //恢复基地的血量比率
        public const int BUFF_TYPE_BOMB_NEARBY = 26;            //基地爆炸范围内所有玩家血量减半，威力和爆炸范围相同





		/*BUFF在敌我双方的显示位置*/
        public const int BUFF_BIRTH_OWN_OBJ_NONE = 0;       //没有UI显示
        public const int BUFF_BIRTH_OWN_OBJ_ENEMY = 1;      //敌方坦克单位
        public const int BUFF_BIRTH_OWN_OBJ_PLAYER = 2;     //玩家自己坦克单位
        public const int BUFF_BIRTH_OWN_OBJ_ALL = 3;        //玩家自己和敌方坦克单位的组合


		/*BUFF生效的目标*/
        public const int BUFF_AFFECT_OBJ_NONE = 0;
        public const int BUFF_AFFECT_OBJ_ENEMY_ONE = 1;     //敌方单个坦克
        public const int BUFF_AFFECT_OBJ_ENEMY_ALL = 2;     //敌方所有坦克
        public const int BUFF_AFFECT_OBJ_HOME_BASE = 3;     //我方基地
        public const int BUFF_AFFECT_OBJ_PLAYER_ONE = 4;    //玩家单个坦克
        public const int BUFF_AFFECT_OBJ_PLAYER_ALL = 8;    //玩家所有坦克
        public const int BUFF_AFFECT_OBJ_ENEMY_OR_PLAYER = 16;  //敌我双方中的单个坦克
        public const int BUFF_AFFECT_OBJ_ALL = 32;          //我方和敌方的全部

        /*道具掉落方案状态分类和枚举值*/
        public const int LOOT_SOLUTION_TYPE_NONE = 0;               //没有方案选到任务物品
        public const int LOOT_SOLUTION_TYPE_RELATIVE_PROB = 1;      //配置的概率为相对概率
        public const int LOOT_SOLUTION_TYPE_ABSOLUTE_PROB = 2;      //配置的概率为绝对概率

        /// <summary>
        /// Item kinds 1 to 14 are consecutive, and RES_ITEM_TYPE_OTHER jumps to 99, so a dense
        /// per-type table must handle 99 apart from the rest.
        /// </summary>
        public const int RES_ITEM_TYPE_DRIVERMATERIAL = 1;  //1 破解芯片材料
        public const int RES_ITEM_TYPE_ORE = 2;             //2 读取器原材料（炉渣）
        public const int RES_ITEM_TYPE_ARM = 3;             //3 读取器读取完的机械 
        public const int RES_ITEM_TYPE_BUFFITEM = 4;        //4 增益buff
        public const int RES_ITEM_TYPE_RAIDER = 5;          //5 侦察兵 
        public const int RES_ITEM_TYPE_ARMFRAG = 6;         //6 机器碎片
        public const int RES_ITEM_TYPE_TANKFRAG = 7;        //7 坦克碎片
        public const int RES_ITEM_TYPE_FUNC = 8;            //8 功能道具
        public const int RES_ITEM_TYPE_COMMON = 9;          //9 一般道具
        public const int RES_ITEM_TYPE_RAIDERMATERIAL = 10; //10 侦察兵秘钥
        public const int RES_ITEM_TYPE_CONSUME = 11;        //11消耗品
        public const int RES_ITEM_TYPE_TANK_CARD = 12;      //12战车卡
        public const int RES_ITEM_TYPE_ARM_SCROLL = 13;     //13机械碎片
        public const int RES_ITEM_TYPE_ARM_SCROLLFRAG = 14; //14机械残片
        public const int RES_ITEM_TYPE_OTHER = 99;          //表示其它。

        /// <summary>
        /// Classification codes 0 to 4 are a separate, coarser set from the item types above, with
        /// 0 as the null class. An item's type and its class are therefore read from different
        /// fields.
        /// </summary>
        public const int RES_ITEM_CLASSIFY_TYPE_NULL = 0;
        public const int RES_ITEM_CLASSIFY_TYPE_ARM = 1;    //机械
        public const int RES_ITEM_CLASSIFY_TYPE_CONSUMABLES = 2;    //消耗品
        public const int RES_ITEM_CLASSIFY_TYPE_FRAGMENT = 3;       //碎片
        public const int RES_ITEM_CLASSIFY_TYPE_MISC = 4;           //杂项



        /* 关于物品使用后的操作类型 */
        public const int ITEM_OPERATION_ROLL_BUFF = 1;
        public const int ITEM_OPERATION_ROLL_ATTR = 2;
        public const int ITEM_OPERATION_RAIDER_INIT = 3;

		/* 物品的功能函数 */
		public const int ITEM_FUNC_APPLYBUFF = 1;   //使用Buff
		public const int ITEM_FUNC_GET_TANKROLEXP = 2;   //添加坦克角色经验
		public const int ITEM_FUNC_COMPOSE_TANKARM = 3; // 合成坦克武器
		public const int ITEM_FUNC_GET_RAIDERXP = 4;// 侦察兵经验
		public const int ITEM_FUNC_COMPOSE_RAIDER = 5;// 合成侦查兵
        public const int ITEM_FUNC_RAIDER_PROUD = 6; //侦察机突破进度
        public const int ITEM_FUNC_TANKROLE_PROUD = 7; //坦克角色突破进度


		/*对话剧情配置*/
		public const int DIALOG_TRIGGER_START = 1; // 关卡开始触发
		public const int DIALOG_TRIGGER_END = 2; // 关卡结束触发
		public const int DIALOG_TRIGGER_SELECT = 3; // 选择支关卡挑战前对话触发

		public const int DIALOG_TRIGGER_COND_WIN = 1;// 关卡胜负条件，胜利
		public const int DIALOG_TRIGGER_COND_LOSE = 2; // 关卡胜负条件，失败

		public const int DIALOG_SCRIPT_CALL = 1;// 剧情脚本调用
		public const int DIALOG_NPC_TRIGGER = 2;// NPC触发


		/* 怪兽类型的评级 */
		public const int BOSS_MONSTER = 1;
		public const int DOGIE_MONSTER = 2;
		

		/*技能配置部分*/
		/* 技能发动目标类型 */
		public const int SKILL_TARGET_ACTIVE = 0;
		public const int SKILL_TARGET_PASSIVE = 1;

		/* 被动技能发动目标 */
		public const int SKILL_TARGET_SELF = 1;
		public const int SKILL_TARGET_ENEMY = 2;

		/* 主动技能发动目标 */
		public const int SKILL_TARGET_MAINTANK = 3;// 敌方基地

		/* 发动目标个数 */
		public const int SKILL_TARGET_SINGLE = 0;
		public const int SKILL_TARGET_GROUP = 1;

		/* 屏幕光标位置 */
		public const int SCREEN_CENTER_POS = 0;
		public const int SKILL_HIT_POS = 1;
		public const int SKILL_LAUNCH_POS = 2;
		public const int SCREEN_BOTTOM_POS = 3;

		/* 触发类型 */
		public const int SKILL_TRIGER_KILLED_BOSS = 1;
		public const int SKILL_TRIGER_SELF_DIE = 2;      

		/* 技能类型 */
		public const int SKILL_FUN_NORMAL = 0;
		public const int SKILL_FUN_REVIVE = 1;// 复活

		/* 技能涨幅类型 */
		public const int SKILL_GROW_SCALE = 1;
		public const int SKILL_GROW_FIXVALUE = 2;
				
		/// <summary>
		/// Weapon kinds are packed onto one line. Codes 1 to 8 run in order and RANGEBOMB takes 10,
		/// with no name defined for 9. The next line holds a separate set (1 to 3) whose values
		/// overlap these.
		/// </summary>
		public const int NORMAL = 1; public const int WAVE = 2; public const int FLAME = 3; public const int BURN = 4; public const int TRACK = 5; public const int LASER = 6; public const int SHOVEL = 7; public const int SHOTGUN = 8; public const int RANGEBOMB = 10;
		public const int CROSS = 1; public const int CUBE = 2; public const int SECTOR_SPLIT = 3;
		
		
		/*计数资源ID定义，固定编码，范围播放[1,COUNTER_RES_MAX-1]*/
	    public const int RES_COUNTER_ID_RESIGNIN = 1;//签到
        public const int RES_COUNTER_ID_ONEVSN_CHALLENAGE_TIME = 2;//一对N挑战次数（区分当前挑战本周期）
        public const int RES_COUNTER_ID_ONEVSN_PAY_BUY_TICKET_TIME = 3;//一对N付费购票次数（区分当前挑战本周期）
        public const int RES_COUNTER_ID_FORT_RESET_CHALLENGE_COUNT = 4;//要塞战挑战重置次数
		
		/*计数资源类型定义*/
		public const int COUNTER_RES_TYPE_DAY = 1;
        public const int COUNTER_RES_TYPE_WEEK = 2;
        public const int COUNTER_RES_TYPE_MONTH = 3;
        public const int COUNTER_RES_TYPE_246 = 4;
        public const int COUNTER_RES_TYPE_DAY22 = 5;
        public const int COUNTER_RES_TYPE_135 = 6;
        public const int COUNTER_RES_TYPE_HOUR = 7; //记数资源面向小时记数
        public const int COUNTER_RES_TYPE_ROLE_DAY = 8; //先计数的资源，但是每个角色（守护神分别记一次，比如每日购买体力）
        public const int COUNTER_RES_TYPE_ROLE_MONTH = 9; //先计数的资源，但是每个角色（守护神分别记一次，比如每日购买体力）
        public const int COUNTER_RES_TYPE_LOOT_CONTROL_DAY = 10; //随机掉落受限次数，且每日重置
        public const int COUNTER_RES_TYPE_LOOT_CONTROL_WEEK = 11; //随机掉落受限次数，且每周重置
		
		/*每日或每周起始任务刷新周期*/
        public const int TASK_RESET_PERIOD_DAY = 1;
        public const int TASK_RESET_PERIOD_WEEK = 2;
        public const int TASK_RESET_PERIOD_MONTH = 3;
		
		/*任务奖励品类型*/
        public const int TASK_AWARD_ITEM = 1;
        public const int TASK_AWARD_GOLD = 2;
        public const int TASK_AWARD_DIAMOND = 3;
        public const int TASK_AWARD_ROLE_XP = 4;

        public const int TASK_AWARD_TILI = 5;
        public const int TASK_AWARD_LOOT_SOLUTION = 6;

        /*任务入口类型*/
        public const int TASK_ENTRANCE_NORMAL = 1;
        public const int TASK_ENTRANCE_NIGHTMARE = 2;
        public const int TASK_ENTRANCE_ENDLESS = 3;
        public const int TASK_ENTRANCE_BURNINGCRUSADE = 4;
        public const int TASK_ENTRANCE_TANK_STORE = 5;
        public const int TASK_ENTRANCE_ARMS_SHOP = 6;
        public const int TASK_ENTRANCE_BATTLE_STORE = 7;
        public const int TASK_ENTRANCE_FRIEND_RANK = 8;
        public const int TASK_ENTRANCE_DIAMONG_GOLD = 9;
        public const int TASK_ENTRANCE_SPECIFY_PASSID = 10; // 指定关卡
        public const int TASK_ENTRANCE_BUY_GOLD = 11; // 购买金币
		public const int TASK_ENTRANCE_FORT = 12;//要塞战
		public const int TASK_ENTRANCE_ONEVSN= 13;//一对n挑战赛
		
		/*任务计数类型*/
		public const int TASK_COUNT_TYPE_NORMAL = 0;
		public const int TASK_COUNT_TYPE_ACC = 1;


        /*敌军小队类型*/
        public const int RES_ENEMY_TEAM_TYPE_CUBE = 1;
        public const int RES_ENEMY_TEAM_TYPE_RENZI = 2;

        /*坦克初始行驶方向*/
        public const int RES_ENEMY_TEAM_INIT_DIR_STAY = -1;
        public const int RES_ENEMY_TEAM_INIT_DIR_LEFT = 0;
        public const int RES_ENEMY_TEAM_INIT_DIR_RIGHT = 1;
        public const int RES_ENEMY_TEAM_INIT_DIR_UP = 2;
        public const int RES_ENEMY_TEAM_INIT_DIR_DOWN = 3;

        /*坦克部件位置*/
        public const int RES_TANK_ARM_POSITION_MAINGUN = 1;     //主武器 ，原来编号1
        public const int RES_TANK_ARM_POSITION_ARMOUR = 2;      //装甲，   原来编号2
        public const int RES_TANK_ARM_POSITION_TRACK = 3;       //轮胎，   原来编号3
        public const int RES_TANK_ARM_POSITION_SECONDWEAPON = 4;    //副武器,  原来编号4
        public const int RES_TANK_ARM_POSITION_ENGINE = 5;      //引擎,   原来编号5
        public const int RES_TANK_ARM_POSITION_SHELL = 6;      //外壳


        /*特殊效果增加属性类型*/
        public const int RES_RANK_BONUS_ATTR_HP = 1;
        public const int RES_RANK_BONUS_ATTR_SPEED = 2;
        public const int RES_RANK_BONUS_ATTR_ATTACK = 3;


		/*侦查兵职业*/
		public const int RES_RAIDER_ROLE_NONE = 0;
		public const int RES_RAIDER_GUNNER = 1;// 炮手
		public const int RES_RAIDER_COMMANDER = 2;// 指挥官
		public const int RES_RAIDER_DRIVER = 3;// 驾驶员
		public const int RES_RAIDER_PARTNER_1 = 4;// 伙伴1
		public const int RES_RAIDER_PARTNER_2 = 5;// 伙伴2


		/*侦查员技能稀有度*/
		public const int RES_MAX_RAIDER_SKILL_WHITE = 1;
		public const int RES_MAX_RAIDER_SKILL_GREEN = 2;
		public const int RES_MAX_RAIDER_SKILL_BLUE = 3;
		public const int RES_MAX_RAIDER_SKILL_PURPLE = 4;


        /// <summary>
        /// Day and week hot-lottery kinds are 1 and 2, matching in order the first two
        /// TASK_RESET_PERIOD_* and COUNTER_RES_TYPE_* codes.
        /// </summary>
        public const int RES_LOTTERY_HOT_TYPE_DAY = 1;
        public const int RES_LOTTERY_HOT_TYPE_WEEK = 2;
		
//服务器功能开关，用指定ID索引的八叉树存储
  public const int SVR_FUNC_ID_ACTIVITY = 1;   //活动
  /// <summary>
  /// The three switch IDs, 1 to 3, fit within RES_MAX_SVR_FUNC_SWITCH of 20.
  /// </summary>
  public const int SVR_FUNC_ID_GM       = 2;   //GM命令
  public const int SVR_FUNC_ID_RECHARGE = 3;   //充值

 
        /*商店刷新类型*/
        public const int RES_REFRESH_SHOP_TYPE_NONE = 0;    //不会刷新
        public const int RES_REFRESH_SHOP_TYPE_ARMS = 1;    //军火商
        public const int RES_REFRESH_SHOP_TYPE_PVP = 2;     //一对n挑战赛
        public const int RES_REFRESH_SHOP_TYPE_FORT = 3;    //要塞战
    }
}
