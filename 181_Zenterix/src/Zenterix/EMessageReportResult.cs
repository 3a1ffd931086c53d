/*
 * Report result codes: 0 means success and -1 means failure.
 */
namespace ZENTERIX
{
    public enum EMessageReportResult
    {
        MRR_SUCCESS = 0,
        MRR_FAILURE = -1,
    }
}
