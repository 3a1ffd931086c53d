/*
 * Integer result codes for Redis failures, plus one string constant used as a key.
 */
namespace ZENTERIX {
    class Const {
        public const int REDIS_CONNECT_FAIL = -100;
        public const int REDIS_COMMAND_FAIL = -101;
        public const int REDIS_RECORD_NOT_EXIST = -102;
        public const string UTSMD5KEY = "<UTS_MD5_KEY>";
    }
}
