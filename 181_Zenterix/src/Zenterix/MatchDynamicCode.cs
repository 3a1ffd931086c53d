/*
 * Result codes: -1 is error, 0 is success, 1 to 6 are specific states, and MDCode_ArgsErr stands
 * apart at 904.
 */
namespace ZENTERIX
{
    public enum MatchDynamicCode
    {
        MDCode_Error = -1,
        MDCode_Succ = 0,
        MDCode_ErrDCache = 1,
        MDCode_CostErr = 2,
        MDCode_Ended = 3,
        MDCode_Rollbacking = 4,
        MDCode_Rollbacked = 5,
        MDCode_Settling = 6,
        MDCode_ArgsErr = 904,
    }
}
