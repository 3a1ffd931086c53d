/*
 * Trace sources: E_TRACE_SOURCE_NULL is 0, nearby is 1 and share is 2.
 */
namespace ZENTERIX
{
    public enum ETraceSource
    {
        E_TRACE_SOURCE_NULL = 0,
        E_TRACE_SOURCE_NEARBY = 1,
        E_TRACE_SOURCE_SHARE = 2,
    }
}
