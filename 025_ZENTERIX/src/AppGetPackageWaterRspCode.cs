/*
 * Response codes for a package water query: success, wrong month, other.
 */
namespace ZENTERIX
{
    public enum AppGetPackageWaterRspCode
    {
        AGPW_OK = 0, // 正常状态
        AGPW_MonthErr = 1, // 非当月
        AGPW_OtherErr = 2, // 其它错误
    }
}
