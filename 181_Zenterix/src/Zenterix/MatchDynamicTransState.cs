/*
 * Transaction states: 0 is cost, then Settle, Rollback and ReSettle each take Win, Lose and Tie in
 * that order, so RollbackLose is 1 + 3 + 1 = 5.
 */
namespace ZENTERIX
{
    public enum MatchDynamicTransState
    {
        MDTState_Cost = 0,
        MDTState_SettleWin = 1,
        MDTState_SettleLose = 2,
        MDTState_SettleTie = 3,
        MDTState_RollbackWin = 4,
        MDTState_RollbackLose = 5,
        MDTState_RollbackTie = 6,
        MDTState_ReSettleWin = 7,
        MDTState_ReSettleLose = 8,
        MDTState_ReSettleTie = 9,
    }
}
