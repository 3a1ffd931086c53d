namespace Zenterix.Person.Module.LevelTitle.Model
{
    /// <summary>
    /// 进度状态
    /// </summary>
    public enum TreasureTaskState
    {
        /// <summary>
        /// Values are explicit integers, so renumbering or reordering changes any stored or
        /// exchanged state.
        /// </summary>
        ELIVE_BOX_TIMING = 0, // 计时中
        ELIVE_BOX_FINISHED = 1, // 已完成
        ELIVE_BOX_RECEIVED = 2, // 已领取
        ELIVE_BOX_FAILED = 3 // 进度失败
    }
}
