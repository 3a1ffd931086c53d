/*
 * Response codes: 0 means success, and 1 and 2 are distinct errors.
 */
namespace ZENTERIX
{
    /// <summary>
    /// AppGetPackageWaterRspCode
    /// </summary>
    public enum AppGetPackageWaterRspCode
    {
        AGPW_OK = 0,
        AGPW_MonthErr = 1,
        AGPW_OtherErr = 2,
    }
}
