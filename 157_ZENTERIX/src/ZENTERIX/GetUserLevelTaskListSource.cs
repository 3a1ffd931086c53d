/*
 * Source codes are grouped by hundreds, 1xx app, 2xx web, 3xx PC and 4xx pad, with DEFAULT at 0;
 * integer division by 100 recovers the group, as 302 / 100 = 3 for PC.
 */
namespace ZENTERIX {
    public enum GetUserLevelTaskListSource {
        USERLEVELTASK_SOURCE_DEFAULT = 0,
        USERLEVELTASK_SOURCE_APP_Box = 101,
        USERLEVELTASK_SOURCE_APP_TaskCenter = 102,
        USERLEVELTASK_SOURCE_APP_PointLottery = 103,
        USERLEVELTASK_SOURCE_APP_VideoTask = 104,
        USERLEVELTASK_SOURCE_WEB_PersonalCard = 201,
        USERLEVELTASK_SOURCE_WEB_LevelGrowth = 202,
        USERLEVELTASK_SOURCE_PC_PersonalCard = 301,
        USERLEVELTASK_SOURCE_PC_TaskCenter_Hover = 302,
        USERLEVELTASK_SOURCE_PAD_Box = 401,
        USERLEVELTASK_SOURCE_PAD_TaskCenter = 402
    }
}
