/*
 * Nine ad-task progress codes numbered 1 through 9 with no gaps, running through watching,
 * downloading, installing and launching in name order; 0 has no member.
 */
namespace ZENTERIX {
    public enum EUserLevelTaskAdFinishType {
        EUSER_LEVEL_TASK_AD_BEGIN_WATCH = 1,
        EUSER_LEVEL_TASK_AD_WATCH_TIME = 2,
        EUSER_LEVEL_TASK_AD_FINISH_WATCH = 3,
        EUSER_LEVEL_TASK_AD_BEGIN_DOWNLOAD = 4,
        EUSER_LEVEL_TASK_AD_FINISH_DOWNLOAD = 5,
        EUSER_LEVEL_TASK_AD_FINISH_INSTALL = 6,
        EUSER_LEVEL_TASK_AD_LAUNCH_APP = 7,
        EUSER_LEVEL_TASK_AD_LAUNCH_APP_STORE = 8,
        EUSER_LEVEL_TASK_AD_LAUNCH_PAGE = 9
    }
}
