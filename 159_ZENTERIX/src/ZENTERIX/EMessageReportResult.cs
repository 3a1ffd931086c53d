/*
 * MRR_SUCCESS is 0 by position, and MRR_FAILURE is explicitly -1.
 */
namespace ZENTERIX
{
	public enum EMessageReportResult
	{
		MRR_SUCCESS,
		MRR_FAILURE = -1
	}
}
