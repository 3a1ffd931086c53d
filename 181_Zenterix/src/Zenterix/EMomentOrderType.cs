/*
 * Moment orderings: MOT_START (-1) and MOT_END (30) lie on either side of MOT_TIME_DESC (0).
 */
namespace ZENTERIX
{
    public enum EMomentOrderType
    {
        MOT_START = -1,
        MOT_TIME_DESC = 0,
        MOT_END = 30,
    }
}
