/*
 * Result codes with RC_OK at 0, RC_FAIL at -1, and specific errors numbered 1 to 4.
 */
namespace ZENTERIX
{
	public enum CfgChatErrCode
	{
		RC_FAIL = -1,
		RC_OK = 0,
		RC_InvalidUseFlag = 1,
		RC_StopTimeError = 2,
		RC_InvalidStopTime = 3,
		RC_ChannelIDListIsEmpty = 4
	}
}
