namespace cs
{
	// This comment only for declaring the error code related to the php codes
	public enum ERROR_CODE
	{
		/// <summary>
		/// Zero means success, so the client should not show it as an error.
		/// </summary>
		CS_CODE_NO_ERR = 0,	//客户端不要理会
		
		//登录错误码
		CS_CODE_LOGIN_NO_SUCH_ROLE			=100,	//没有该账号
		CS_CODE_LOGIN_LOGIN_ALREADY			=101,	//这个账号已经在线了
		CS_CODE_LOGIN_LOGIN_FAIL			=102,	//会话那边不把登录请求转发给work，在我们这边的表现是conn_id_not_found
		CS_CODE_LOGIN_LOGIN_OTHERZONE			=103,	//已在其他区登录
		CS_CODE_LOGIN_USER_BLOCK			=104,	//账户被封禁
		
		
		//对局前的错误码
		CS_CODE_USER_ZERO_PROFIT			=200,	//玩家竞技点零收益期间
		CS_CODE_USER_BAN_PLAY				=201,	//玩家被禁止游戏(目前的做法)
		
		//战斗错误码
		CS_CODE_BATTLE_BEGIN_FAIL			=300,	//战斗开始就挂了
		CS_CODE_BATTLE_BEGIN_LEVEL_UNMATCH	=301,	//玩家等级不够，不能打当前关卡
		CS_CODE_BATTLE_BEGIN_PRE_PASS_UNFINISHED	=302,	//玩家打的关卡不是已经解锁的关卡
		CS_CODE_BATTLE_BEGIN_TILI_UNENOUGH	=303,	//玩家挑战关卡的体力不够
		CS_CODE_BATTLE_BEGIN_WEEK_CHALLENGE_NUM_LESS	=304,	//打当周关卡的次数不够了
		/// <summary>
		/// 305 is the only code in the 3xx group for a failure at battle end rather than battle
		/// start.
		/// </summary>
		CS_CODE_BATTLE_END_FAIL = 305, //战斗结束
		CS_CODE_BATTLE_END_NO_GAME = 306, //没有该游戏
		CS_CODE_BATTLE_REACH_MAX_REVIVE_NUM = 307, //复活战车次数到达上限
		CS_CODE_BATTLE_REACH_TIME_EXTEND_NUM = 308, //战斗时间延长次数到达上限
		CS_CODE_BATTLE_REVIVE_MONEY_LESS = 309, //复活战车支出钱不够
		CS_CODE_BATTLE_EXTEND_TIME_MONEY_LESS = 310, //战斗时间延长支出钱不够
		CS_CODE_BATTLE_QUICK_BEGIN_MONEY_LESS = 311, // 快速开战支出的钱不够了
		CS_CODE_BATTLE_RESET_MONEY_LESS = 312, // 战斗期间重置技能CD消耗的钱不够
		CS_CODE_BATTLE_BUY_IN_FIGHT_FAILS = 313, // 战斗内购买道具失败
		CS_CODE_BATTLE_USE_ITEM_FAILS = 314, // 战斗内使用道具失败
		CS_CODE_BATTLE_NO_FIGHT_TANK = 315, // 战斗内没有出战战车
		CS_CODE_BATTLE_NO_REVIVE_SKILL = 316, // 战斗内没有复活技能
		CS_CODE_BATTLE_SKILL_REVIVE_ERR = 317, // 使用技能复活错误
		CS_CODE_BATTLE_SKILL_REVIVE_NO_MORE = 318, // 使用技能复活次数过多
		CS_CODE_BATTLE_SWEEP_WITHOUT_FULL_SCORE = 319, //请求扫荡，但是分数不足
		CS_CODE_BATTLE_SWEEP_EXCEED_MAX = 320, //请求扫荡次数超过VIP的最大允许值
		CS_CODE_BATTLE_CANT_BE_SWEEP = 321, //请求扫荡的关卡不支持扫荡
		CS_CODE_BATTLE_SWEEP_WITHOUT_ITEM = 322, //请求扫荡的关卡没有掉落道具
		CS_CODE_BATTLE_SWEEP_NOT_ENOUGH_TILI = 323, //请求扫荡的过程中，体力不够了

