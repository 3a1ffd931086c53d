namespace ZENTERIX
{
    public enum EInfoChangedType {
        /// <summary>
        /// -1 down, 0 unchanged, 1 up; 2 flags the fan count limit.
        /// </summary>
        INFO_DOWN = -1, //降级
        INFO_UNCHANGED = 0, //等级不变且没有特殊情况
        INFO_UP = 1, //升级
        INFO_BADGE_COUNT_LIMIT = 2, //粉丝数量上限
    }
}
