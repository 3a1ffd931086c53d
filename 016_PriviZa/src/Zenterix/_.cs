namespace ZENTERIX {
    /// <summary>
    /// 游戏状态
    /// </summary>
    public enum TexasGameStep
    {
        /// <summary>
        /// TGS_INIT through TGS_NODATA take their values by position, 0 to 8. Inserting a member
        /// here renumbers every later stage. Nothing is assigned 9.
        /// </summary>
        TGS_INIT,             //初始化
        TGS_PREFLOP,          //翻牌前
        TGS_FLOP,             //翻牌后
        TGS_TURN,             //转牌
        TGS_RIVER,            //河牌
        TGS_SETTLE,           //结牌
        TGS_SHOWCARD,         //摊牌
        TGS_OVER,             //结束
        TGS_NODATA,           //无数据
        /// <summary>
        /// From here on the values are pinned (10, then 99 to 103), so stage order no longer
        /// follows the numbers.
        /// </summary>
        TGS_CHECK_COUNTDOWN = 10,  //查寻是否处于倒计时 用于补发孤儿消息
        TGS_WAIT_SETTLE = 99, //等待结算
        TGS_ERROR = 100,      //错误
        TGS_LOCK = 101,       //决定缩牌中
        TGS_COUNTDOWN = 102,  //开局倒计时中
        TGS_COUNTDOWN_FINISH= 103, //开局倒计时已结束
    }
    /// <summary>
    /// Values rise with hand strength, from high card at 1 to royal straight flush at 10, so
    /// comparing the numbers ranks hand categories. 0 means not yet known.
    /// </summary>
    public enum TexasHandCardsType
    {
        /// <summary>
        /// 未知
        /// </summary>
        CST_UNDEFINED = 0,
        
        /// <summary>
        /// 高牌
        /// </summary>
        CST_HIGHCARD = 1,
    
        /// <summary>
        /// 对子
        /// </summary>
        CST_ONEPAIR = 2,
    
        /// <summary>
        /// 两对
        /// </summary>
        CST_TWOPAIR = 3,
    
        /// <summary>
        /// 三条
        /// </summary>
        CST_THREEOFKIND = 4,
    
        /// <summary>
        /// 顺子
        /// </summary>
        CST_STRAIGHT = 5,
    
        /// <summary>
        /// 同花
        /// </summary>
        CST_FLUSH = 6,
    
        /// <summary>
        /// 葫芦
        /// </summary>
        CST_FULLHOUSE = 7,
    
        /// <summary>
        /// 四条
        /// </summary>
        CST_FOUROFKIND = 8,
    
        /// <summary>
        /// 同花顺
        /// </summary>
        CST_STRAIGHTFLUSH = 9,
    
        /// <summary>
        /// 皇家同花顺
        /// </summary>
        CST_ROYALSTRAIGHTFLUSH = 10,
    }
    /// <summary>
    /// 交易记录状态
    /// </summary>
    public enum TransationRecordStat
    {
        /// <summary>
        /// Starts at 1, so an unset field holding 0 matches no named state.
        /// </summary>
        kStatBet = 1,  //投注
        kStatBuy = 2,  //购买
        kStatCancel = 3, //撤单
        kStatBought = 4, //购买完成未领取
    }

    /// <summary>
    /// 宝箱道具登录态获取道具状态
    /// </summary>
    public enum TreasureBoxRetCode
    {
        /// <summary>
        /// Failures are negative and success is 0. RETCODE_LASTTIMES (1) is also non-negative, so a
        /// check of "code &gt;= 0" lets it through with success.
        /// </summary>
        RETCODE_SUBOVERTIMES = -4,	// 剩余抽取次数不足
        RETCODE_UNKNOW = -3,	//未知错误
        RETCODE_NOTEXIST = -2,	//接口不存在
        RETCODE_OVERTIMES = -1,	//抽奖次数过多
        RETCODE_SUCESS = 0,	//成功
        RETCODE_LASTTIMES = 1,	//宝箱抽取计数指针清零
    }

    /// <summary>
    /// 宝箱类型
    /// </summary>
    public enum TreasureType
    {
        TreasureType_Null = 0,          //无类型
        TreasureType_ChangBaoTu = 1,    //超时倒计时
        TreasureType_ShuiJun = 2,       //直播倒计时
        TreasureType_BankNoteGun = 3,   //固定倒计时
        TreasureType_SpaceShuttle = 4,	// 飞碟
        TreasureType_EnergyBox = 5,     //能量箱
    }

    public enum UserLocationType
    {
        USER_LOC_NONE = 0,
        USER_LOC_GPS = 1,
        USER_LOC_CITY = 2,
        USER_LOC_IP = 3
    }
    public enum UserRole
    {
        UR_VIEWER = 0,
        UR_PLAYER = 1,
        UR_PRESENTER = 2,
        UR_NOSESSION = 3
    }
    public enum UserTaskPrizeType
    {
        USERTASKPRIZE_EXPR = 1,
    }
    /// <summary>
    /// Value 3 is unused. USERTASKMODE_MAX (6) is one above the last named mode.
    /// </summary>
    public enum UserTaskProgressMode
    {
        /// <summary>
        /// 未知
        /// </summary>
        USERTASKMODE_NONE = 0,
        
        /// <summary>
        /// 一般
        /// </summary>
        USERTASKMODE_ONE = 1,
        /// <summary>
        /// 且
        /// </summary>
        USERTASKMODE_AND_SET = 2,
        /// <summary>
        /// 或
        /// </summary>
        USERTASKMODE_OR_MAP = 4,
        /// <summary>
        /// 并
        /// </summary>
        USERTASKMODE_AND_MAP = 5,
        /// <summary>
        /// 最大
        /// </summary>
        USERTASKMODE_MAX = 6,
    }
    /// <summary>
    /// Values 4 to 9 are unused. Presenter task types start at 10.
    /// </summary>
    public enum UserTaskType
    {
        /// <summary>
        /// 未知
        /// </summary>
        USERTASKTYPE_NONE = 0,
        /// <summary>
        /// 一次性的
        /// </summary>
        USERTASKTYPE_ONCE = 1,
        /// <summary>
        /// 每日任务
        /// </summary>
        USERTASKTYPE_DAILY = 2,
        /// <summary>
        /// 新手任务
        /// </summary>
        USERTASKTYPE_NOVICE = 3,


        /// <summary>
        /// 主播每日任务
        /// </summary>
        PRESENTERTASKTYPE_DAILY = 10,

    }

    /// <summary>
    /// Starts at 1, so default(VOD_TOKEN_TYPE) has no name.
    /// </summary>
    public  enum VOD_TOKEN_TYPE
    {
        VOD_READ = 1,
        VOD_WRITE = 2,
    }
    /// <summary>
    /// Each value is a single bit, so several can share one mask, e.g. kNoble | kFans = 5. Without
    /// [Flags], ToString on such a mask prints only the number.
    /// </summary>
    public enum VipType
    {

        kNoble = 1,
        kGuard = 2,
        kFans = 4,
        kGuildVip = 8,
        kWeekRank = 16,
    }

    /// <summary>
    /// 虚拟出游等级类型
    /// </summary>
    public enum VirtualTravelLevelType
    {
        TLT_GUESSWORDSGAMELEVEL=1,//猜词
        TLT_EMPOWERMENTGAMEGAMELEVEL=2//大转盘

    }

    /// <summary>
    /// 周星类型
    /// </summary>
    public enum WeekStarType
    {
        CommonWeekStar=0,
       FaceWeekStar=1,
       GameStar=2,
       RecreationStar=3,
    }

    /// <summary>
    /// 前端字段用于区分礼物特权
    /// </summary>
    public enum XKShowRole
    {
        E_Emcee = 1,            // 主播特权
        E_Normal = 2,           // 正常显示，不含特权
    }
    /// <summary>
    /// 主播操作开播下播
    /// </summary>
    public enum ePresenterOperation
    {
        PRESENTER_OPERATION_ONAIR = 1,
        PRESENTER_OPERATION_OFFLINE = 2,
    }
    public enum eUserOperation
    {
        USER_IN = 1,
        USER_OUT = 2,
        USER_MOVE = 3,
    };
}