		//装备解锁错误
		CS_CODE_EQUIP_UNLOCK_FAIL			=350,	//装备解锁发生某至错误
		CS_CODE_EQUIP_UNLOCK_ALREADY		=351,	//装备被解锁了
		CS_CODE_EQUIP_UNLOCK_NOT_FINISH_PASS	=352,	//关卡未解锁玩成
		CS_CODE_EQUIP_PUTON_FAIL	=353,	//装备上失败
		CS_CODE_EQUIP_PUTON_NOT_ACTIVE		=354,	//装备没有激活，没有解锁
		CS_CODE_EQUIP_TAKEOFF_FAIL		=355,	//卸载装备失败
		
		//装备强化相关错误
		CS_CODE_EQUIP_STRENGTHEN_FAIL		=356,	//强化失败
		CS_CODE_EQUIP_STRENGTHEN_NOT_ENOUGH_GOLD	=357,	//金币不够

		//装备升星相关错误
		CS_CODE_EQUIP_ADD_STAR_LEVEL_FAIL =358,	//升星失败
		CS_CODE_EQUIP_ADD_STAR_LEVEL_NOT_ENOUGH_GOLD =359,	//升星的时候金币不够

		//突破之类的错误
		CS_CODE_EQUIP_UPSTRENTHEN_FAIL =360, //升阶失败
		CS_CODE_EQUIP_UPSTRENTHEN_MOREGOD = 361, //升阶出现了MORE GOD

		//科技树
		CS_CODE_TECH_UNLOCK_FAIL				=370,	//解锁失败
		CS_CODE_TECH_PRE_TECH_NOT_LOCK			=371,	//不满足前置条件
		CS_CODE_TECH_PRE_TECH_LEVEL_NOT_ENOUGH	=372,	//前置科技没升级到满足条件的科技
		CS_CODE_TECH_UNLOCK_NOT_FINISH_PASS		=373,	//没有完成某个关卡的挑战，没有解锁科技
		CS_CODE_TECH_UPGRADE_FAIL				=374,	//执行升级操作时，数据库update失败
		CS_CODE_TECH_ALREADY_UNLOCK				=375,	//科技已解锁
		CS_CODE_TECH_UPGRADE_STUFF_LESS			=376,	//升级所需的材料不足
		
		//杂项
		CS_CODE_MISC_BUY_TILI_TIMES_LIMIT		=400,	//到达了购买体力的上限
		CS_CODE_MISC_BUY_TILI_MONEY_UNENOUGH	=401,	//花钻石买体力时，钻石不足了
		/// <summary>
		/// 402 sits inside the 4xx misc group even though it is a shop code. 403 and 404 are not
		/// used.
		/// </summary>
		CS_CODE_SHOP_BUY_MONEY_LESS = 402, //商店购买金额不满足
		CS_CODE_LOTTERY_MONEY_LESS = 405, //抽奖金额不满足
		CS_CODE_BLESS_REACH_BLESS_NUM_LIMIT = 406, //到达祝福次数上限
		CS_CODE_BLESS_BLESS_MONEY_LESS = 407, //祝福金额不够
		CS_CODE_BLESS_REACH_REFRESH_NUM_LIMIT = 408, //刷新次数上限
		CS_CODE_BLESS_REFRESH_MONEY_LESS = 409, //刷新金额不够
		CS_CODE_MISC_BUY_GOLD_TIMES_LIMIT = 410, //到达了购买金币的上限
		CS_CODE_SHOP_REFRESH_TIME_RUN_OUT = 411, //商店刷新时间耗尽
		/// <summary>
		/// 444 and 445 are set apart. The existing comment says codes below 444 go through the
		/// older low-stamina check, so the client tells money errors apart by this boundary.
		/// </summary>
		CS_CODE_DIAMOND_NOT_ENOUGH = 444, //钻石错误
		/// <summary>
		/// Moving 444 or 445 below 444 would make the client read them as low stamina.
		/// </summary>
		CS_CODE_GOLD_NOT_ENOUGH	=	445,	//钱错误码，<444要走之前体力不足的识别，暂时做兼容补丁，紧急上线
		CS_CODE_VIP_LEVEL_NOT_ENOUGH = 446, //VIP等级不够
		//战车驾驶员
		CS_CODE_DRIVER_UNLOCK_FAIL	=	500,	//英雄体系同
		/// <summary>
		/// 501 to 511 have no comment. The comment on 500 says they match the hero system's codes.
		/// </summary>
		CS_CODE_DRIVER_UNLOCK_NOENOUGH_GOLD	=	501,	
		CS_CODE_DRIVER_UNLOCK_MORE_NUMBER			=	502,	
		CS_CODE_DRIVER_UNLOCK_ID_REPEAT		=	503,	
		CS_CODE_DRIVER_ADDSTAR_FAIL	=	504,	
		CS_CODE_DRIVER_MAX_STAR	=	505,	
		CS_CODE_DRIVER_ADDSTAR_NOENOUGH_ITEM	=	506,	
		CS_CODE_DRIVER_ADDLEVEL_FAIL	=	507,	
		CS_CODE_DRIVER_MAX_LEVEL	=	508,	
		CS_CODE_DRIVER_ADDLEVEL_NOENOUGH_GOLD	=	509,	
		CS_CODE_DRIVER_ADDLEVEL_NOENOUGH_DIAMOND	=	510,	
		CS_CODE_DRIVER_SETPOS_FAIL	=	511,		
		
		
		//任务
		CS_CODE_TASK_AWARD_FAIL =550, //领取任务奖励失败


