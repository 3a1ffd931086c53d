namespace Zenterix.Person.Module.LevelTitle.Model
{
    /// <summary>
    /// 等级任务类型
    /// </summary>
    public enum UserLevelTaskType
    {
        /// <summary>
        /// Numbering starts at 2, and no member has value 0 or 1, so a default-initialized value
        /// matches no named task type.
        /// </summary>
        USERLEVELTASKTYPE_DAILY = 2, // 每日任务
        USERLEVELTASKTYPE_NOVICE = 3, // 新手任务
        USERLEVELTASKTYPE_LIMIT = 4, // 次数限定任务
        USERLEVELTASKTYPE_NEWDAILY = 5, // 新开板 每日任务
        USERLEVELTASKTYPE_SLOTAD = 6 // 广告位任务
    }
}
