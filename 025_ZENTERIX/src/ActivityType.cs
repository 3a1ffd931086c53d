namespace ZENTERIX
{
    /// <summary>
    /// 活动的类型
    /// </summary>
    public enum ActivityType
    {
        /// <summary>
        /// Each kind needs a different target id field filled, per its comment.
        /// </summary>
        AT_ACTIVITY = 0,//跳转至活动 iActivityId必填
        AT_CHANNEL = 1,//跳转至频道 lChannelId必填
        AT_PRESENTER = 2,//跳转至主播 lPresenterUid必填
    }
}