        // 战车
        CS_CODE_TANKROLE_UNDEFINED = 700, // 未定义战车角色	
		/// <summary>
		/// Sub-groups go by tens: 70x unlock, 71x fight, 72x level, 73x rank, 74x star.
		/// </summary>
		CS_CODE_TANKROLE_ALREADY_OWN = 701, //已经拥有的战车
		CS_CODE_TANKROLE_OWN_LIMIT = 702, //拥有战车数量已满，不能解锁
		CS_CODE_TANKROLE_UNLOCK_MATERIAL_NOT_ENOUGH = 703, // 解锁所需道具不足
		CS_CODE_TANKROLE_UNLOCK_TANK_DEL_ITEM_FAILS = 704, // 扣道具出错
		CS_CODE_TANKROLE_ALREADY_FIGHT = 710, // 已经激活的战车
		CS_CODE_TANKROLE_NOT_EXSIT = 711, // 当前阵位无战车
		CS_CODE_TANKROLE_HIGHEST_LEVEL = 721, 	//已达到最高等级
		CS_CODE_TANKROLE_NOT_ENOUGH_COST = 722, //升级道具不够
		CS_CODE_TANKROLE_NOT_FIT = 723,	//光道具达不到足够经验升级
		CS_CODE_TANKROLE_CANT_EXCEED_LEVEL = 724,	   //升级不能超过阵位等级
		CS_CODE_TANKROLE_HIGHEST_RANK = 730,	//已达到最高阶级
		CS_CODE_TANKROLE_MATERIAL_NOT_ENOUGH = 731,	//升阶材料不足
		CS_CODE_TANKROLE_MATERIAL_ERR	=	732,		//升阶材料错误
		CS_CODE_TANKROLE_HIGHEST_STAR	=	740,		//已达到最高星级
		CS_CODE_TANKROLE_RANK_NOMATCH = 741, //没有把战车升阶到升星的条件
		CS_CODE_TANKROLE_STAR_NOMATCH = 742, //战车不够升星条件
		CS_CODE_TANKROLE_RANK_RES_NOFOUND = 743, //没有相应对应的升阶资源
		CS_CODE_TANKROLE_STAR_RES_NOFOUND = 744, //没有对应升星资源
		CS_CODE_TANKROLE_MONEY_NOENOUGH = 745, //钱不够
		
