namespace ZENTERIX
{
    /// <summary>
    /// 红包类型
    /// </summary>
    public enum BonusType
    {
        /// <summary>
        /// 普通
        /// </summary>
        EBT_NORMAL = 0,
        /// <summary>
        /// 手气
        /// </summary>
        EBT_THUMP = 1,
        /// <summary>
        /// 豪气暴击
        /// </summary>
        EBT_CRIT = 2,
        /// <summary>
        /// 最大不限
        /// </summary>
        EBT_MAX = 3,
    }
}
