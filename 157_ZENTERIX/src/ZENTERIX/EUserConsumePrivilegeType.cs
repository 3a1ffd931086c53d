/*
 * Two privilege codes, 1 and 2, so the default value 0 names neither.
 */
namespace ZENTERIX {
    public enum EUserConsumePrivilegeType {
        EUSER_LEVEL_EXP_ADDTION = 1,
        EUSER_LIVE_HD_BITRATE = 2
    }
}