		// 武装相关错误
		CS_CODE_TANKARM_UNDEFINED = 800, // 未定义
		CS_CODE_TANKARM_ALREADY_OWN = 801, // 武装已拥有
		CS_CODE_TANKARM_NOVALID = 802, //不能装备的武装 
		CS_CODE_TANKARM_TANK_NOGET = 803, //战车没拥有
		CS_CODE_TANKARM_TOO_MANY = 804, //装备的武装快满了
		CS_CODE_TANKARM_NOT_ENOUGH_COST = 805, //材料不足
		CS_CODE_TANKARM_NOT_FIT = 806, //材料不满足存储空间
		CS_CODE_TANKARM_DEL_BAG_ITEM_ERROR = 807, //删除背包道具错误
		CS_CODE_TANKARM_ADD_BAG_ITEM_ERROR = 808, //添加背包道具错误
		CS_CODE_TANKARM_NOT_EXSIT = 809, //阵位无武装
		CS_CODE_TANKARM_RANK_NOMATCH	=	810,		//武装升阶的时候，升级与武装不匹配
		CS_CODE_TANKARM_STAR_NOMATCH	=	811,		//武装升星时，仅升级与武装不匹配
		CS_CODE_TANKARM_HIGHEST_RANK	=	812,		//武装已达最高阶
		CS_CODE_TANKARM_HIGHEST_STAR	=	813,		//武装已达最高星级
		CS_CODE_TANKARM_RANK_RES_NOFOUND	=	814,		//没找到武装升阶资源	
		CS_CODE_TANKARM_MONEY_NOENOUGH = 815, //金钱不够
		CS_CODE_TANKARM_MATERIAL_NOT_ENOUGH = 816, //升阶武装所需材料不够
		CS_CODE_TANKARM_ARMATTR_INVALID	=	817,		//武装属性错误
		CS_CODE_TANKARM_ARM_NOGET = 818, //装备没有获得
		/// <summary>
		/// 819 and 820 carry the same comment. The names tell them apart by which level falls
		/// short, arm or tank.
		/// </summary>
		CS_CODE_TANKARM_ARM_LEVEL_NOT_ENOUGH = 819, //武装升级，但是战车等级比武装高
		CS_CODE_TANKARM_TANK_LEVEL_NOT_ENOUGH = 820, //武装升级，但是战车等级比武装高

		// raider相关错误码
		CS_CODE_RAIDER_UNDEFINED = 900, // 未知的Raider
		CS_CODE_RAIDER_ALREADY_OWN	=	901,	//Raider已经获得
		CS_CODE_RAIDER_NOT_ENOUGH_COST	=	902,	//道具不足
		CS_CODE_RAIDER_NOT_FIT	=	903,	//达不到足够的下一级
		CS_CODE_RAIDER_DEL_BAG_ITEM_ERROR	=	904,	//删除材料失败
		CS_CODE_RAIDER_ADD_BAG_ITEM_ERROR = 905, // 转换后的道具无法装箱
		CS_CODE_RAIDER_NOGET = 906, // raider未获取
		CS_CODE_RAIDER_LEVEL_NOMATCH	=	907,		//当前Raider等级不匹配
		CS_CODE_RAIDER_HIGHEST_LEVEL	=	908,		//已达Raider最高等级 超过套装等级限制
		CS_CODE_RAIDER_RANK_NOMATCH	=	909,		//当前Raider阶级不匹配
		CS_CODE_RAIDER_HIGHEST_RANK	=	910,		//已达Raider最高阶级 
		CS_CODE_RAIDER_RANK_RES_NOFOUND	=	911,		//没找到Raider升阶资源
		CS_CODE_RAIDER_MONEY_NOENOUGH = 912, //金钱不够
		CS_CODE_RAIDER_MATERIAL_NOT_ENOUGH = 913, //升阶Raider所需材料不够	
		CS_CODE_RAIDER_HIGHEST_STAR = 914, // 已经达到最高星级
		CS_CODE_RAIDER_STAR_NOMATCH = 915, // 精灵等级不够进行升星
		CS_CODE_RAIDER_STAR_RES_NOFOUND = 916, // 未找到精灵升星对应资源
		CS_CODE_RAIDER_SKILL_NOT_GET = 917, // 精灵技能未开启
		CS_CODE_RAIDER_SKILL_NOT_MATCH = 918, // 精灵技能类型不符合规定
        CS_CODE_RAIDER_MOVE_ERROR = 919, // 仓储移动错误
        /// <summary>
        /// 920 to 922 tie raider limits to the slot level: the raider level may not exceed it, and
        /// the skill level may not exceed slot level minus 2. For example, with slot level 10 the
        /// skill cap is 8.
        /// </summary>
        CS_CODE_RAIDER_LEVEL_UP_LIMIT = 920, // 精灵升级上限(精灵等级不能超过阵位最高等级)
        CS_CODE_RAIDER_HIGHEST_SKILL_LEVEL = 921, // 精灵技能已经满级(精灵技能等级不能比阵位低2级)
        CS_CODE_RAIDER_SKILL_LEVEL_LIMIT = 922, // 精灵技能升级上限(精灵技能等级不能超过阵位等级-2级)
        CS_CODE_RAIDER_LOCK = 923, // 精灵已锁定，无法分解

