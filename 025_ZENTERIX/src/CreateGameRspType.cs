namespace ZENTERIX
{
    public enum CreateGameRspType
    {
        /// <summary>
        /// Only 0 is success; 1 to 6 each give a reason creation failed.
        /// </summary>
        ECGRT_OK = 0, // 创建成功
        ECGRT_UnknowErr = 1, // 未知错误
        ECGRT_NoPermission = 2, // 无权限
        ECGRT_OutOfJackpotRange = 3, // 猜中奖池范围不合法
        ECGRT_GamePlaying = 4, // 有一场游戏在玩
        ECGRT_OutOfDailyTimes = 5, // 超过每日限制
        ECGRT_MySqlErr = 6 // mysql操作错误
    }
}
