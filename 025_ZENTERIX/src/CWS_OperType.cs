/*
 * Add, delete and modify operations, implicitly numbered 0, 1 and 2.
 */
namespace ZENTERIX
{
    public enum CWS_OperType
    {
        OT_ADD = 0,
        OT_DEL,
        OT_MODIFY,
    }
}