		// 邮箱相关错误码
		CS_CODE_MAIL_NO_SUCH_MAIL	=	1000,	//没有这个mail
		CS_CODE_MAIL_CANT_FETCH_ACC	=	1001,	//mail_id不对或者是礼包类型
		/// <summary>
		/// 1002 and 1003 report success even though they are in this enum. A client that treats any
		/// non-zero code as failure would reject them.
		/// </summary>
		CS_CODE_MAIL_DEL_SUCC	=	1002,	//删除mail成功
		CS_CODE_MAIL_FETCH_AND_DEL_SUCC	=	1003,	//领取并删除成功
		/// <summary>
		/// 1004 is a new-mail notice, not an error.
		/// </summary>
		CS_CODE_MAIL_RECEIVE_MAIL_NOTICE = 1004, //收到邮件通知，暂时不修改该错误码
		
		//每日签到
		CS_CODE_SIGN_IN_ALREADY_AWARD_FULL	=	1100,	//已经领取了当月的全勤奖
		CS_CODE_SIGN_IN_UNMATCH_LIMIT_FOR_FULL_AWARD	=	1101,	//签到次数不够，没法领全勤奖
		CS_CODE_SIGN_IN_WITHOUT_RESIGN_TIMES	=	1102,	//用于补签的counter不够
		CS_CODE_SIGN_IN_DEF_ERR	=	1103,	//签到配置文件出错了
		CS_CODE_SIGN_IN_COUNTER_ERR				= 1104, //签到存储CounterID取用错误
		CS_CODE_SIGN_IN_ADD_ITEM_FAILS			= 1105, // 签到道具获取失败
		CS_CODE_SIGN_IN_MUST_TAKE_BEFORE_FIRST 	= 1106, // 必须先领取今日奖励
		CS_CODE_SIGN_IN_RESIGN_NO_MONEY 		= 1107,	// 补签消耗的星石不足
		CS_CODE_SIGN_IN_AWARD_ALREADY_BE_TOKEN = 1108, //该奖励只能获取一次
		CS_CODE_SIGN_IN_ACC_DAYS_NOT_ENOUGH = 1109, //累积签到天数不够，不能领取该奖励
		
		//1on1
		CS_CODE_ONEVSN_BUY_TICKET_NOT_NEED	=	1200,	//挑战次数足够，不需要购买
		CS_CODE_ONEVSN_BUY_TICKET_EXCEED_VIP_MAX			=	1201,	//当前VIP等级已经买不了次数了
		CS_CODE_ONEVSN_LEVEL_NOT_ENOUGH = 1202, //等级不够，VIP1开启
		CS_CODE_ONEVSN_CANT_BUY_FIVE_TICKET = 1203, //不能连续购买五次
		CS_CODE_ONEVSN_RANK_NOT_FOUND = 1211, //没找到对应的Rank资源
		CS_CODE_ONEVSN_BP_NOT_FIT_RANK = 1212, //输入的战车数量与阵位加成数目不匹配
		CS_CODE_ONEVSN_END_DATA_ERR = 1213, //1on1发现遇到数据不匹配的情况
		CS_CODE_ONEVSN_CANT_ENTER_ANYMORE = 1214, //1on1发现遇到数据不匹配的情况，且加载次数超过上限不能进入了
		
		//领地
		CS_CODE_FORT_PROGRESS_NOT_FIT	=	1301,	//领地进度与开战的进度不符合
		CS_CODE_FORT_PROGRESS_CONF_NOT_FIT	=	1302,	//领地对进度的配置不符合开战的进度
		/// <summary>
		/// 1303 allows the enemy data to be generated again, so it does not stop the action.
		/// </summary>
		CS_CODE_FORT_CAN_GENERATE_ENEMY_DATA	=	1303,	//领地允许重新开关
		CS_CODE_FORT_DAILY_RESET_TIME_OUT = 1304, //领地的DailyReset的时间已经超时了
		CS_CODE_FORT_TANK_DEAD_CANT_BE_SELECTED				=	1305,	//领地开战的时候，已战亡的战车不得上战场
		CS_CODE_FORT_SELECTED_TANK_NOT_EXIST	=	1306,	//领地开战的时候，选中记录表中的战车不存在
		CS_CODE_FORT_CANT_GET_AWARD_BEFORE_DONE = 1307, //领地当前战车没有完成当前关卡，不能领奖
		CS_CODE_FORT_CANT_FIND_AWARD_DEFINE	=	1308,	//领地没有找到奖励的定义
		CS_CODE_FORT_END_DATA_ERR	=	1309,	//领地遇到数据不匹配，二次加载也不匹配的情况
		CS_CODE_FORT_LEVEL_NOT_ENOUGH		=	1310,	//扫荡开启等级不够
		
