/*
 * RTMP open error codes in the 100000 range; 100004 through 100008 are not assigned.
 */
namespace ZENTERIX
{
    public enum EOpenRtmpErrCode
    {
        INVALID_KEY = 100000,
        PRESENTER_AUTH_FAILED = 100001,
        PRESENTER_LIVING = 100002,
        VERIFY_FAILED = 100003,
        SERVER_ERROR = 100009,
        RELYON_SERVER_ERROR = 100010,
        NO_RTMP_ADDR = 100011
    };
}
