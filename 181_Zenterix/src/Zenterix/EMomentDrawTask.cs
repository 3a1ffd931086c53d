/*
 * Draw tasks: share is 1 and comment is 2.
 */
namespace ZENTERIX
{
    public enum EMomentDrawTask
    {
        E_MOMENTDRAWTASK_SHARE = 1,
        E_MOMENTDRAWTASK_COMMENT = 2,
    }
}
