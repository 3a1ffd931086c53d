/*
 * Declares the ZENTERIX error codes. EC_OK is 0, two generic failures are negative, and the rest
 * run from 903 to 931.
 */
namespace ZENTERIX
{
    public enum ErrorCode
    {
        /// <summary>
        /// EC_OVER_LIMIT is listed first, but its value is 906, between EC_NO_PRIVILEGE and
        /// EC_OVER_COUNT_LIMIT. All values are explicit, so list order has no effect.
        /// </summary>
        EC_OVER_LIMIT = 906,                    // 超过限制
        /// <summary>
        /// Only EC_UNKNOWN and EC_SYSTEM_BUSY are negative, so a check for value &lt; 0 matches
        /// just these two and none of the positive error codes.
        /// </summary>
        EC_UNKNOWN = -901,                                    // 未知错误
        EC_SYSTEM_BUSY = -902,                                    // 系统繁忙
        EC_OK = 0,                                    // 没错
        /// <summary>
        /// There are no positive codes 901 or 902; the positive range starts here at 903.
        /// </summary>
        EC_UNAVAILABLE = 903,                                    // 不可用
        EC_INVALID_ARGUMENT = 904,                                    // 参数不对
        EC_NO_PRIVILEGE = 905,                                    // 没有权限
        EC_OVER_COUNT_LIMIT = 907,                                    // 超过次数限制
        EC_OVER_TIME_LIMIT = 908,                                    // 超过时间限制
        EC_OVER_FREQUENCY_LIMIT = 909,                                    // 超过频率限制
        EC_ALWAYS_EXISTS = 910,                                    // 已经存在
        EC_NO_ENOUGH_MONEY = 911,                                    // 钱不够
        EC_NO_ENOUGH_ITEM = 912,                                    // 不够多的道具
        EC_TARGET_NOT_FOUND = 913,                                    // 目标未找到
        EC_GOAL_NOT_COMPLATE = 914,		//无法完成目标
        EC_MYSQL			= 915,
        EC_REDIS				= 916,
        EC_JSON_DECODE = 917,                                    // 解码错误
        EC_NO_TASK = 918,
        EC_HTTP = 919,
        EC_THRIFT = 920,
        EC_ALREADY_GOT = 921,		//已领取
        EC_ZENTERIX_LIMIT = 922,
        EC_ANTI_BRUSH		 = 923,	// 刷屏
        EC_AUDIT_TEXT_FAIL		 = 924,	// 文字审核未通过
        EC_NEED_VERIFY_CODE		 = 925,	// 需要验证码
        EC_TARGET_DELETED = 926,		//已删除
        EC_NEED_BIND_PHONE = 927,	//需要绑定手机号
        EC_NO_SYNCHRONOUS = 928,	//连线比赛的请求无法同步进行，请稍后
        EC_NEED_VERIFY_CODE_V2		 = 929,	// 需要手机验证码
        EC_TOO_OLD_VERSION		 = 930,	//版本太老
        EC_COPYRIGHT_LIMIT =931,  	//版权限制
    };
}
