namespace ZENTERIX
{
    /// <summary>
    /// 活动当前状态
    /// </summary>
    public enum ActivityStatusType
    {
        //热身阶段
        WARM_UP_TYPE = 1,

        //开始阶段
        BEGIN_TYPE = 2,

        //监督阶段
        MONSTOR_TYPE = 3,

        //奖励阶段
        BONUS_TYPE = 4,

        //活动结束
        END_TYPE = 5,
    }
}
