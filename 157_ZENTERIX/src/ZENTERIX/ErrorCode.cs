/*
 * Result codes where EC_OK is 0, the two general failures are negative at -901 and -902, and the
 * specific failures run consecutively from 903 to 938. Testing only for a negative value therefore
 * misses most failures, since they are positive; success is exactly EC_OK.
 */
namespace ZENTERIX {
    public enum ErrorCode {
        /// <summary>
        /// The negative members come before EC_OK in the list, but each value is set explicitly, so
        /// declaration order has no effect on the numbers.
        /// </summary>
        EC_UNKNOWN = -901,
        EC_SYSTEM_BUSY = -902,
        EC_OK = 0,
        EC_UNAVAILABLE = 903,
        EC_INVALID_ARGUMENT = 904,
        EC_NO_PRIVILEGE = 905,
        EC_OVER_LIMIT = 906,
        EC_OVER_COUNT_LIMIT = 907,
        EC_OVER_TIME_LIMIT = 908,
        EC_OVER_FREQUENCY_LIMIT = 909,
        EC_ALWAYS_EXISTS = 910,
        EC_NO_ENOUGH_MONEY = 911,
        EC_NO_ENOUGH_ITEM = 912,
        EC_TARGET_NOT_FOUND = 913,
        EC_GOAL_NOT_COMPLATE = 914,
        EC_MYSQL = 915,
        EC_REDIS = 916,
        EC_JSON_DECODE = 917,
        EC_NO_TASK = 918,
        EC_HTTP = 919,
        EC_THRIFT = 920,
        EC_ALREADY_GOT = 921,
        EC_ZENTERIX_LIMIT = 922,
        EC_ANTI_BRUSH = 923,
        EC_AUDIT_TEXT_FAIL = 924,
        EC_NEED_VERIFY_CODE = 925,
        EC_TARGET_DELETED = 926,
        EC_NEED_BIND_PHONE = 927,
        EC_NO_SYNCHRONOUS = 928,
        EC_NEED_VERIFY_CODE_V2 = 929,
        EC_TOO_OLD_VERSION = 930,
        EC_COPYRIGHT_LIMIT = 931,
        EC_NEED_GPS = 932,
        EC_NEED_CERTIFICATION = 933,
        EC_NEED_FACEINFO = 934,
        EC_PAYLIVEROOM_LIMIT = 935,
        EC_GAME_LIMIT = 936,
        EC_NO_PRIVILEGE_GUARD = 937,
        EC_NO_PRIVILEGE_GUARD_HIGH = 938
    }
}
