/*
 * Three buy types numbered 0 to 2, with MGBT_WEB as the zero default.
 */
namespace ZENTERIX
{
	public enum EMatchGambleBuyType
	{
		MGBT_WEB,
		MGBT_ScheduleUnit,
		MGBT_CCombine
	}
}