		//商店
		CS_CODE_SHOP_VIP_NOT_MATCH = 1401, //vip购买次数不足
		CS_CODE_SHOP_EX_BUY_GOLD_LESS = 1402, //购买商品，但是金币不足
		CS_CODE_SHOP_EX_BUY_MONEY_LESS = 1403, //购买商品，但是钻石不足
		CS_CODE_SHOP_EX_BUY_PVP_GS_LESS = 1404, //购买商品，但是PVP积分不足
		CS_CODE_SHOP_EX_BUY_FORT_GS_LESS = 1405, //购买商品，但是领地积分不足
		CS_CODE_SHOP_EX_BUY_TIMES_LIMIT		=	1406,	//超过了兑换的上限
		CS_CODE_SHOP_EX_BUY_GOODS_NOT_EXIST		=	1407,	//购买的兑换物品不存在，配置错误
		CS_CODE_SHOP_EX_BUY_TIME_LIMIT		=	1408,	//购买的兑换物品存在时间限制,该兑换物品已经过时
		
		//杂项
		CS_CODE_MISC_VIP_TILI_LIMIT = 1501, //到达了VIP体力购买上限
		CS_CODE_MISC_ADD_TILI_COST_RES_NOT_FOUND = 1502, //没有对应等级的体力增购资源
		CS_CODE_MISC_BUY_TILI_MONEY_LESS = 1503, //钱不够
		CS_CODE_MISC_VIP_BUY_GOLD_COST_RES_NOT_FOUND = 1504, //没有对应次数的VIP补充金币资源
		CS_CODE_MISC_VIP_BUY_GOLD_TILI_MONEY_LESS = 1505, //钻石不够
		CS_CODE_MISC_VIP_RES_NOT_FOUND = 1506, //没有此等级的VIP资源
		
		//背包
		CS_CODE_BAG_PILE_ONE_GET_MORE = 1601, //单次获得的东西太多，剩余的已经转成钱了
		/// <summary>
		/// This is the last member and has no trailing comma, so a new member needs one added here.
		/// </summary>
		CS_CODE_BAG_PILE_MORE_GET_MORE = 1602 //单次获得的东西太多，都已经转成钱了
	}
	
	public enum ERROR_CODE_TYPE
	{
		/// <summary>
		/// These group numbers from 1 to 16 are a separate scheme from the ERROR_CODE values
		/// themselves.
		/// </summary>
		ERRCODE_TYPE_LOGIN	=	1,	
		ERRCODE_TYPE_HERO	=	2,	 //驾驶员
		ERRCODE_TYPE_FIGHT	=	3,	 //战斗
		ERRCODE_TYPE_MISC1	=	4,	 //战斗复活， 时间拖延
		ERRCODE_TYPE_MISC2	=	5,	 //战斗一键，重置冷却
		ERRCODE_TYPE_MISC3	=	6,	 //商店相关错误
		ERRCODE_TYPE_TANKROLE = 7, // 战车 
		ERRCODE_TYPE_TANKARM = 8, // 武装
		ERRCODE_TYPE_RAIDER = 9,     // raider相关服务返回的消息
		ERRCODE_TYPE_MAIL	=10,	 // 邮件服务返回的消息
		ERRCODE_TYPE_SIGNIN	=11,	 //签到
		ERRCODE_TYPE_ONEVSN	=12,	 //1onN
		ERRCODE_TYPE_FORT	=	13, //领地
		ERRCODE_TYPE_SHOP	=	14, //商店
		ERRCODE_TYPE_MISC	=	15, //杂项
		ERRCODE_TYPE_BAG	=	16, //背包
	};
	
	public enum FORT_PROGRESS_STATUS
	{
		FORT_PROGRESS_STATUS_UNGEN = 0,			//未生成
        /// <summary>
        /// The comment on 1 and on 4 says the client jumps straight to the next screen.
        /// </summary>
        FORT_PROGRESS_STATUS_UNUSED = 1,		//已生成，未开始(前端直接跳转)
		FORT_PROGRESS_STATUS_FAIL = 2,			//战斗失败
		FORT_PROGRESS_STATUS_SUCC = 3,			//战斗胜利
        FORT_PROGRESS_STATUS_AWARDED = 4,		//已领取奖励(前端直接跳转)
	};
}
