/*
 * Settlement states numbered 0 to 4: none, settling, settled, rollbacking and rollbacked.
 */
namespace ZENTERIX
{
    public enum MatchDynamicState
    {
        MDState_None = 0,
        MDState_Settling = 1,
        MDState_Settled = 2,
        MDState_Rollbacking = 3,
        MDState_Rollbacked = 4,
    }
}
