/*
 * Red-packet error codes, where 0 is success and failures start at 501.
 */
namespace ZENTERIX
{
    /**
     * 红包相关错误码定义
     */
    public enum EBoxErrorCode
    {
        ERR_BOX_SUCCESS = 0, // 接口成功
        ERR_BOX_NOT_FINISH = 501,
        ERR_BOX_WAIGUA = 502, // 疑似挂机
        ERR_BOX_RECHARGE_FAIL = 503, // 充值失败
    }
}
