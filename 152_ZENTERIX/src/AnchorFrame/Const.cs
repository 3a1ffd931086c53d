/*
 * Holds shared compile-time constants: three distinct negative result codes and one string key
 * value.
 */
namespace Zenterix.AnchorFrame
{
    /// <summary>
    /// 通用常量定义
    /// </summary>
    class Const
    {
        public const int REDIS_CONNECT_FAIL = -100;
        public const int REDIS_COMMAND_FAIL = -101;
        public const int REDIS_RECORD_NOT_EXIST = -102;

        public const string UTSMD5KEY = "<UTS_MD5_KEY>";
    }
}
