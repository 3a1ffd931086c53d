/*
 * Response codes counted from 0, so AGPW_OK is the default value.
 */
namespace ZENTERIX
{
	public enum AppGetPackageWaterRspCode
	{
		AGPW_OK,
		AGPW_MonthErr,
		AGPW_OtherErr
	}
}
