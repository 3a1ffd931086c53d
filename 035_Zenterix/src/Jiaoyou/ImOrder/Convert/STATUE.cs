using ZENTERIX;

namespace Zenterix.Jiaoyou.ImOrder.Convert
{
    /// <summary>
    /// Values run in time order: not yet live, showing, then over.
    /// </summary>
    public enum STATUE
    {
        /// <summary>
        /// 活动未上线
        /// </summary>
        before = 0,
        /// <summary>
        /// 活动展示时间
        /// </summary>
        activing = 1,
        /// <summary>
        /// 活动结束
        /// </summary>
        actived = 2
    }
}
