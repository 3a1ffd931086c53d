/*
 * Response codes where ECGRT_OK is 0 and the failure codes follow consecutively from 1 to 6.
 */
namespace ZENTERIX
{
	public enum CreateGameRspType
	{
		ECGRT_OK = 0,
		ECGRT_UnknowErr,
		ECGRT_NoPermission,
		ECGRT_OutOfJackpotRange,
		ECGRT_GamePlaying,
		ECGRT_OutOfDailyTimes,
		ECGRT_MySqlErr
	}
}
