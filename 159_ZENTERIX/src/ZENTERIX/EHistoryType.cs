/*
 * Three history operations numbered 0 to 2, in the order request, upload, delete.
 */
namespace ZENTERIX
{
	public enum EHistoryType
	{
		LMHistoryReq,
		LMHistoryUpload,
		LMHistoryDelete
	}
}
