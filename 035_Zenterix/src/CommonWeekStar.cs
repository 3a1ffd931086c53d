/*
 * Gives fixed integer values to treasure box results and kinds, user location sources, roles, task
 * prizes, task progress modes, task types, VIP kinds and week-star categories. Every member has an
 * explicit number, so stored or exchanged values keep their meaning only while those numbers stay
 * unchanged.
 */
namespace ZENTERIX
{
    /// <summary>
    /// Codes below zero sit on one side of RETCODE_SUCESS (0) and RETCODE_LASTTIMES (1) on the
    /// other, so results split by sign.
    /// </summary>
    public enum TreasureBoxRetCode
    {
        RETCODE_SUBOVERTIMES = -4,
        RETCODE_UNKNOW = -3,
        RETCODE_NOTEXIST = -2,
        RETCODE_OVERTIMES = -1,
        RETCODE_SUCESS = 0,
        RETCODE_LASTTIMES = 1
    }

    public enum TreasureType
    {
        TreasureType_Null = 0,
        TreasureType_ChangBaoTu = 1,
        TreasureType_ShuiJun = 2,
        TreasureType_BankNoteGun = 3,
        TreasureType_SpaceShuttle = 4,
        TreasureType_EnergyBox = 5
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
        USERTASKPRIZE_EXPR = 1
    }

    public enum UserTaskProgressMode
    {
        USERTASKMODE_NONE = 0,
        USERTASKMODE_ONE = 1,
        USERTASKMODE_AND_SET = 2,
        USERTASKMODE_OR_MAP = 4,
        USERTASKMODE_AND_MAP = 5,
        /// <summary>
        /// USERTASKMODE_MAX is one above the highest mode, usable as an exclusive bound; no mode
        /// uses 3.
        /// </summary>
        USERTASKMODE_MAX = 6
    }

    public enum UserTaskType
    {
        USERTASKTYPE_NONE = 0,
        USERTASKTYPE_ONCE = 1,
        USERTASKTYPE_DAILY = 2,
        USERTASKTYPE_NOVICE = 3,
        PRESENTERTASKTYPE_DAILY = 10
    }

    /// <summary>
    /// Each value is a distinct power of two, so kinds can be OR-ed into one mask.
    /// </summary>
    public enum VipType
    {
        kNoble = 1,
        kGuard = 2,
        kFans = 4,
        kGuildVip = 8
    }

    public enum WeekStarType
    {
        CommonWeekStar = 0,
        FaceWeekStar = 1,
        GameStar = 2,
        RecreationStar = 3
    }
}
