/*
 * NORMAL is 0 and the other states are bits 1, 2, 4 and 8, so they combine by OR.
 */
namespace ZENTERIX {
    public enum MGGUMaiInfo {
        MGGU_NORMAL = 0,
        MGGU_SHUT_UP = 1,
        MGGU_LOST_CONNET = 2,
        MGGU_FORBIDDEN = 4,
        MGGU_MIC_CLOSE = 8
    }
}
