namespace Zenterix.Person.Module.LevelTitle.Model
{
    /// <summary>
    /// 礼包任务状态
    /// </summary>
    public enum TreasureTaskStyle
    {
        /// <summary>
        /// Zero means no box has been opened yet, so an unset value reads as not opened.
        /// </summary>
        ELIVE_BOX_NO_OPEN = 0, // 未开宝箱
        ELIVE_BOX_OPEN_FINISH = 1, // 开宝箱完成
        ELIVE_BOX_OPEN_FAIL = 2 // 开宝箱失败
    }
}
