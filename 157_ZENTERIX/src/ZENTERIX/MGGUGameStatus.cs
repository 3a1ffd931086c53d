/*
 * Status codes 0 to 2; MGGU_STATUS_NONE is 0, the default.
 */
namespace ZENTERIX {
    public enum MGGUGameStatus {
        MGGU_STATUS_NONE = 0,
        MGGU_CRUITING = 1,
        MGGU_DRIVING = 2
    }
}
