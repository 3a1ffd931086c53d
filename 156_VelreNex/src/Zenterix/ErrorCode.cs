/*
 * Service error codes: EC_OK is 0 and every failure code is nonzero. Most run upward from 903 to
 * 931. Callers that test success should compare against EC_OK, not against a sign.
 */
namespace ZENTERIX
{
    public enum ErrorCode
    {
        /// <summary>
        /// The first two codes are negative, -901 and -902, while the remaining failure codes, from
        /// 903 on, are positive.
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
    }
}
