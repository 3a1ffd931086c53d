namespace ZENTERIX
{
    /**
     * 消息推送范围
     */
    public enum EPushRange {
        /// <summary>
        /// kAll is 1, so kAllUids is 2.
        /// </summary>
        kAll = 1, //全部
        kAllUids, //直接推给uid
    };
}
