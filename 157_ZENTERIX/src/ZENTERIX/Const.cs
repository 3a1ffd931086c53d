/*
 * Declares shared constants: one string key and three negative integer codes named for Redis
 * outcomes.
 */
namespace ZENTERIX {
    internal class Const {
        public const string UTSMD5KEY = "UTS_MD5_KEY_PLACEHOLDER";
        public const int REDIS_CONNECT_FAIL = -100;
        public const int REDIS_COMMAND_FAIL = -101;
        public const int REDIS_RECORD_NOT_EXIST = -102;
    }
}
