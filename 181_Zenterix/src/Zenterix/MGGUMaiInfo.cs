/*
 * Values 1, 2, 4 and 8 each use a separate bit, so they can be OR-ed without overlap; 0 sets no
 * bit.
 */
namespace ZENTERIX
{
    public enum MGGUMaiInfo
    {
        MGGU_NORMAL = 0,
        MGGU_SHUT_UP = 1,
        MGGU_LOST_CONNET = 2,
        MGGU_FORBIDDEN = 4,
        MGGU_MIC_CLOSE = 8,
    }
}
