/*
 * Lists the states of a treasure task as integers from -1 to 3.
 */
namespace Zenterix.ExtraBoxs.Module.TreasureBox.Model
{
    public enum TreasureTaskState
    {
        /// <summary>
        /// Unfinished states are zero or below, and completed ones, including failure, are
        /// positive.
        /// </summary>
        TASK_STATE_UNCOMPLETE_WAIT = -1,	// 状态未完成，等待状态
        TASK_STATE_UNCOMPLETE_TIME = 0,		// 状态未完成，时间没到
        TASK_STATE_COMPLETE_UNAWARD = 1,	// 状态完成，未被领取
        TASK_STATE_COMPLETE_AWARDED = 2,	// 状态完成，已领取
        TASK_STATE_COMPLETE_FAIL = 3,
    }
}
