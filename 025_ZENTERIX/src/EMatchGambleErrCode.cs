namespace ZENTERIX
{
    public enum EMatchGambleErrCode {
    	/// <summary>
    	/// MGE_Err is -1, so MGE_OK is 0; codes mirror EMatchErrCode through 8.
    	/// </summary>
    	MGE_Err = -1,
    	MGE_OK,//成功
    	MGE_Exsit,//记录已存在
    	MGE_NotFound,//未找到
    	MGE_BeanTypeErr,//豆类型错误
    	MGE_BeanNotEnough,//豆不足
    	MGE_RangeErr,//下注范围错误
    	MGE_PayFailed,//支付失败
    	MGE_TansClosed,//交易关闭
    	MGE_ReqParaErr,//无效请求参数
    };
}
