namespace ZENTERIX
{
/// <summary>
/// TexasGameStep
/// </summary>
public enum TexasGameStep :int 
{
    /// <summary>
    /// TGS_INIT = 0
    /// </summary>
    TGS_INIT = 0, 
    /// <summary>
    /// TGS_PREFLOP = 1
    /// </summary>
    TGS_PREFLOP = 1, 
    /// <summary>
    /// TGS_FLOP = 2
    /// </summary>
    TGS_FLOP = 2, 
    /// <summary>
    /// TGS_TURN = 3
    /// </summary>
    TGS_TURN = 3, 
    /// <summary>
    /// TGS_RIVER = 4
    /// </summary>
    TGS_RIVER = 4, 
    /// <summary>
    /// TGS_SETTLE = 5
    /// </summary>
    TGS_SETTLE = 5, 
    /// <summary>
    /// TGS_SHOWCARD = 6
    /// </summary>
    TGS_SHOWCARD = 6, 
    /// <summary>
    /// TGS_OVER = 7
    /// </summary>
    TGS_OVER = 7, 
    /// <summary>
    /// TGS_NODATA = 8
    /// </summary>
    TGS_NODATA = 8, 
    /// <summary>
    /// TGS_CHECK_COUNTDOWN = 10
    /// </summary>
    TGS_CHECK_COUNTDOWN = 10, 
    /// <summary>
    /// TGS_WAIT_SETTLE = 99
    /// </summary>
    TGS_WAIT_SETTLE = 99, 
    /// <summary>
    /// TGS_ERROR = 100
    /// </summary>
    TGS_ERROR = 100, 
    /// <summary>
    /// TGS_LOCK = 101
    /// </summary>
    TGS_LOCK = 101, 
    /// <summary>
    /// TGS_COUNTDOWN = 102
    /// </summary>
    TGS_COUNTDOWN = 102, 
    /// <summary>
    /// TGS_COUNTDOWN_FINISH = 103
    /// </summary>
    TGS_COUNTDOWN_FINISH = 103, 
}


/// <summary>
/// TexasHandCardsType
/// </summary>
public enum TexasHandCardsType :int 
{
    /// <summary>
    /// CST_UNDEFINED = 0
    /// </summary>
    CST_UNDEFINED = 0, 
    /// <summary>
    /// CST_HIGHCARD = 1
    /// </summary>
    CST_HIGHCARD = 1, 
    /// <summary>
    /// CST_ONEPAIR = 2
    /// </summary>
    CST_ONEPAIR = 2, 
    /// <summary>
    /// CST_TWOPAIR = 3
    /// </summary>
    CST_TWOPAIR = 3, 
    /// <summary>
    /// CST_THREEOFKIND = 4
    /// </summary>
    CST_THREEOFKIND = 4, 
    /// <summary>
    /// CST_STRAIGHT = 5
    /// </summary>
    CST_STRAIGHT = 5, 
    /// <summary>
    /// CST_FLUSH = 6
    /// </summary>
    CST_FLUSH = 6, 
    /// <summary>
    /// CST_FULLHOUSE = 7
    /// </summary>
    CST_FULLHOUSE = 7, 
    /// <summary>
    /// CST_FOUROFKIND = 8
    /// </summary>
    CST_FOUROFKIND = 8, 
    /// <summary>
    /// CST_STRAIGHTFLUSH = 9
    /// </summary>
    CST_STRAIGHTFLUSH = 9, 
    /// <summary>
    /// CST_ROYALSTRAIGHTFLUSH = 10
    /// </summary>
    CST_ROYALSTRAIGHTFLUSH = 10, 
}


/// <summary>
/// TransationRecordStat
/// </summary>
public enum TransationRecordStat :int 
{
    /// <summary>
    /// kStatBet = 1
    /// </summary>
    kStatBet = 1, 
    /// <summary>
    /// kStatBuy = 2
    /// </summary>
    kStatBuy = 2, 
    /// <summary>
    /// kStatCancel = 3
    /// </summary>
    kStatCancel = 3, 
    /// <summary>
    /// kStatBought = 4
    /// </summary>
    kStatBought = 4, 
}


/// <summary>
/// TreasureBoxRetCode
/// </summary>
public enum TreasureBoxRetCode :int 
{
    /// <summary>
    /// RETCODE_SUBOVERTIMES = -4
    /// </summary>
    RETCODE_SUBOVERTIMES = -4, 
    /// <summary>
    /// RETCODE_UNKNOW = -3
    /// </summary>
    RETCODE_UNKNOW = -3, 
    /// <summary>
    /// RETCODE_NOTEXIST = -2
    /// </summary>
    RETCODE_NOTEXIST = -2, 
    /// <summary>
    /// RETCODE_OVERTIMES = -1
    /// </summary>
    RETCODE_OVERTIMES = -1, 
    /// <summary>
    /// RETCODE_SUCESS = 0
    /// </summary>
    RETCODE_SUCESS = 0, 
    /// <summary>
    /// RETCODE_LASTTIMES = 1
    /// </summary>
    RETCODE_LASTTIMES = 1, 
}


/// <summary>
/// TreasureType
/// </summary>
public enum TreasureType :int 
{
    /// <summary>
    /// TreasureType_Null = 0
    /// </summary>
    TreasureType_Null = 0, 
    /// <summary>
    /// TreasureType_ChangBaoTu = 1
    /// </summary>
    TreasureType_ChangBaoTu = 1, 
    /// <summary>
    /// TreasureType_ShuiJun = 2
    /// </summary>
    TreasureType_ShuiJun = 2, 
    /// <summary>
    /// TreasureType_BankNoteGun = 3
    /// </summary>
    TreasureType_BankNoteGun = 3, 
    /// <summary>
    /// TreasureType_SpaceShuttle = 4
    /// </summary>
    TreasureType_SpaceShuttle = 4, 
    /// <summary>
    /// TreasureType_EnergyBox = 5
    /// </summary>
    TreasureType_EnergyBox = 5, 
}


/// <summary>
/// UserLocationType
/// </summary>
public enum UserLocationType :int 
{
    /// <summary>
    /// USER_LOC_NONE = 0
    /// </summary>
    USER_LOC_NONE = 0, 
    /// <summary>
    /// USER_LOC_GPS = 1
    /// </summary>
    USER_LOC_GPS = 1, 
    /// <summary>
    /// USER_LOC_CITY = 2
    /// </summary>
    USER_LOC_CITY = 2, 
    /// <summary>
    /// USER_LOC_IP = 3
    /// </summary>
    USER_LOC_IP = 3, 
}


/// <summary>
/// UserRole
/// </summary>
public enum UserRole :int 
{
    /// <summary>
    /// UR_VIEWER = 0
    /// </summary>
    UR_VIEWER = 0, 
    /// <summary>
    /// UR_PLAYER = 1
    /// </summary>
    UR_PLAYER = 1, 
    /// <summary>
    /// UR_PRESENTER = 2
    /// </summary>
    UR_PRESENTER = 2, 
    /// <summary>
    /// UR_NOSESSION = 3
    /// </summary>
    UR_NOSESSION = 3, 
}


/// <summary>
/// UserTaskPrizeType
/// </summary>
public enum UserTaskPrizeType :int 
{
    /// <summary>
    /// USERTASKPRIZE_EXPR = 1
    /// </summary>
    USERTASKPRIZE_EXPR = 1, 
}


/// <summary>
/// UserTaskProgressMode
/// </summary>
public enum UserTaskProgressMode :int 
{
    /// <summary>
    /// USERTASKMODE_NONE = 0
    /// </summary>
    USERTASKMODE_NONE = 0, 
    /// <summary>
    /// USERTASKMODE_ONE = 1
    /// </summary>
    USERTASKMODE_ONE = 1, 
    /// <summary>
    /// USERTASKMODE_AND_SET = 2
    /// </summary>
    USERTASKMODE_AND_SET = 2, 
    /// <summary>
    /// USERTASKMODE_OR_MAP = 4
    /// </summary>
    USERTASKMODE_OR_MAP = 4, 
    /// <summary>
    /// USERTASKMODE_AND_MAP = 5
    /// </summary>
    USERTASKMODE_AND_MAP = 5, 
    /// <summary>
    /// USERTASKMODE_MAX = 6
    /// </summary>
    USERTASKMODE_MAX = 6, 
}


/// <summary>
/// UserTaskType
/// </summary>
public enum UserTaskType :int 
{
    /// <summary>
    /// USERTASKTYPE_NONE = 0
    /// </summary>
    USERTASKTYPE_NONE = 0, 
    /// <summary>
    /// USERTASKTYPE_ONCE = 1
    /// </summary>
    USERTASKTYPE_ONCE = 1, 
    /// <summary>
    /// USERTASKTYPE_DAILY = 2
    /// </summary>
    USERTASKTYPE_DAILY = 2, 
    /// <summary>
    /// USERTASKTYPE_NOVICE = 3
    /// </summary>
    USERTASKTYPE_NOVICE = 3, 
    /// <summary>
    /// PRESENTERTASKTYPE_DAILY = 10
    /// </summary>
    PRESENTERTASKTYPE_DAILY = 10, 
}


/// <summary>
/// VOD_TOKEN_TYPE
/// </summary>
public enum VOD_TOKEN_TYPE :int 
{
    /// <summary>
    /// VOD_READ = 1
    /// </summary>
    VOD_READ = 1, 
    /// <summary>
    /// VOD_WRITE = 2
    /// </summary>
    VOD_WRITE = 2, 
}


/// <summary>
/// VipType
/// </summary>
public enum VipType :int 
{
    /// <summary>
    /// kNoble = 1
    /// </summary>
    kNoble = 1, 
    /// <summary>
    /// kGuard = 2
    /// </summary>
    kGuard = 2, 
    /// <summary>
    /// kFans = 4
    /// </summary>
    kFans = 4, 
    /// <summary>
    /// kGuildVip = 8
    /// </summary>
    kGuildVip = 8, 
    /// <summary>
    /// kWeekRank = 16
    /// </summary>
    kWeekRank = 16, 
}


/// <summary>
/// VirtualTravelLevelType
/// </summary>
public enum VirtualTravelLevelType :int 
{
    /// <summary>
    /// TLT_GUESSWORDSGAMELEVEL = 1
    /// </summary>
    TLT_GUESSWORDSGAMELEVEL = 1, 
    /// <summary>
    /// TLT_EMPOWERMENTGAMEGAMELEVEL = 2
    /// </summary>
    TLT_EMPOWERMENTGAMEGAMELEVEL = 2, 
}


/// <summary>
/// WeekStarType
/// </summary>
public enum WeekStarType :int 
{
    /// <summary>
    /// CommonWeekStar = 0
    /// </summary>
    CommonWeekStar = 0, 
    /// <summary>
    /// FaceWeekStar = 1
    /// </summary>
    FaceWeekStar = 1, 
    /// <summary>
    /// GameStar = 2
    /// </summary>
    GameStar = 2, 
    /// <summary>
    /// RecreationStar = 3
    /// </summary>
    RecreationStar = 3, 
}


/// <summary>
/// XKShowRole
/// </summary>
public enum XKShowRole :int 
{
    /// <summary>
    /// E_Emcee = 1
    /// </summary>
    E_Emcee = 1, 
    /// <summary>
    /// E_Normal = 2
    /// </summary>
    E_Normal = 2, 
}


/// <summary>
/// ePresenterOperation
/// </summary>
public enum ePresenterOperation :int 
{
    /// <summary>
    /// PRESENTER_OPERATION_ONAIR = 1
    /// </summary>
    PRESENTER_OPERATION_ONAIR = 1, 
    /// <summary>
    /// PRESENTER_OPERATION_OFFLINE = 2
    /// </summary>
    PRESENTER_OPERATION_OFFLINE = 2, 
}


/// <summary>
/// eUserOperation
/// </summary>
public enum eUserOperation :int 
{
    /// <summary>
    /// USER_IN = 1
    /// </summary>
    USER_IN = 1, 
    /// <summary>
    /// USER_OUT = 2
    /// </summary>
    USER_OUT = 2, 
    /// <summary>
    /// USER_MOVE = 3
    /// </summary>
    USER_MOVE = 3, 
}


}
