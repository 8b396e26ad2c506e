namespace cs
{
	/// <summary>
	/// Command numbers are fixed by the server protocol. They are grouped by range: 1 to 40 for
	/// account and system features, 100 to 120 for rooms, 200 to 215 for objects and input, 250 to
	/// 252 for data sync.
	/// </summary>
	public enum CS_CMD_TYPE
	{
        // TEST
        CS_CMD_ZALVINIA = 653,
        CS_CMD_TEST = 654,
        CS_CMD_GM = 655,
		
		// NET CMD
		CS_CMD_LOGIN = 1,
		/// <summary>
		/// The numbers 3, 11 to 13, 15 to 17, 28 and 116 are not assigned, so a new command must
		/// not take them without the server agreeing.
		/// </summary>
		CS_CMD_HEARTBEAT = 2,
		
		// LOGIN RELATED		
		CS_CMD_REG = 4,

		// ACCOUNT INFO		
		CS_CMD_ATTR_UPDATE = 5,
		CS_CMD_PROPERTY = 6,		

		CS_CMD_BATTLE = 7,
		
		CS_CMD_MAIL = 8,

		CS_CMD_MISC = 9,

		CS_CMD_GAMESCORE = 10,
		
		
		CS_CMD_TASK = 14,
		
		// 道具
		CS_CMD_ITEM_CHG = 18, // 道具变化命令
		CS_CMD_ITEM_OP = 19, // 道具操作命令
		
		//摇钱树
		CS_CMD_GET_FRIEND_SCORE = 20, //从好友身上获得分数
		CS_CMD_GET_FRIEND_SCORE_BY_GID = 21, //从指定好友身上获取分数
		
		CS_CMD_ROLE_EXT_ATTR = 22, //关卡扩展属性

		//好友
		CS_CMD_RELA = 23,
		
		//商店
		CS_CMD_SHOP = 24,	//商店相关接口
		
		//签到
		CS_CMD_SIGN_IN = 25,	//签到相关接口
		
		//个人信息
		CS_CMD_GET_MY_PROFILE = 26,	//获得个人信息接口
		
		//抽奖
		CS_CMD_LOTTERY = 27,	//抽奖

        //推荐
		CS_CMD_FRIEND = 29,
		
		//表现
		CS_CMD_LOOT_NOTIFY = 30, //通知客户端获得道具原因，无视原因是否处理该消息，都应正确显示道具获取
		
		//出战阵位
		CS_CMD_TANKROLE_OP = 31,

		//阵位武装
		CS_CMD_TANKARM_OP = 32,

		//道具精灵
		CS_CMD_RAIDER_OP = 33, //raider相关操作，制造，升级，升阶，升星

        //锦标赛
		CS_CMD_TOP_RANK = 34,
		
		CS_CMD_PAY = 35,	//充值相关接口

		CS_CMD_GUIDE = 36,

        CS_CMD_GET_TANK_ITEM = 37, // 单个重甲获取

        CS_CMD_DECOMPOSE_TANK_ITEM = 38, // 分解重甲

		//剩余体力时间
		CS_CMD_CYCLE_TIP = 39,

        //系统公告
        CS_CMD_SYSTEM_TIP = 40,
		
		// 打PING
		CS_CMD_PING			=100,		
		
		//创建房间
		CS_CMD_CREATE_ROOM	=110,
		//加入房间
		CS_CMD_JOIN_ROOM	=111,
		//离开房间
		CS_CMD_LEAVE_ROOM	=112,
		//请求房间列表
		CS_CMD_ROOM_LIST	=113,
		//请求房主开始
		CS_CMD_ROOM_START	=114,
		//请求进入双人配合界面
		CS_CMD_ENTER_DOUBLESERVER	=115,
		//邀请好友联屏
		CS_CMD_INVITEFRIENDDOUBLE	=117,
		//回复好友联屏
		CS_CMD_REPLYFRIENDDOUBLE	=118,
		
		// 暂停游戏
		CS_CMD_PAUSE_GAME 	= 119, 
		
		//继续游戏
		CS_CMD_RESUME_GAME 	= 120,
		
		// 物件创建 
		CS_CMD_OBJ_CREATE	=200,
		// 物件消灭
		CS_CMD_OBJ_DESTROY	=201,
		// 同时创建多个物件
		CS_CMD_OBJ_CREATE_MULTI_POS = 202,
		/// <summary>
		/// Value 203 follows the create and destroy commands in the object range.
		/// </summary>
		CS_CMD_OBJ_GET_HURT = 203,
		
		// 玩家操作系列 
		CS_CMD_TANK_MOVE	=210,
		/// <summary>
		/// Tank input commands are 210 to 212; other objects' movement and shots start at 213.
		/// </summary>
		CS_CMD_TANK_SHOOT	=211,
		CS_CMD_TANK_DRAG		=212, //拖住
		
		CS_CMD_OBJ_MOVE	=213,
		CS_CMD_OBJ_SHOOT	=214,
		CS_CMD_OBJ_SWITCH	=215,//道具开关
		
		//游戏的控制
		CS_CMD_REQ_GAME_DATA_SYNC	=250,
		/// <summary>
		/// The request, the sync and the reply are three separate commands with consecutive
		/// numbers.
		/// </summary>
		CS_CMD_GAME_DATA_SYNC		=251,
		CS_CMD_REPLY_GAME_DATA_SYNC	=252,
		
		
		/// <summary>
		/// Lies outside every range above.
		/// </summary>
		CS_CMD_TANK_KEYFRAME  =333,
	};
	
	//登录原因之类的
	public enum LOGIN_FLAG
	{
		/// <summary>
		/// The values are 1, 2 and 4, powers of two, so they can be combined as bit flags in one
		/// field.
		/// </summary>
		LOGIN_FLAG_FIRST	=	1,
		LOGIN_FLAG_GM	=	2,
		LOGIN_FLAG_DAILY_FIRST	=	4,
	};
	
	public enum ENM_FORT_STATUS
	{
		FORT_STATUS_UNUSED = 0,
		FORT_STATUS_SELECTED = 1,		//已选择的炮台
		FORT_STATUS_DEAD = 2,			//已阵亡的炮台，详情参考func_battle_uit
	};
	
	public enum IsSignInDailyAward
	{
		SIGN_IN_DAILY_AWARD_NO	=0,
		SIGN_IN_DAILY_AWARD_YES	=1,
	}
	
	/// <summary>
	/// No explicit values, so the members are 0 to 3 in declaration order. Inserting or reordering
	/// a member shifts every later bit index.
	/// </summary>
	public enum MEMBER_GIFT_FLAG_BIT
	{
		MEMBER_NEWGAME_GIFT,
		SUPER_MEMBER_NEWGAME_GIFT,
		
		MEMBER_JOIN_GIFT,
		SUPER_MEMBER_JOIN_GIFT,
	}
	
	//数据库static表的2个字段，用于表示改数据块是否被压缩
	//在存入该表时，==必须==使用对应的常量，而不能直接使用常量值
	public enum ENM_DBZONESTORAGELIST_COMPRESS
	{
		/// <summary>
		/// The comment above asks that stored rows use these names rather than raw 0 or 1.
		/// </summary>
		ENM_DB_COMPRESS_UNCOMPRESS= 0,
		ENM_DB_COMPRESS_COMPRESS = 1,
	};
	#region Pay
	public enum CS_PAY_OP_TYPE
	{
		CS_PAY_PRE_RECHARGE = 1, //预充值命令号
		CS_PAY_RECHARGE = 2, //充值命令号
	}
	#endregion
	
	#region DECOMPOSE_TANK_ITEM_TYPE
	public enum CS_DECOMPOSETANKITEM_OP_TYPE
	{
		CS_DECOMPOSETANKITEM_OP_TYPE_DECOMPOSE_TANKROLE = 1, //分解战车$TankRole
		CS_DECOMPOSETANKITEM_OP_TYPE_DECOMPOSE_TANKARM = 2, //分解武装$TankArm
		CS_DECOMPOSETANKITEM_OP_TYPE_DECOMPOSE_RAIDER = 3, //分解精灵$Raider
	}	
	#endregion
	
	#region GET_TANK_ITEM_TYPE
	public enum CS_GETTANKITEM_OP_TYPE
	{
		CS_GETTANKITEM_OP_TYPE_GET_TANKROLE = 1, //获取战车$TankRole
		CS_GETTANKITEM_OP_TYPE_GET_TANKARM = 2, //获取武装$TankArm
		CS_GETTANKITEM_OP_TYPE_GET_RAIDER = 3, //获取精灵$Raider
	}
	#endregion
	
     public enum DRAG_REASON
    {
        /// <summary>
        /// Implicit values make NONE 0, which is also the default of an unset field.
        /// </summary>
        NONE,               //不受拖拽
        TRAP_SYNC,          //陷阱同步
    }
}
