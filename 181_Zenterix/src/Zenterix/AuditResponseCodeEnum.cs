/*
 * Audit response codes where 0 means success and 1 means error.
 */
namespace ZENTERIX
{
    public enum AuditResponseCodeEnum
    {
        ARCE_SUCCESS = 0,
        ARCE_ERROR = 1,
    }
}
